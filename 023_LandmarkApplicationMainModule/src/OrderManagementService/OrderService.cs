/*
 * Gives order handling one object that holds dozens of repositories and a rights service, all
 * passed in through the constructor and all bound to the same LandmarkConnection by
 * InitConnection. Reference data such as GL numbers, endorsements, document types and their
 * fields, books, payment types, users and agents is loaded from the repositories on first read and
 * then served from fields. Each list also has an Id-keyed dictionary built from the cached list,
 * so both views share the same entity objects. ClearOrderCache drops these caches so the next read
 * reloads them. GetQueueOwnerID passes a lookup straight to a repository with no caching.
 */
#region

using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;

using System.Linq;

using FENRIZA.Domain;

using Landmark.Domain.MainModule;


using Landmark.Application.MainModule.RightsManagementService;
#endregion

namespace Landmark.Application.MainModule.OrderManagementService
   {
   public partial class OrderService : IOrderService, IInitLandmarkConnection
       {
        /// <summary>
        /// Holds the connection given to InitConnection; it stays null until InitConnection runs,
        /// and a later call replaces it.
        /// </summary>
        LandmarkConnection _connection;
        /// <summary>
        /// These three are compile-time constants, so their text is copied into any code that reads
        /// them when that code is compiled.
        /// </summary>
        public const string _cNoWatermarkSpecialCase = "NoWatermarkSpecialCase";
        public const string _cAssessorSpecialAccess = "AssessorSpecialAccess";
        public const string _cNotSupported = "NotSupported";

        /// <summary>
        /// The repository fields are readonly and set only in the constructor; InitConnection binds
        /// them to a connection but never swaps them for other objects.
        /// </summary>
        readonly IOverrideRepository _overrideRepository;
        readonly IGlobalRepository<Agent> _agentRepository;
        readonly IGlobalRepository<Book> _globalBookRepository;
        readonly IGlobalRepository<DocumentType> _globalDocumentTypeRepository;
        readonly Domain.MainModule.IOrderRepository _orderRepository;
        readonly Domain.MainModule.IRecentOrderRepository _recentOrderRepository;
        readonly Domain.MainModule.IDocumentRepository _documentRepository;
        readonly IRedactionRequestRepository _redactionRequestRepository;
        readonly Domain.MainModule.IDocumentImageRepositoryEx _documentImageRepository;
        readonly Domain.MainModule.ISettingRepository _settingRepository;
        readonly ILookupListRepository _lookupRepository;
        readonly IGlobalRepository<SequenceNumber> _globalSequencNumberRepository;
        readonly IGlobalRepository<Endorsement> _globalEndorsementRepository;
        readonly IReceiptsForOrderRepository _receiptsForOrderRepository;
        readonly IReceiptRepository _receiptRepository;
        readonly ICloseoutRepository _closeoutRepository;
        readonly IReceiptPaymentRepository _receiptPaymentRepository;
        readonly IGlobalRepository _globalRepository;
        readonly IReceiptGLRepository _receiptGLRepository;
        readonly IFeeRepository _feeRepository;
        readonly IPaymentTypeRepository _paymentTypeRepository;
        readonly IDocumentTypeRepository _documentTypeRepository;
        readonly IQueueRepository _queueRepository;
        readonly IUserRepository _userRepository;
        readonly IReceiptOrderRepository _receiptOrderRepository;
        readonly IQueueDocumentRepository _queueDocumentRepository;
        readonly IBelmeTroRepository _belmeTroRepository;
        readonly IRightsManagementService _rightsService;
        readonly IWebUserRepository _webUserRepository;
        readonly IDocumentTypeFeeRepository _documentTypeFeeRepository;
        readonly IDocumentNameRepository _documentNameRepository;
        readonly IDocumentLegalRepository _documentLegalRepository;
        readonly IDocumentFeeRepository _documentFeeRepository;
        readonly IDocumentReferenceRepository _documentReferenceRepository;
        readonly IDocumentFeeDisbursementRepository _documentFeeDisbursementRepository;
        readonly ISuspenseRepository _suspenseRepository;
        readonly IZipCodeRepository _zipCodeRepository;
        readonly IGlobalRepository<Document> _globalDocumentRepository;
        readonly IDocumentGARepository _gaDocumentGARepository;
        readonly IDocumentTypeFieldRepository _documentTypeFieldRepository;
        readonly IGLNumberRepository _glNumberRepository;
        readonly ITorrenRepository _torrenRepository;
        readonly IRateRepository _rateRepository;
        readonly IJurisdictionRepository _jurisdictionRepository;
        readonly IJurisdictionRateRepository _jurisdictionRateRepository;
        readonly IRefundRepository _refundRepository;
        readonly IOrderEmailSubscriptionRepository _orderEmailSubscriptionRepository;
        readonly IEmailTypeRepository _emailTypeRepository;
        readonly IDocumentLegalLookupRepository _documentLegalLookupRepository;
        readonly ILogInfoRepository _logInfoRepository;
        readonly IAccountingLinkRepository _accountingLinkRepository;
        readonly ICheckRequestRepository _checkrequestRepository;
        readonly IRedactionRequestDocumentRepository _redactionRequestDocumentRepository;
        readonly IWorkStationRepository _workStationRepository;
        readonly IGlobalRepository<UserPreference> _globalUserPreferenceRepository;

        /// <summary>
        /// Unlike the repositories, the fields from here down can be written after construction.
        /// </summary>
        ICreditCardProvider _creditCardProvider;
        ICreditCardProvider _webExternalcreditCardProvider;
        List<LookupList> _emvmap;
        /// <summary>
        /// This field and the two below are static, so every OrderService instance shares them, and
        /// ClearOrderCache on any instance resets them for all.
        /// </summary>
        static List<UserPreference> _userImagePreferences;
        static Setting.Retriever _retriever;
        static LookupListRetriever _lookupRetriever;
        long _webCashierID;
        UserPreference.Retriever _userPrefRetriever;
        List<RefundApprovalLevel> _refundApprovalLevels;
        bool _transactionReceiptOrder;
        DateTime _localSynchTime;
        DateTime? _serverSynchTime;
        TimeSpan _synchDiff;
        long _CRSEQID;
        long _recSEQID;
        /// <summary>
        /// Image type name, held as a compile-time constant.
        /// </summary>
        const string DesiredImageType = "PNG";
        /// <summary>
        /// Reset to null by each InitConnection call.
        /// </summary>
        IFileAccess _imageSvc;
        List<DocumentType> _miscdocumentTypes;
       
        /// <summary>
        /// Hands one connection to most of the injected dependencies so they all work against the
        /// same connection as this service. It stores the connection first and then passes it to
        /// each repository in turn. Calling it again rebinds the same repository objects to the new
        /// connection. Cached reference lists are not cleared here, so data loaded under an earlier
        /// connection is still served until ClearOrderCache runs.
        /// </summary>
        public void InitConnection(LandmarkConnection connection)
           {
           this._connection = connection;
           
           // Drops the image file-access object held from any earlier call; nothing in this method
           // creates a new one.
           _imageSvc = null;
           // If any dependency passed to the constructor was null, the matching call in this block
           // throws NullReferenceException, and the dependencies after it in the list are then
           // left unbound.
           _agentRepository.InitConnection(connection);
           _globalBookRepository.InitConnection(connection);
           _globalDocumentTypeRepository.InitConnection(connection);
           _globalEndorsementRepository.InitConnection(connection);
           _globalSequencNumberRepository.InitConnection(connection);
           
           _recentOrderRepository.InitConnection(connection);
           _orderRepository.InitConnection(connection);
                       
           _documentRepository.InitConnection(connection);
           _redactionRequestRepository.InitConnection(connection);
           _documentImageRepository.InitConnection(connection);
           
           
           _receiptsForOrderRepository.InitConnection(connection);
           _receiptRepository.InitConnection(connection);
           _closeoutRepository.InitConnection(connection);
           _receiptPaymentRepository.InitConnection(connection);
           _receiptGLRepository.InitConnection(connection);
           
           _feeRepository.InitConnection(connection);
           _paymentTypeRepository.InitConnection(connection);
           _globalRepository.InitConnection(connection);
           _settingRepository.InitConnection(connection);
         
           _documentTypeRepository.InitConnection(connection);
           _queueRepository.InitConnection(connection);
           _userRepository.InitConnection(connection);
           _receiptOrderRepository.InitConnection(connection);
           
           _belmeTroRepository.InitConnection(connection);
           
           
           // The rights service gets the same connection, so its checks read from the same source
           // as the order data.
           _rightsService.InitConnection(connection);
           
           _webUserRepository.InitConnection(connection);
           
           _documentTypeFeeRepository.InitConnection(connection);
           
           _documentFeeRepository.InitConnection(connection);
           _documentNameRepository.InitConnection(connection);
           _documentLegalRepository.InitConnection(connection);
           _documentReferenceRepository.InitConnection(connection);
           _documentFeeDisbursementRepository.InitConnection(connection);
           
           _suspenseRepository.InitConnection(connection);
           _overrideRepository.InitConnection(connection);
           
           _lookupRepository.InitConnection(connection);

           _zipCodeRepository.InitConnection(connection);
           
           _globalDocumentRepository.InitConnection(connection);
           
           _gaDocumentGARepository.InitConnection(connection);

           _documentTypeFieldRepository.InitConnection(connection);

           _glNumberRepository.InitConnection(connection);

           _torrenRepository.InitConnection(connection);

           _rateRepository.InitConnection(connection);

           _jurisdictionRepository.InitConnection(connection);

           _jurisdictionRateRepository.InitConnection(connection);

           _refundRepository.InitConnection(connection);

           _orderEmailSubscriptionRepository.InitConnection(connection);
           _emailTypeRepository.InitConnection(connection);
           _documentLegalLookupRepository.InitConnection(connection);
           _logInfoRepository.InitConnection(connection);
          
           _accountingLinkRepository.InitConnection(connection);
           
           _checkrequestRepository.InitConnection(connection);
           
           _redactionRequestDocumentRepository.InitConnection(connection);
           
           _workStationRepository.InitConnection(connection);
           
           _globalUserPreferenceRepository.InitConnection(connection);
           }

        /// <summary>
        /// Starts as the literal "{notset}" for each new instance and keeps that text until other
        /// code assigns a terminal id.
        /// </summary>
        string _terminalId = "{notset}";
        /// <summary>
        /// Each instance starts with its own empty map of SequenceNumber entries keyed by long; it
        /// is not static, so instances do not share it.
        /// </summary>
        Dictionary<long, SequenceNumber> _sequences = new Dictionary<long, SequenceNumber>();
        /// <summary>
        /// The watermark text and the no-access text below both start empty for each new instance.
        /// </summary>
        string _watermarkText = "";
        string _noacessText = "";

       /// <summary>
       /// Stores each injected dependency in its matching readonly field and performs no null
       /// checks. A null argument is kept as given and only fails when the field is first used, for
       /// example in InitConnection. The constructor does not open or bind any connection, so
       /// InitConnection must run before repository calls that need one. Cached data fields start
       /// null and load lazily through the properties below.
       /// </summary>
       public OrderService(Domain.MainModule.IOrderRepository orderRepository,
           Domain.MainModule.IRecentOrderRepository recentOrderRepository,
           Domain.MainModule.IDocumentRepository documentRepository,
           Domain.MainModule.IDocumentImageRepositoryEx documentImageRepository,
           Domain.MainModule.ISettingRepository settingRepository,
           IGlobalRepository<Book> globalBookRepository,
           IGlobalRepository<SequenceNumber> globalSequencNumberRepository,
           IGlobalRepository<DocumentType> globalDocumentTypeRepository,
           IGlobalRepository<Endorsement> globalEndorsementRepository,
           IReceiptsForOrderRepository receiptsForOrderRepository,
           IReceiptRepository receiptRepository,
           ICloseoutRepository closeoutRepository,
           IReceiptPaymentRepository receiptPaymentRepository,
           IGlobalRepository globalRepository,
           IReceiptGLRepository receiptGLRepository,
           IFeeRepository feeRepository,
           IPaymentTypeRepository paymentTypeRepository,
           IDocumentTypeRepository documentTypeRepository,
           IQueueRepository queueRepository,
           IUserRepository userRepository,
           IReceiptOrderRepository receiptOrderRepository,
           IQueueDocumentRepository queueDocumentRepository,
           IBelmeTroRepository belmeTroRepository,
           IGlobalRepository<Agent> agentRepository,
           IRightsManagementService rightsService,
           IWebUserRepository webUserRepository,
           IDocumentTypeFeeRepository documentTypeFeeRepository,
           IDocumentFeeRepository documentFeeRepository,
           IDocumentNameRepository documentNameRepository,
           IDocumentLegalRepository documentLegalRepository,
           IDocumentReferenceRepository documentReferenceRepository,
           IDocumentFeeDisbursementRepository documentFeeDisbursementRepository,
           ISuspenseRepository suspenseRepository,
           IOverrideRepository overrideRepository,
           ILookupListRepository lookupRepository,
           IZipCodeRepository zipCodeRepository,
           IGlobalRepository<Document> globalDocumentRepository,
           IDocumentGARepository gaDocumentGARepository,
           IDocumentTypeFieldRepository documentTypeFieldRepository,
           IGLNumberRepository glNumberRepository,
           ITorrenRepository torrenReposiory,
           IRateRepository rateRepository,
           IJurisdictionRepository jurisdictionRepository,
           IJurisdictionRateRepository jurisdictionRateRepository,
           IRefundRepository refundRepository,
           IOrderEmailSubscriptionRepository orderEmailSubscriptionRepository,
           IEmailTypeRepository emailTypeRepository,
           IRedactionRequestRepository redactionRequestRepository,
           IDocumentLegalLookupRepository documentLegalLookupRepository,
           ILogInfoRepository logInfoRepository,
           IAccountingLinkRepository accountingLinkRepository,
           ICheckRequestRepository checkRequestRepository,
           IRedactionRequestDocumentRepository redactionRequestDocumentRepository,
           IWorkStationRepository workStationRepository,
           IGlobalRepository<UserPreference> globalUserPreferenceRepository)
           {
           // The assignments follow the parameter list loosely rather than the field declaration
           // order; each parameter maps to exactly one field.
           _agentRepository = agentRepository;
           _orderRepository = orderRepository;
           _recentOrderRepository = recentOrderRepository;
           _documentRepository = documentRepository;

           _redactionRequestRepository = redactionRequestRepository;
           _documentImageRepository = documentImageRepository;
           _settingRepository = settingRepository;
           _globalBookRepository = globalBookRepository;

           _globalSequencNumberRepository = globalSequencNumberRepository;
           _globalDocumentTypeRepository = globalDocumentTypeRepository;
           _globalEndorsementRepository = globalEndorsementRepository;

           _receiptsForOrderRepository = receiptsForOrderRepository;
           _receiptRepository = receiptRepository;
           _closeoutRepository = closeoutRepository;
           _receiptPaymentRepository = receiptPaymentRepository;
           _globalRepository = globalRepository;
           _feeRepository = feeRepository;
           _receiptGLRepository = receiptGLRepository;
           _paymentTypeRepository = paymentTypeRepository;
           _documentTypeRepository = documentTypeRepository;
           _queueRepository = queueRepository;
           _userRepository = userRepository;
           _receiptOrderRepository = receiptOrderRepository;
           _queueDocumentRepository = queueDocumentRepository;
           _belmeTroRepository = belmeTroRepository;
         
           _rightsService = rightsService;

           _webUserRepository = webUserRepository;

           _documentTypeFeeRepository = documentTypeFeeRepository;

           _documentFeeRepository = documentFeeRepository;
           _documentNameRepository = documentNameRepository;
           _documentLegalRepository = documentLegalRepository;
           _documentReferenceRepository = documentReferenceRepository;
           _documentFeeDisbursementRepository = documentFeeDisbursementRepository;

           _suspenseRepository = suspenseRepository;
           _overrideRepository = overrideRepository;

           _lookupRepository = lookupRepository;

           _zipCodeRepository = zipCodeRepository;

           _globalDocumentRepository = globalDocumentRepository;

           _gaDocumentGARepository = gaDocumentGARepository;

           _documentTypeFieldRepository = documentTypeFieldRepository;

           _glNumberRepository = glNumberRepository;

           // The torren parameter is assigned to _torrenRepository under its own parameter name.
           _torrenRepository = torrenReposiory;

           _rateRepository = rateRepository;

           _jurisdictionRepository = jurisdictionRepository;

           _jurisdictionRateRepository = jurisdictionRateRepository;

           _refundRepository = refundRepository;

           _orderEmailSubscriptionRepository = orderEmailSubscriptionRepository;
           _emailTypeRepository = emailTypeRepository;

           _documentLegalLookupRepository = documentLegalLookupRepository;
           _logInfoRepository = logInfoRepository;

           _accountingLinkRepository = accountingLinkRepository;
           _checkrequestRepository = checkRequestRepository;
           _redactionRequestDocumentRepository = redactionRequestDocumentRepository;
           _workStationRepository = workStationRepository;

           _globalUserPreferenceRepository = globalUserPreferenceRepository;

           // Written once for every instance built, so the trace shows how often the service is
           // created.
           TraceLogging.LogInfo("################ Order Service Created ########################");
           }


        #region cached data

        /// <summary>
        /// Nulls the cached lists and dictionaries so the next property read reloads them from the
        /// repositories. Both the list and its dictionary are reset together, so a rebuilt
        /// dictionary is never derived from a stale list. The static retrievers and user image
        /// preferences are reset for every instance, not just this one. Fields such as _emvmap,
        /// _refundApprovalLevels and _miscdocumentTypes are not touched here and keep their
        /// contents.
        /// </summary>
        public void ClearOrderCache()
           {
           _glNumbers=null;
           _endorsements = null;
           _agentsDictionary = null;
           _docuemntTypesDictionary = null;
           _usersDictionary= null;

           _agents = null;
           _books = null;
           _booksDictionary = null;
           _documentTypes = null;
           _documentTypeFields=null;
           _endorsements = null;
           _glNumbers = null;
           
           _paymentTypes = null;
           _paymentTypesDictionary = null;
           _users = null;
           _lookupRetriever = null;
           _retriever = null;
           _userImagePreferences = null;
           }
        /// <summary>
        /// Loads every GL number on the first read and returns the same list object afterwards.
        /// Callers share that list, so adding or removing items changes what later callers see
        /// until ClearOrderCache runs.
        /// </summary>
        public List<GLNumber> GLNumbers {
           get
              {
              if (_glNumbers == null)
                 { _glNumbers = _glNumberRepository.GetAll().ToList<GLNumber>(); }
              return _glNumbers;
              }
           }
        /// <summary>
        /// Same lazy pattern, loaded through the global endorsement repository.
        /// </summary>
        public List<Endorsement> Endorsements
           {
           get
              {
              if (_endorsements == null)
                 { _endorsements = _globalEndorsementRepository.GetAll().ToList<Endorsement>(); }
              return _endorsements;
              }
           }
        /// <summary>
        /// Loaded from _documentTypeRepository, not from _globalDocumentTypeRepository. This list
        /// is the source for DocumentTypesDictionary.
        /// </summary>
        public List<DocumentType> DocumentTypes
           {
           get
              {
              if (_documentTypes == null)
                 { _documentTypes = _documentTypeRepository.GetAll().ToList<DocumentType>(); }
              return _documentTypes;
              }
           }

        /// <summary>
        /// Loads all document type fields for every type at once; GetDocumentTypeFields filters
        /// this cached list in memory instead of querying per type.
        /// </summary>
        public List<DocumentTypeField> DocumentTypeFields
           {
           get
              {
              if (_documentTypeFields == null)
                 { _documentTypeFields = _documentTypeFieldRepository.GetAll().ToList<DocumentTypeField>(); }
              return _documentTypeFields;
              }
           }

        /// <summary>
        /// Returns a new list on each call, so callers may change it without touching the cache. An
        /// id with no matching fields gives an empty list, not null. For example, with cached
        /// fields for type ids 3, 3 and 5, passing 3 returns two items and passing 9 returns none.
        /// </summary>
        public List<DocumentTypeField> GetDocumentTypeFields(long documentTypeId)
           {
           return DocumentTypeFields.Where(t => t.DocumentTypeId == documentTypeId).ToList();
           }
      /// <summary>
      /// Built on first read from DocumentTypes. Dictionary.Add throws ArgumentException if two
      /// types share an Id, and in that case the partly filled dictionary stays in the field.
      /// </summary>
      public Dictionary<long, DocumentType> DocumentTypesDictionary
           {
           get
              {
              if (_docuemntTypesDictionary == null)
                 {
                 _docuemntTypesDictionary = new Dictionary<long, DocumentType>();
                 foreach (var docType in this.DocumentTypes)
                    {
                    _docuemntTypesDictionary.Add(docType.Id, docType);
                    }
                 }
              return _docuemntTypesDictionary;
              }
           }
        /// <summary>
        /// Uses ContainsKey before the indexer so a missing id returns null instead of throwing
        /// KeyNotFoundException; for example, id 42 with no cached type gives null. Callers must
        /// check for null.
        /// </summary>
        public DocumentType GetDocumentTypeByID(long id)
           {
           if (DocumentTypesDictionary.ContainsKey(id))
              {
              return DocumentTypesDictionary[id]; 
              }
           return null;
           }
        /// <summary>
        /// Loaded through the global book repository on first read and then reused.
        /// </summary>
        public List<Book> Books
           {
           get
              {
              if (_books == null)
                 {
                 _books = _globalBookRepository.GetAll().ToList<Book>();
                 }
              return _books;
              }
           }
        /// <summary>
        /// Built with ToDictionary keyed on Id, which throws ArgumentException on a duplicate Id
        /// before anything is assigned, so the field stays null and the next read tries again.
        /// </summary>
        public Dictionary<long, Book> BooksDictionary
           {
           get
              {
              if (_booksDictionary == null)
                 {
                 _booksDictionary = Books.ToDictionary(x => x.Id);
                 }
              return _booksDictionary;
              }
           }

        /// <summary>
        /// Same lazy pattern as above; it feeds PaymentTypesDictionary.
        /// </summary>
        public List<PaymentType> PaymentTypes
           {
           get
              {
              if (_paymentTypes == null)
                 { _paymentTypes = _paymentTypeRepository.GetAll().ToList<PaymentType>(); }
              return _paymentTypes;
              }
           }
        /// <summary>
        /// Filled with Add from the cached PaymentTypes, so a duplicate Id throws and leaves a
        /// partly built dictionary in the field.
        /// </summary>
        public Dictionary<long, PaymentType> PaymentTypesDictionary
           {
           get
              {
              if (_paymentTypesDictionary == null)
                 {
                 _paymentTypesDictionary = new Dictionary<long, PaymentType>();
                 foreach (var payType in this.PaymentTypes)
                    {
                    _paymentTypesDictionary.Add(payType.Id, payType);
                    }
                 }
              return _paymentTypesDictionary;
              }
           }
       
        /// <summary>
        /// Loads every user on first read; later changes to users in storage are not seen until
        /// ClearOrderCache runs.
        /// </summary>
        public List<User> Users
           {
           get
              {
              if (_users == null)
                 { _users = _userRepository.GetAll().ToList<User>(); }
              return _users;
              }
           }
        /// <summary>
        /// Keyed by user Id over the cached Users list; the values are the same User objects found
        /// in that list.
        /// </summary>
        public Dictionary<long, User> UsersDictionary
           {
           get
              {
              if (_usersDictionary == null)
                 {
                 _usersDictionary = new Dictionary<long, User>();
                 foreach (var user in this.Users)
                    {
                    _usersDictionary.Add(user.Id, user);
                    }
                 }
              return _usersDictionary;
              }
           }

        /// <summary>
        /// Returns null when the id is not among the cached users, for example an id added to
        /// storage after the cache was filled.
        /// </summary>
        public User GetUserByID(long id)
           {
           if (UsersDictionary.ContainsKey(id))
              {
              return UsersDictionary[id];
              }
           return null;
           }
        /// <summary>
        /// Agents come from the global agent repository and are cached on first read.
        /// </summary>
        public List<Agent> Agents
           {
           get
              {
              if (_agents == null)
                 { _agents = _agentRepository.GetAll().ToList<Agent>(); }
              return _agents;
              }
           }
        /// <summary>
        /// Same build as the other Add-based dictionaries; a duplicate agent Id throws
        /// ArgumentException while it is filled.
        /// </summary>
        public Dictionary<long, Agent> AgentsDictionary
           {
           get
              {
              if (_agentsDictionary == null)
                 {
                 _agentsDictionary = new Dictionary<long, Agent>();
                 foreach (var Agent in this.Agents)
                    {
                    _agentsDictionary.Add(Agent.Id, Agent);
                    }
                 }
              return _agentsDictionary;
              }
           }
        /// <summary>
        /// Returns the cached agent or null; it never queries the repository directly, so an agent
        /// added after the cache was filled is not found until ClearOrderCache runs.
        /// </summary>
        public Agent GetAgentByID(long id)
           {
           if (AgentsDictionary.ContainsKey(id))
              {
              return AgentsDictionary[id];
              }
           return null;
           }
        #endregion

        /// <summary>
        /// Sends the order id to _belmeTroRepository on every call, with no caching, so the result
        /// reflects storage at call time.
        /// </summary>
        public long GetQueueOwnerID(long orderId)
           {
           return _belmeTroRepository.GetQueueOwnerID(orderId);
           }
        }
    }
