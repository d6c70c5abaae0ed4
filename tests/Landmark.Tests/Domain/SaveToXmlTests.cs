using System.IO;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class SaveToXmlTests
    {
        [Fact]
        public void SavingAnOrderTwiceToOnePath_ReplacesTheFirstSave()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                new OrderDTO { Id = 1, OrderName = "First" }.SaveToXML(file);
                new OrderDTO { Id = 2, OrderName = "Second" }.SaveToXML(file);

                Assert.Equal("Second", OrderDTO.LoadXMLFromFile(file).OrderName);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
