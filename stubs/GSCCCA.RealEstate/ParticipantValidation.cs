// Stand-in for the participant check of GSCCCA.RealEstate (the Georgia clerks' eFiling client): whether a
// participant ID is a valid eFiling participant, the QueryParticipantID operation of QueryService.asmx at the
// validation endpoint. The wire format is written from the callers (see GSCCCAServiceClient.cs).
using Landmark.Domain.MainModule.BelmeTroProvider;

namespace GSCCCA.RealEstate
{
    public class ParticipantValidation : GSCCCAServiceClient
    {
        public ParticipantValidation(string endpoint, GSCCCALogger logger)
            : base(null, null, endpoint, logger) { }

        /// <summary>The boolean result of the query.</summary>
        public bool IsValidParticipant(string participantId, string participantType)
        {
            return Call("QueryService.asmx", "QueryParticipantID", NewLog(null, null), result => (bool)result,
                Parameter("participantID", participantId), Parameter("participantType", participantType));
        }
    }
}
