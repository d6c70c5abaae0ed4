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
        OldVerify,
        // names the application services use
        ImageQCQ = imageqc,
        DocPreparerQ = docprep,
        IndexingQ = index,
        VerificationQ = verify,
        QC = imageqc,
        Indexing = index,
        Cataloging = index,
        belmeTroPrep = belmetro,
        Verifying = verify,
        RedactionRequest = redactionRequest,
        RecordVerify = verify,
        Indexing3Q = IndexingMode3,
        Indexing2Q = IndexingMode2,
        Indexing1Q = IndexingMode1,
        DataSubscription = ftpSubscription,
        DataService = serviceRequest,
        BackpostVerificationQ = backpostverify,
        BackpostIndexingQ = backpostindex,
        Accounting = belmetro,
    }
}
