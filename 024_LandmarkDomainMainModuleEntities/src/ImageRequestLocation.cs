namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// Values are implicit from zero in declared order, so inserting a member shifts every later
    /// value.
    /// </summary>
    public enum ImageRequestLocation
    {
        ExternalWeb,
        WindowsClient,
        InternalWeb,
        // names the application services use
        OnlyDatabase,
        Backfile,
        Normal = WindowsClient,
        Website = ExternalWeb,
        PublicSearch = ExternalWeb,
        PrivateSearch = InternalWeb,
        Web = ExternalWeb,
        Indexing = WindowsClient,
        Server = OnlyDatabase,
        IndexIndexTool = WindowsClient,
        // names the desk client's search screens use
        Client = WindowsClient,
        Index = WindowsClient,
        // names the client uses
        AllOverlays = WindowsClient,
        // the client's load test reads a document's pages straight from the database
        FromDatabaseDownloadToDocumentCachePath = OnlyDatabase,
    }
}
