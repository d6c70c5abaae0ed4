/*
 * Adapts the redaction provider contract onto a single CSIRedaction instance. Every operation and
 * every dependency property forwards to it, so the adapter keeps no state of its own. Callers set
 * the repositories and the setting retriever on the adapter, which stores them straight on the
 * inner object. They then call Init with the settings before using the request methods.
 */
using System;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;
using Landmark.Application.Services.Redaction.CSIRedaction;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction
{
    public class CSIRedactionRepository : IRedactionProviderRepository
    {
        /// <summary>
        /// Created with the adapter and never replaced, so every property value and all provider
        /// state live on this one object for the adapter's lifetime.
        /// </summary>
        private CSIRedaction _redaction = new CSIRedaction();

        public void Init(RedactionRepositorySetting settings)
        {
            // SettingRetriever reads and writes this same inner instance, so Init sees a retriever
            // only if one was assigned through the property beforehand.
            _redaction.SettingRetriever = this.SettingRetriever;
            _redaction.Init(settings);
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
            return _redaction.Submit(request);
        }

        /// <summary>
        /// All six arguments pass through unchanged; building the request is left wholly to the
        /// inner instance.
        /// </summary>
        public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, Object indexObject)
        {
            return _redaction.GetIndexDataRequest(redactKey, documentId, fileshare, fileprocess, indexXml, indexObject);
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

        /// <summary>
        /// Read-only here: settings reach the inner instance only through Init, and this returns
        /// whatever it holds.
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
        /// Unlike the Extract and QuameRen adapters, these two lookups also forward to the inner
        /// instance rather than being stored on the adapter.
        /// </summary>
        public IDocumentLegalLookupRepository DocLegalLookupRepository {
            get { return _redaction.DocLegalLookupRepository; }
            set { _redaction.DocLegalLookupRepository = value; }
        }
        public IDocumentTypeRepository DocTypeRepository {
            get { return _redaction.DocTypeRepository; }
            set { _redaction.DocTypeRepository = value; }
        }

        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            return _redaction.SendIndexTruthData(request);
        }

        public void IndexingTest()
        {
            _redaction.IndexingTest();
        }
    }
}
