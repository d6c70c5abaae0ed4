/*
 * Stands in for a redaction provider that could not be created, so callers hold an object instead
 * of null and learn of the failure on first use. Every operation throws NotImplementedException.
 * The request methods prefix the stored error text with the class name, while Init and all
 * property accessors throw without it. IndexingTest is the only member that returns normally. The
 * redaction repository's factory builds it with the failure message, and a provider name of
 * "Unknown" would also resolve to it through the parameterless constructor.
 */
using System;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.Redaction
{
    public class UnknownRedactionRepository : IRedactionProviderRepository
    {
        /// <summary>
        /// Starts empty, so an instance made with the parameterless constructor throws messages
        /// carrying only the class-name prefix.
        /// </summary>
        private String _error = "";

        public UnknownRedactionRepository() {
        }

        /// <summary>
        /// Holds the text reported by each throwing request method. For example, "Failed To Create
        /// Redaction Provider:Foo - ..." becomes "UnknownRedactionRepository: Failed To Create
        /// Redaction Provider:Foo - ...".
        /// </summary>
        public UnknownRedactionRepository(string error)
        {
            _error = error;
        }

        /// <summary>
        /// Dependency properties throw on both get and set, so even assigning repositories to this
        /// stub fails before any operation is tried.
        /// </summary>
        public ILogInfoRepository LogInfoRepository
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IDocumentRepository DocRepository
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IDocumentLegalRepository DocLegalRepository
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IDocumentNameRepository DocNameRepository
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public IDocumentReferenceRepository DocRefRepository
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public Landmark.Domain.MainModule.Entities.Setting.Retriever SettingRetriever
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reading settings throws too, with no message.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting Settings
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public IDocumentLegalLookupRepository DocLegalLookupRepository { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public IDocumentTypeRepository DocTypeRepository { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// Each request method reports the stored error, so the original creation failure surfaces
        /// at the first real call.
        /// </summary>
        public long FinaleImage(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.FinaleImageRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        public RedactedImageResponse GetRedactedImage(RedactedImageRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        public IndexDataRequest GetIndexDataRequest(string redactKey, long documentId, string fileshare, string fileprocess, string indexXml, object indexObject)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        public StatusResponse GetStatus(StatusRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        /// <summary>
        /// Throws without the stored error, so a failed provider surfaces at Init with no detail of
        /// why.
        /// </summary>
        public void Init(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings)
        {
            throw new NotImplementedException();
        }

        public IndexDataResponse SendIndexTruthData(IndexDataRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        public SubmitResponse Submit(SubmitRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        public IndexDataResponse UpdateIndexData(IndexDataRequest request)
        {
            throw new NotImplementedException("UnknownRedactionRepository: " + _error);
        }

        /// <summary>
        /// Returns without doing anything, unlike every other member.
        /// </summary>
        public void IndexingTest()
        {
            // doing nothing
        }
    }
}
