using System.Collections.Generic;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using Xunit;

namespace Landmark.Tests.Application
{
    public class AssessorServiceTests
    {
        /// <summary>
        /// Like the data layer's repository: the lowest unsent document whatever id is asked after,
        /// and a provider that refuses every document.
        /// </summary>
        private class RefusingAssessor : IAssessorRepository, IAssessorProviderRepository
        {
            public readonly List<long> Submitted = new List<long>();
            public readonly List<long> Stamped = new List<long>();

            public void InitConnection(LandmarkConnection connection) { }
            public Document GetDocumentToSendToAssessor(long id) => new Document { Id = 41, ClerkFileNumber = "2024-000041" };
            public void UpdateSendToAssessorDate(long id) => Stamped.Add(id);
            public IAssessorProviderRepository GetAssessorProvider(string provider) => this;
            public AssessorRepositorySetting Settings => null;
            public void Init(AssessorRepositorySetting settings) { }
            public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request) => null;

            public SubmitResponse Submit(SubmitRequest request)
            {
                Submitted.Add(request.DocumentId);
                return new SubmitResponse { HasError = true };
            }
        }

        [Fact]
        public void DoAssessorWork_EndsThePassAtTheFirstFailedSubmit()
        {
            var assessor = new RefusingAssessor();
            var service = new AssessorService(assessor, new FakeSettingRepository());

            Assert.False(service.DoAssessorWork(null));
            Assert.Equal(new long[] { 41 }, assessor.Submitted);
            Assert.Empty(assessor.Stamped);
        }
    }
}
