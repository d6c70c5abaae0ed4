using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Domain.MainModule
{
  /// <summary>
  /// Contract for an outside redaction provider; the repository properties are set by the caller
  /// and Init supplies its settings.
  /// </summary>
  public interface IRedactionProviderRepository
  {
    ILogInfoRepository LogInfoRepository { get; set; }
    IDocumentRepository DocRepository { get; set; }
    IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }
    IDocumentNameRepository DocNameRepository { get; set; }
    IDocumentLegalRepository DocLegalRepository { get; set; }
    IDocumentTypeRepository DocTypeRepository { get; set; }
    IDocumentReferenceRepository DocRefRepository { get; set; }

    /// <summary>
    /// Read-only here; the value comes through Init.
    /// </summary>
    RedactionRepositorySetting Settings { get; }
    Retriever SettingRetriever { get; set; }

    /// <summary>
    /// a.This method should return a new Image file that will replace the existing Image that should be sent to Redaction.
    /// b.The old file (Image) will not be deleted, so an archive of the original Image will exist.
    /// </summary>
    /// <param name="request">containing all the parms</param>
    /// <returns>returns the server image id for the new image</returns>
    long FinaleImage(FinaleImageRequest request);
    RedactedImageResponse GetRedactedImage(RedactedImageRequest request);
    StatusResponse GetStatus(StatusRequest request);

    /// <summary>
    /// Must run before the other calls so that Settings is set.
    /// </summary>
    void Init(RedactionRepositorySetting settings);

    /// <summary>
    /// Sends the index truth data for a document to the provider.
    /// </summary>
    IndexDataResponse SendIndexTruthData(IndexDataRequest request);
    /// <summary>
    /// Method wil Add or Update Index Info and Images.
    /// If Index data exists then we update else we insert.
    /// </summary>
    /// <param name="request">Manager-UI-Reactions</param>
    SubmitResponse Submit(SubmitRequest request);
    /// <summary>
    /// This method update existing Index Data used for nightly cleanup (Reindexing missing activity)
    /// If Index data exists then we update else we insert.
    /// </summary>
    /// <param name="request">Manager-UI-Reactions</param>
    IndexDataResponse UpdateIndexData(IndexDataRequest request);
    /// <summary>
    /// Builds the request that SendIndexTruthData and UpdateIndexData take from the key, document
    /// id, file locations and index data.
    /// </summary>
    IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, object indexObject);

    /// <summary>
    /// Used to make sure we have the correct connections to perform indexing test on a regular basis to help auotmating the process.
    /// </summary>
    void IndexingTest();
  }
}
