/*
 * Numbered by position, from AgentDetails at 0 to Ledger at 6.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum OrderWizardStep
    {
        AgentDetails,
        Documents,
        ImageQuality,
        Balance,
        Done,
        CheckRequests,
        Ledger
    }
}
