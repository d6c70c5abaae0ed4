using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Email;
using Landmark.Infrastructure.CrossCutting.IoC;
using Xunit;

namespace Landmark.Tests.Agents
{
    [Collection("ActiveConnection")]
    public class ContainerTests
    {
        [Fact]
        public void Container_BuildsTheServicesThatNeedTheRecentOrderReportExportAndDBChangesRepositories()
        {
            var key = ActiveConnectionCollection.UseLocalConnection("ApplicationLayer").ConnectionKey;
            var container = IoCFactory.Instance.CurrentContainer;

            Assert.NotNull(container.Resolve<IOrderService>(key));
            Assert.NotNull(container.Resolve<IRightsManagementService>(key));
            Assert.NotNull(container.Resolve<IQueryManagementservice>(key));
            Assert.NotNull(container.Resolve<IGlobalService>(key));
            Assert.NotNull(container.Resolve<IEmailManagementService>(key));
            Assert.NotNull(container.Resolve<ISearchService>(key));
            Assert.NotNull(container.Resolve<IExportService>(key));
            Assert.NotNull(container.Resolve<IDocumentInfoService>(key));
        }
    }
}
