/*
 * Stands in for a provider that could not be created, so the failure shows up on use rather than
 * at lookup. Every member throws NotImplementedException, including Init and the Settings getter.
 */
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using System;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Assessor
{
    public class UnknownAssessorRepository : IAssessorProviderRepository
	{
        private string _error = "";

        public UnknownAssessorRepository()
        {
        }

        public UnknownAssessorRepository(string error)
        {
            _error = error;
        }
        public AssessorRepositorySetting Settings { get { throw new NotImplementedException(); } }

        public SubmitResponse Submit(SubmitRequest request)
		{
            // Only Submit puts the stored error text, such as the reflection failure from
            // GetAssessorProvider, into its exception message.
            throw new NotImplementedException("UnknownAssessorRepository: " + _error);
		}

        public void Init(AssessorRepositorySetting settings)
        {
           throw new NotImplementedException();
        }

        public ParcelLookupResponse GetParcelInfo(ParcelLookupRequest request)
        {
            throw new NotImplementedException();
        }

    }
}
