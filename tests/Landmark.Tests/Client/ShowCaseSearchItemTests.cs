using Landmark.Wpf.Client.Models;
using Xunit;

namespace Landmark.Tests.Client
{
    public class ShowCaseSearchItemTests
    {
        [Fact]
        public void CaseSearchRowListsItsSecurityFlagsInFixedOrder()
        {
            var row = new ShowCaseSearchItem { IsJimmyRyceCase = true, IsJuvenileCase = true, IsSealedCase = true };

            Assert.Equal("Sealed, Juvenile, JimmyRyce", row.Security);
            Assert.Equal("", new ShowCaseSearchItem().Security);
        }
    }
}
