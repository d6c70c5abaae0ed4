/*
 * Adapts the redaction provider contract onto one ExtractRedaction instance, forwarding each
 * operation and most dependency properties to it. Settings are read back from the inner object. A
 * setting retriever assigned through the property lands there too, so it has to be set before Init
 * for Init to use it. The legal lookup and document type repositories are the exception: they are
 * plain properties on the adapter, and the inner instance never receives them through this class.
 */
using System.Configuration;
using System.Data.Entity.Validation;
using System.Data.Common;
using System.Net.Mail;

using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;

using Landmark.Application.Services.Redaction.ExtractRedaction;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction
{
    public class ExtractRedactionRepository : IRedactionProviderRepository
    {
        /// <summary>
        /// Single inner instance for the adapter's lifetime. The forwarded properties have no
        /// backing field of their own, so reading one returns the inner value.
        /// </summary>
        private ExtractRedaction _redaction = new ExtractRedaction();

        public void Init(RedactionRepositorySetting settings)
        {
            // The getter reads from the inner instance, so this keeps whichever retriever was
            // assigned through the property before Init; assign it first for Init to see it.
            _redaction.SettingRetriever = this.SettingRetriever;
            _redaction.Init(settings);
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
            return _redaction.Submit(request);
        }

        public StatusResponse GetStatus(StatusRequest request)
        {
            return _redaction.GetStatus(request);
        }

        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            return _redaction.UpdateIndexData(request);
        }

        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            return _redaction.GetRedactedImage(request);
        }

        public long FinaleImage(FinaleImageRequest request)
        {
            return _redaction.FinaleImage(request);
        }

        public ILogInfoRepository LogInfoRepository
        {
            get { return _redaction.LogInfoRepository; }
            set { _redaction.LogInfoRepository = value; }
        }

        public IDocumentRepository DocRepository
        {
            get { return _redaction.DocRepository; }
            set { _redaction.DocRepository = value; }
        }

        public IDocumentLegalRepository DocLegalRepository
        {
            get { return _redaction.DocLegalRepository; }
            set { _redaction.DocLegalRepository = value; }
        }

        public IDocumentNameRepository DocNameRepository
        {
            get { return _redaction.DocNameRepository; }
            set { _redaction.DocNameRepository = value; }
        }

        public IDocumentReferenceRepository DocRefRepository
        {
            get { return _redaction.DocRefRepository; }
            set { _redaction.DocRefRepository = value; }
        }

        public Landmark.Domain.MainModule.Entities.Setting.Retriever SettingRetriever
        {
            get { return _redaction.SettingRetriever; }
            set { _redaction.SettingRetriever = value; }
        }

        /// <summary>
        /// No setter: settings enter the inner instance only through Init.
        /// </summary>
        public RedactionRepositorySetting Settings
        {
            get { return _redaction.Settings;  }
        }

        /// <summary>
        /// Auto-properties stored on the adapter, not forwarded. Values set here stay here and are
        /// not seen by the inner instance through this class.
        /// </summary>
        public IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }
        public IDocumentTypeRepository DocTypeRepository { get; set; }

        /// <summary>
        /// Arguments pass through unchanged; the inner instance builds the request.
        /// </summary>
        public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, object indexObject)
        {
            return _redaction.GetIndexDataRequest(redactKey, documentId, fileshare, fileprocess, indexXml, indexObject);
        }

        public void IndexingTest()
        {
            _redaction.IndexingTest();
        }

        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            return _redaction.SendIndexTruthData(request);
        }
    }
}
