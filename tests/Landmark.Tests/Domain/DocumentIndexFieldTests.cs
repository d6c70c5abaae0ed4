using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class DocumentIndexFieldTests
    {
        [Fact]
        public void KeyedNames_WrittenBackOnEverySave_KeepTheirRows()
        {
            var doc = new Document();
            doc.DocumentNames.Add(new DocumentName { Id = 5, FullName = "SMITH JOHN", NameType = 0, NameSequence = 1 });
            var field = doc.GetIndexField();
            Assert.Equal("SMITH JOHN", field.DirectNames.Single().RealFullName);

            field.AddReverseName("BANK OF TEST", null);
            field.DirectNames[0].FullName = "SMITH JON";
            doc.UpdateFromIndexField(field, false);
            doc.UpdateFromIndexField(field, false);

            Assert.Equal(2, doc.DocumentNames.Count);
            Assert.Equal("SMITH JON", doc.DocumentNames.Single(n => n.Id == 5).FullName);
            Assert.Equal(1, doc.DocumentNames.Single(n => n.Id == 0).NameType);

            field.RemoveReverseNames();
            doc.UpdateFromIndexField(field, false);
            Assert.Equal(5, doc.DocumentNames.Single().Id);
        }
    }
}
