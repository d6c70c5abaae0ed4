/*
 * Wraps one QuameRen instance behind the redaction provider contract, forwarding each operation,
 * the settings read-back and most dependency properties to it. The adapter holds no state beyond
 * that instance and two lookup repositories. Callers assign dependencies on the adapter and call
 * Init. They then use the submit, status, index data and image methods, each of which returns the
 * inner result unchanged.
 */
using System;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Application.Services.Redaction.QuameRen;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction
{
    /// <summary>
    /// Adapter over one QuameRen instance. Init passes only the settings. The retriever
    /// reaches the inner instance only through the SettingRetriever property, so it must be
    /// assigned before Init for Init to see it.
    /// </summary>
    public class QuameRenRedactionRepository : IRedactionProviderRepository
    {
        /// <summary>
        /// Created with the adapter and never replaced. Every forwarded property reads and writes
        /// this object, so values set before or after Init land in the same place.
        /// </summary>
        private QuameRen _redaction = new QuameRen();

        public void Init(RedactionRepositorySetting settings)
        {
            // Nothing on the adapter is copied here, so any dependency Init needs must already
            // have been set through a forwarding property.
            _redaction.Init(settings);
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
            return _redaction.Submit(request);
        }

        /// <summary>
        /// Arguments pass through untouched; the inner instance alone decides how the request is
        /// built.
        /// </summary>
        public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, Object indexObject)
        {
            return _redaction.GetIndexDataRequest(redactKey, documentId, fileshare, fileprocess, indexXml, indexObject);
        }

        public StatusResponse GetStatus(StatusRequest request)
        {
            return _redaction.GetStatus(request);
        }

        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            return _redaction.GetRedactedImage(request);
        }

        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            return _redaction.UpdateIndexData(request);
        }

        public long FinaleImage(FinaleImageRequest request)
        {
            return _redaction.FinaleImage(request);
        }

        /// <summary>
        /// Read-only here; the inner instance is the only holder of the settings.
        /// </summary>
        public RedactionRepositorySetting Settings
        {
            get { return _redaction.Settings; }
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
        /// Plain auto-properties on the adapter rather than forwarders, so the inner instance does
        /// not receive these two repositories through this class.
        /// </summary>
        public IDocumentLegalLookupRepository DocLegalLookupRepository { get; set; }
        public IDocumentTypeRepository DocTypeRepository { get; set; }

        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            return _redaction.SendIndexTruthData(request);
        }

        /// <summary>
        /// Forwards without a result; any exception from the inner call reaches the caller.
        /// </summary>
        public void IndexingTest()
        {
            _redaction.IndexingTest();
        }
    }
}
