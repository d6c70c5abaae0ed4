using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    public class EntityApplicationServiceTests
    {
        [Fact]
        public void ChangeEntity_SavesAnEntityThatIsNoPublisher()
        {
            // the desk client saves its workstation through Main<WorkStation>.Change
            var workStations = new FakeGlobalRepository<WorkStation>();

            new EntityApplicationService<WorkStation>(workStations).ChangeEntity(new WorkStation { Id = 4 });

            Assert.Equal(new[] { "modify", "commit" }, workStations.Log);
        }
    }
}
