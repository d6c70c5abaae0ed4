/*
 * Agent filter; None aliases All, so unset values and None both read All.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum QueueAgentFilter
    {
        All,
        GovtOnly,
        NonGovtOnly,
        // names the application services use
        None = All,
        Government = GovtOnly,
        NonGovernment = NonGovtOnly,
    }
}
