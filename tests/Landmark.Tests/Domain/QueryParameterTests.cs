using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class QueryParameterTests
    {
        [Fact]
        public void RequiredNumberOrDate_GivenText_IsRefused()
        {
            var number = new QueryParameter { Prompt = "Receipt", ParameterType = "long", Required = true, ParamValue = "abc" };
            var date = new QueryParameter { Prompt = "From", ParameterType = "date", Required = true, ParamValue = "someday" };

            Assert.Equal("Parameter Receipt could not be converted to a(n) long. (abc)", number.ValidateParam());
            Assert.NotEqual(string.Empty, date.ValidateParam());
        }
    }
}
