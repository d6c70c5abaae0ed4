using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class ReetShareTests
    {
        [Fact]
        public void ParcelShare_SplitsStateTaxBySellingPrice()
        {
            var legal = new DocumentLegal { Week = "50000" };

            Assert.Equal(0.25m, legal.GetReetStep3PercentofSale(200000m));
            Assert.Equal(750m, legal.GetReetStep3StateReetTax(200000m, 3000m));
            Assert.Equal(3000m, legal.GetReetStep3StateReetTax(0m, 3000m));
        }
    }
}
