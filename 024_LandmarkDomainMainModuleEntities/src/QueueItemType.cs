namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// none is zero, the default; members use mixed casing, so case must match when parsing names,
    /// and inserting a member shifts every later value.
    /// </summary>
    public enum QueueItemType
    {
        none,
        index,
        verify,
        backpostindex,
        backpostverify,
        docprep,
        imageqc,
        belmetro,
        electronicRequest,
        paperRequest,
        redactionRequest,
        ftpSubscription,
        serviceRequest,
        serviceRequestPosted,
        IndexingMode1,
        IndexingMode2,
        IndexingMode3,
        OldVerify
    }
}
