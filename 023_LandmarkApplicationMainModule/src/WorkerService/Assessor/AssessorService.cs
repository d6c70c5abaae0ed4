using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.MainModule.WorkerService.Assessor
{
    /// <summary>
    /// Sends recorded documents to the county assessor through the provider the AssessorProvider
    /// setting names, and looks parcels up there.
    /// </summary>
    public class AssessorService : IAssessorService
    {
        private readonly IAssessorRepository _assessorRepository;
        private readonly ISettingRepository _settingRepository;

        public AssessorService(IAssessorRepository assessorRepository, ISettingRepository settingRepository)
        {
            _assessorRepository = assessorRepository;
            _settingRepository = settingRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _assessorRepository.InitConnection(connection);
            _settingRepository.InitConnection(connection);
        }

        private static readonly string[] SettingKeys = { "AssessorEndpoint", "AssessorFileShare", "AssessorUsername", "AssessorPassword", "AssessorServiceId", "AssessorToken" };

        public AssessorRepositorySetting GetAssessorSettings()
        {
            return new AssessorRepositorySetting(_settingRepository.GetFilteredElements(x => SettingKeys.Contains(x.SettingKey)));
        }

        private IAssessorProviderRepository Provider(AssessorRepositorySetting settings)
        {
            var provider = _assessorRepository.GetAssessorProvider(new Retriever(_settingRepository.GetAll().ToList()).AssessorProvider());
            provider.Init(settings);
            return provider;
        }

        /// <summary>
        /// Sends every document waiting for the assessor (its type flagged for the assessor, not
        /// sent yet), in Id order, and stamps each one the provider took; the pass ends at the first
        /// document the provider reports an error for (it stays unsent), and that gives false.
        /// </summary>
        public bool DoAssessorWork(AssessorRepositorySetting settings)
        {
            var provider = Provider(settings);
            bool allSent = true;
            long lastId = 0;
            Document document;
            while ((document = _assessorRepository.GetDocumentToSendToAssessor(lastId)) != null)
            {
                lastId = document.Id;
                var response = provider.Submit(new SubmitRequest
                {
                    DocumentId = document.Id,
                    DocType = document.DocumentType?.Code,
                    ClerkFileNumber = document.ClerkFileNumber,
                    RecordDate = document.RecordDate.GetValueOrDefault(),
                    Book = document.BookNumber,
                    Page = document.PageNumber,
                    DocumentFee = document.TotalFees(),
                    GrantorNames = document.DocumentNames.Where(n => n.NameType == (int)NameTypes.DIRECT).Select(n => n.FullName).ToArray(),
                    GranteeNames = document.DocumentNames.Where(n => n.NameType == (int)NameTypes.REVERSE).Select(n => n.FullName).ToArray()
                });
                if (response == null || response.HasError)
                {
                    allSent = false;
                    break;
                }
                _assessorRepository.UpdateSendToAssessorDate(document.Id);
            }
            return allSent;
        }

        public ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request)
        {
            return Provider(GetAssessorSettings()).GetParcelInfo(request);
        }
    }
}
