using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    public class SearchServiceTests
    {
        [Fact]
        public void ExcludedDocTypes_ComeFromTheSettingUnlessTheFilterIncludesThem()
        {
            var settings = new FakeSettingRepository(new Setting { SettingKey = "SearchExcludedDocTypeIDs", SettingValue = " 4,7 " });
            var service = new SearchService(null, null, null, null, null, null, null, settings);

            Assert.Equal("4,7", service.SetExcludedDocTypesOnFilter(new SearchFilter()).DocTypesToExclude);
            Assert.Null(service.SetExcludedDocTypesOnFilter(new SearchFilter { IncludeDefaultSearchExcludedDocTypes = true, DocTypesToExclude = "4,7" }).DocTypesToExclude);
        }
    }
}
