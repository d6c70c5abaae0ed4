// Stand-in for the participant check of GSCCCA.RealEstate (the Georgia clerks' eFiling client): whether a
// participant ID is a valid eFiling participant. Like FilingHandler, the call would reach the service, whose
// protocol is not part of this repository, so it says so instead of answering.
using Landmark.Domain.MainModule.BelmeTroProvider;

namespace GSCCCA.RealEstate
{
    public class ParticipantValidation : GSCCCAServiceClient
    {
        public ParticipantValidation(string endpoint, GSCCCALogger logger)
            : base(null, null, endpoint, logger) { }

        public bool IsValidParticipant(string participantId, string participantType) { throw ServiceUnavailable(nameof(IsValidParticipant)); }
    }
}
