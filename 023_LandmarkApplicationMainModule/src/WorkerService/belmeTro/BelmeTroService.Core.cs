using System.Collections.Generic;
using System.Linq;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.BelmeTroValidation;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.MainModule.WorkerService.belmeTro
{
    /// <summary>
    /// The service's repositories and state, which the other BelmeTroService files use, and the
    /// IBelmeTroService members they call on but do not hold.
    /// </summary>
    public partial class BelmeTroService
    {
        private LandmarkConnection _connection;
        private readonly ILogInfoRepository _logInfoRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IDocumentTypeRepository _documentTypeRepository;
        protected readonly IBelmeTroRepository _belmetroRepository;
        private readonly IAgentRepository _agentRepository;
        protected readonly IOrderService _orderService;
        private readonly IGlobalRepository _globalRepository;
        private readonly IPaymentTypeRepository _paymentTypeRepository;
        private readonly IFeeRepository _feeRepository;
        private readonly IDocumentTypeFeeRepository _documentTypeFeeRepository;
        private readonly ILookupListRepository _lookupListRepository;
        private readonly IDocumentTypeFieldRepository _documentTypeFieldRepository;
        private readonly IBelmeTroDocumentTypeRepository _belmeTroDocumentTypeRepository;
        private readonly IEmailTypeRepository _emailTypeRepository;
        private readonly IRateRepository _rateRepository;
        private readonly IJurisdictionRepository _jurisdictionRepository;
        private readonly IJurisdictionRateRepository _jurisdictionRateRepository;
        private readonly IAssessorRepository _assessorRepository;
        private readonly IGSCCCALogRepository _gSCCCALogRepository;
        private readonly IQueryManagementservice _queryManagementservice;
        private readonly IUserRepository _userRepository;
        private readonly IBelmeTroValidationRepository _belmeTroValidationRepository;
        private IBelmeTroProviderRepository _belmeTroProviderRepository;
        private IBelmeTroValidationProviderRepository _belmeTroValidationProviderRepository;
        private IAssessorProviderRepository _assessorProviderRepository;
        private Retriever _retriever;
        private List<BelmeTroBlackoutTime> _belmeTroBlackoutTimes;
        private List<DocumentTypeField> _allDocFields;
        private List<string> _pendingPackageIDs;
        private string _skipGuid;
        private long _skipId;

        public BelmeTroService(ILogInfoRepository logInfoRepository, ISettingRepository settingRepository, IDocumentTypeRepository documentTypeRepository,
            IBelmeTroRepository belmetroRepository, IAgentRepository agentRepository, IOrderService orderService, IGlobalRepository globalRepository,
            IPaymentTypeRepository paymentTypeRepository, IFeeRepository feeRepository, IDocumentTypeFeeRepository documentTypeFeeRepository,
            ILookupListRepository lookupListRepository, IDocumentTypeFieldRepository documentTypeFieldRepository,
            IBelmeTroDocumentTypeRepository belmeTroDocumentTypeRepository, IEmailTypeRepository emailTypeRepository, IRateRepository rateRepository,
            IJurisdictionRepository jurisdictionRepository, IJurisdictionRateRepository jurisdictionRateRepository, IAssessorRepository assessorRepository,
            IGSCCCALogRepository gSCCCALogRepository, IQueryManagementservice queryManagementservice, IUserRepository userRepository,
            IBelmeTroValidationRepository belmeTroValidationRepository)
        {
            _logInfoRepository = logInfoRepository;
            _settingRepository = settingRepository;
            _documentTypeRepository = documentTypeRepository;
            _belmetroRepository = belmetroRepository;
            _agentRepository = agentRepository;
            _orderService = orderService;
            _globalRepository = globalRepository;
            _paymentTypeRepository = paymentTypeRepository;
            _feeRepository = feeRepository;
            _documentTypeFeeRepository = documentTypeFeeRepository;
            _lookupListRepository = lookupListRepository;
            _documentTypeFieldRepository = documentTypeFieldRepository;
            _belmeTroDocumentTypeRepository = belmeTroDocumentTypeRepository;
            _emailTypeRepository = emailTypeRepository;
            _rateRepository = rateRepository;
            _jurisdictionRepository = jurisdictionRepository;
            _jurisdictionRateRepository = jurisdictionRateRepository;
            _assessorRepository = assessorRepository;
            _gSCCCALogRepository = gSCCCALogRepository;
            _queryManagementservice = queryManagementservice;
            _userRepository = userRepository;
            _belmeTroValidationRepository = belmeTroValidationRepository;
        }

        // Lists loaded once per service instance by the Init methods.
        public List<Agent> Agents { get; set; }
        public List<Setting> Settings { get; set; }
        public List<DocumentType> DocumentTypes { get; set; }
        public List<BelmeTroDocumentType> BelmeTroDocumentTypes { get; set; }

        /// <summary>The e-recording provider the BelmeTroProvider setting names.</summary>
        private IBelmeTroProviderRepository BelmeTroProviderRepository =>
            _belmeTroProviderRepository ?? (_belmeTroProviderRepository = _belmetroRepository.GetBelmeTroProvider(Setting.BelmeTroProvider));

        /// <summary>The participant validation provider the BelmeTroValidationProvider setting names.</summary>
        private IBelmeTroValidationProviderRepository BelmeTroValidationProviderRepository =>
            _belmeTroValidationProviderRepository ?? (_belmeTroValidationProviderRepository = _belmeTroValidationRepository.GetBelmeTroValidationProvider(Setting.BelmeTroValidationProvider));

        /// <summary>The assessor the AssessorProvider setting names.</summary>
        private IAssessorProviderRepository AssessorProviderRepository =>
            _assessorProviderRepository ?? (_assessorProviderRepository = _assessorRepository.GetAssessorProvider(Setting.AssessorProvider()));

        /// <summary>Keeps each call the providers make to the GSCCCA service in the log table.</summary>
        private void LogGSCCCACAll(GSCCCALog log)
        {
            log.CreateByUserId = _connection.UserID;
            log.CreateDate = System.DateTime.Now;
            _gSCCCALogRepository.Add(log);
            _gSCCCALogRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public List<GSCCCALog> GetGSCCCAResults(GSCCCASearchFilter filter)
        {
            return _belmetroRepository.GetGSCCCALogs(filter);
        }

        /// <summary>
        /// The one document of the logged call that is asked for: its reply, or for an AcceptPackage
        /// call the package it sent, with the reply as the second document (Get2ndXML).
        /// </summary>
        public string GetGSCCCAXML(GSCCCALog log)
        {
            var stored = _gSCCCALogRepository.ByIdWithNoLock((int)log.Id) ?? log;
            if (stored.EndPoint == "REService.asmx.AcceptPackage" && !log.Get2ndXML)
                return stored.XMLRequest;
            return stored.XMLResponse;
        }

        /// <summary>
        /// Joins every later document of the order into its first one, then lifts the
        /// "Waiting for Merge..." hold that PutOrderInQIfNeeded put on the order's queue item.
        /// </summary>
        public void ProcessDorvovelMergeDocs(long orderId)
        {
            var order = _orderService.GetOrder(orderId);
            if (order == null)
                return;
            var docs = order.Documents.OrderBy(d => d.Id).ToList();
            for (int i = 1; i < docs.Count; i++)
                _orderService.SplitorJoinDoc(new SplitJoinDocParams { Doc1 = docs[0], Doc2 = docs[i], SplitJoinAction = SplitJoinDocAction.Join });
            _orderService.ClearBelmeTroQueueHold(orderId);
        }

        private void ProcessDorvovelMergeDocs(ReceiptPostParams item)
        {
            ProcessDorvovelMergeDocs(item.Order.Id);
        }
    }
}
