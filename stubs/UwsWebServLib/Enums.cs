// Stand-in for the enums of UwsWebServLib, the client library of the outside redaction service
// (CSI): only the values the Landmark code names.
namespace UwsWebServLib.Enums
{
    public enum DocumentStatus
    {
        InProgress,
        NeedsImageRetrieval,
        CompletedNoRedactions
    }

    public enum DocumentAcceptance
    {
        Accept,
        Reject
    }

    public enum IndexDataRowStatus
    {
        NoChange
    }
}
