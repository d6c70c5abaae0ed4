using System.Data;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class StringExtensionsTests
    {
        [Fact]
        public void ToCSV_ValueWithCommaQuoteOrLineBreak_IsQuotedSoTheRowKeepsItsColumns()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Note");
            table.Rows.Add("Smith, John", "said \"yes\"");
            table.Rows.Add("Doe", "line one\nline two");

            Assert.Equal("Name,Note\n\"Smith, John\",\"said \"\"yes\"\"\"\nDoe,\"line one\nline two\"", table.ToCSV(","));
        }
    }
}
