using System.Collections.Generic;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    public class AuditApplicationServiceTests
    {
        private class FakeAuditRepository : FakeRepository<Audit>, IAuditRepository
        {
            public FakeAuditRepository(params Audit[] audits) : base(audits) { }
        }

        [Fact]
        public void GetAuditsByTableNameAndIds_GivesNoAudits_WhenNoTableHasIds()
        {
            var service = new AuditApplicationService(new FakeAuditRepository(new Audit { TableName = "Document", TableId = 1 }));

            Assert.Empty(service.GetAuditsByTableNameAndIds(new Dictionary<string, List<long>> { { "Document", new List<long>() } }));
        }
    }
}
