/*
 * Sets the contract for a redaction provider: read-write settings, a setting retriever, a log
 * repository and six document repositories, plus operations that submit work, poll status, fetch
 * redacted images, finalize an image and send or update index data, each taking one request
 * object.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.Services.Redaction.CSIRedaction
{
    public interface ICSIRedaction
    {
         RedactionRepositorySetting Settings { get; set; }

        root RedactProviderSettings { get; set; }
        Retriever SettingRetriever { get; set; }
        ILogInfoRepository LogInfoRepository { get; set; }

        IDocumentRepository DocRepository { get; set; }

        IDocumentNameRepository DocNameRepository { get; set; }

        IDocumentLegalRepository DocLegalRepository { get; set; }

        IDocumentReferenceRepository DocRefRepository { get; set; }

        IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }

        IDocumentTypeRepository DocTypeRepository { get; set; }

        /// <summary>
        /// FinaleImage is the only operation here that returns a bare long rather than a response
        /// object.
        /// </summary>
        long FinaleImage(FinaleImageRequest request);

        RedactedImageResponse GetRedactedImage(RedactedImageRequest request);

        StatusResponse GetStatus(StatusRequest request);

        IndexDataResponse SendIndexTruthData(IndexDataRequest request);

        SubmitResponse Submit(SubmitRequest request);

        IndexDataResponse UpdateIndexData(IndexDataRequest request);

        /// <summary>
        /// Unlike the other operations, IndexingTest takes no request and returns nothing.
        /// </summary>
        void IndexingTest();
    }
}
