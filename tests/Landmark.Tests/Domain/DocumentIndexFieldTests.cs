using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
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

        [Fact]
        public void VerifyKeying_BlankReverseNames_PassOnlyWhenTheStoredDocumentHasNone()
        {
            var stored = new Document();
            stored.DocumentNames.Add(new DocumentName { FullName = "SMITH JOHN", NameType = 0, NameSequence = 1 });
            var keyed = new IndexField { Document = stored, IsVerifyMode = true };

            // the stored document has a direct name but no reverse name, so a blank reverse entry matches it
            Assert.True(DocumentQ.DoesFieldHaveValue(keyed, "reversenames"));

            // a stored reverse name (and no direct name) must be keyed again
            var storedReverse = new Document();
            storedReverse.DocumentNames.Add(new DocumentName { FullName = "BANK OF TEST", NameType = 1, NameSequence = 1 });
            Assert.False(DocumentQ.DoesFieldHaveValue(new IndexField { Document = storedReverse, IsVerifyMode = true }, "reversenames"));
        }

        [Fact]
        public void ShouldPutDocumentInQueues_TypeMissingFromDocumentTypes_QueuesTheDocumentInsteadOfThrowing()
        {
            var saved = DocumentQ.DocumentTypes;
            try
            {
                DocumentQ.DocumentTypes = new List<DocumentType> { new DocumentType { Id = 1 } };

                Assert.True(DocumentQ.ShouldPutDocumentInIndexQ(new Document { DocumentTypeId = 99 }));
                Assert.True(DocumentQ.ShouldPutDocumentInVerifyQ(new Document { DocumentTypeId = 99 }));
            }
            finally
            {
                DocumentQ.DocumentTypes = saved;
            }
        }
    }
}
