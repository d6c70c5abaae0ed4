/*
 * Sets up a dependency-injection container with named registrations for each database connection:
 * Configure reloads the connection list and, for each ConnectionKey, registers the full set of
 * repositories and application services under that key as the registration name. With several
 * connections, each interface gets one named registration per key, and a resolve by a given key
 * returns the mapping made for that connection. ConfigureRepositories covers the per-entity
 * repositories and runs first. The private Configure then adds the open generic mappings, the
 * query and aggregate repositories, and the application and worker services. Every closed-type
 * mapping uses a TransientLifetimeManager, so each resolve builds a new instance.
 */
using System;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Landmark.Application.MainModule;
using Landmark.Application.MainModule.AuditManagementService;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.ExportManagementService;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.WorkerService;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Application.MainModule.WorkerService.Email;
using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.belmeTro.OnCore;
using Landmark.Application.MainModule.WorkerService.Redaction;
using Landmark.Application.MainModule.WorkerService.Assessor;
using Landmark.Application.MainModule.WorkerService.Scheduler;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.BelmeTroValidation;
using Landmark.Application.MainModule.WorkerService.InternalImage;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.Data.MainModule.Repositories;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Assessor;
using Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation;
using Landmark.Infrastructure.Data.MainModule.Repositories.Redaction;
using Landmark.Infrastructure.Data.MainModule.Repositories.Assessor;

namespace Landmark.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// Container setup for the root context, built by overriding the base strategy's Configure and
    /// ConfigureExtraServices. The class holds no fields; all registration state lives in the
    /// container passed to each method.
    /// </summary>
    public class RootContextConfigurationStrategy : ContainerConfigurationStrategy
    {
        /// <summary>
        /// Maps one repository interface to its class per line, all named by key. For example,
        /// every resolve of IBookRepository with that key constructs a fresh BookRepository. This
        /// public method registers only the per-entity set; the search, report, export and other
        /// aggregate repositories and all services are added by the private Configure, which calls
        /// this first. Calling it again with a key already used re-registers the same names, and
        /// the later mappings replace the earlier ones.
        /// </summary>
        public void ConfigureRepositories(IContainer container, string key)
        {
            // Each line passes its own new TransientLifetimeManager because Unity does not let one
            // lifetime manager instance serve more than one registration.
            container.RegisterType<IAbbreviationRepository, AbbreviationRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAccountingLinkRepository, AccountingLinkRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAgentRepository, AgentRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAgentContactRepository, AgentContactRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAlphaPageRepository, AlphaPageRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAlphaPageDirectoryRepository, AlphaPageDirectoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAppVersionRepository, AppVersionRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IAuditRepository, AuditRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBackPostBatchRepository, BackPostBatchRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBookRepository, BookRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ICashDropRepository, CashDropRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ICheckRequestRepository, CheckRequestRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ICloseoutRepository, CloseoutRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentRepository, DocumentRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentFeeRepository, DocumentFeeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentFeeDisbursementRepository, DocumentFeeDisbursementRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentGARepository, DocumentGARepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentGroupRepository, DocumentGroupRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentImageRepository, DocumentImageRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentLegalRepository, DocumentLegalRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentLegalGARepository, DocumentLegalGARepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentLegalLookupRepository, DocumentLegalLookupRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentLegalLookupDetailRepository, DocumentLegalLookupDetailRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentLegalLookupNoteRepository, DocumentLegalLookupNoteRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentNameRepository, DocumentNameRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentNameGARepository, DocumentNameGARepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentReferenceRepository, DocumentReferenceRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentReferenceGARepository, DocumentReferenceGARepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentTypeRepository, DocumentTypeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentTypeFeeRepository, DocumentTypeFeeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentTypeFieldRepository, DocumentTypeFieldRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IEmailQueueRepository, EmailQueueRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IEmailTypeRepository, EmailTypeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IEndorsementRepository, EndorsementRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBelmeTroRepository, BelmeTroRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBelmeTroDocumentTypeRepository, BelmeTroDocumentTypeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBelmeTroParticipantRepository, BelmeTroParticipantRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IExportFileRepository, ExportFileRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IFeeRepository, FeeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IFeeDisbursementRepository, FeeDisbursementRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IFraudAlertRepository, FraudAlertRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IGLNumberRepository, GLNumberRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IGSCCCALogRepository, GSCCCALogRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IJurisdictionRepository, JurisdictionRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IJurisdictionRateRepository, JurisdictionRateRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ILogInfoRepository, LogInfoRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ILoginHistoryRepository, LoginHistoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ILookupListRepository, LookupListRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IMarriageKioskStateCodeRepository, MarriageKioskStateCodeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<INicknameRepository, NicknameRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IOrderRepository, OrderRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IOrderEmailSubscriptionRepository, OrderEmailSubscriptionRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IOrderMiscellaneouRepository, OrderMiscellaneouRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IOverrideRepository, OverrideRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IParcelJurisdictionRepository, ParcelJurisdictionRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IPaymentTypeRepository, PaymentTypeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IPrintHistoryRepository, PrintHistoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IProjectAccountRepository, ProjectAccountRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IQueryRepository, QueryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IQueryParameterRepository, QueryParameterRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IQueueRepository, QueueRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRateRepository, RateRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptRepository, ReceiptRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptGLRepository, ReceiptGLRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptOrderRepository, ReceiptOrderRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptPaymentRepository, ReceiptPaymentRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptPaymentImageRepository, ReceiptPaymentImageRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRedactRepository, RedactRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRedactionRequestRepository, RedactionRequestRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRedactionRequestDocumentRepository, RedactionRequestDocumentRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRefundRepository, RefundRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRefundApprovalRepository, RefundApprovalRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRefundApprovalLevelRepository, RefundApprovalLevelRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRightRepository, RightRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRoleRepository, RoleRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRoleRightRepository, RoleRightRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IScheduleRepository, ScheduleRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IScheduleHistoryRepository, ScheduleHistoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISearchHistoryRepository, SearchHistoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISequenceNumberRepository, SequenceNumberRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISettingRepository, SettingRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISourceCodeRepository, SourceCodeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IStreetRepository, StreetRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISubscriptionHistoryRepository, SubscriptionHistoryRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISuspenseRepository, SuspenseRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISuspenseCodeRepository, SuspenseCodeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITaxDistrictRepository, TaxDistrictRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITaxDistrictMillageRepository, TaxDistrictMillageRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITorrenRepository, TorrenRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITorrenMemorialRepository, TorrenMemorialRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITorrenPartyRepository, TorrenPartyRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IUserRepository, UserRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IUserPreferenceRepository, UserPreferenceRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IUserRoleRepository, UserRoleRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IWebUserRepository, WebUserRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IWorkStationRepository, WorkStationRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IWorkStationPrinterRepository, WorkStationPrinterRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IZipCodeRepository, ZipCodeRepository>(key, new TransientLifetimeManager());
        }

        /// <summary>
        /// Runs the keyed registration once per connection. If Connections is empty, no named
        /// registrations are made at all. With connections keyed A and B, IOrderRepository ends up
        /// with two named registrations, one under A and one under B, both mapping to
        /// OrderRepository.
        /// </summary>
        public override void Configure(IContainer container)
        {
            // A fresh LandmarkConnections is built on each call; only the connection keys are
            // passed on, so nothing else from it reaches the container.
            LandmarkConnections landMarkConnections = new LandmarkConnections();
            // Runs before the loop reads Connections, so the registrations follow whatever set
            // this reload produces.
            landMarkConnections.ReLoadConnections();
            foreach (LandmarkConnection landmarkConnection in landMarkConnections.Connections)
            {
                // Overload resolution picks the private two-argument Configure, not this override,
                // so there is no recursion. Two connections sharing a ConnectionKey register the
                // same names twice, and the second pass replaces the first's mappings.
                this.Configure(container, landmarkConnection.ConnectionKey);
			}
		}
        

        /// <summary>
        /// Empty override, so no extra services are registered for any key through this method.
        /// </summary>
        public override void ConfigureExtraServices(IContainer container, string key)
        {
        }

        /// <summary>
        /// Registers everything for one connection under a single name: first the per-entity
        /// repositories, then the generic and aggregate repositories, then the application and
        /// worker services. Every registration is named, so a consumer must resolve with this key;
        /// an unnamed resolve does not match these mappings.
        /// </summary>
        private void Configure(IContainer container, string key)
        {            
            // Runs first so the per-entity repositories are in place under this key. A later line
            // that maps one of the same interfaces under the same key would replace the mapping
            // made here.
            ConfigureRepositories(container, key);

            // Maps the open generic, so a request for IGlobalRepository<T> under this key builds
            // GlobalRepository<T> for the same T. No lifetime manager is passed here, unlike the
            // closed mappings, so Unity's default lifetime applies, which is transient.
            container.RegisterType(key, typeof(IGlobalRepository<>), typeof(GlobalRepository<>));
            // IGlobalRepository is a distinct interface from the open generic IGlobalRepository<>,
            // so it needs its own mapping.
            container.RegisterType<IGlobalRepository, GlobalRepository>(key, new TransientLifetimeManager());
            // The repositories from here down to IBelmeTroValidationRepository are not part of
            // ConfigureRepositories. They are registered only when a connection goes through this
            // method.
            container.RegisterType<IBookTypeRepository, BookTypeRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRecentOrderRepository, RecentOrderRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ISearchRepository, SearchRepository>(key, new TransientLifetimeManager());
            container.RegisterType<ITorrenSearchRepository, TorrenSearchRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReportRepository, ReportRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IExportRepository, ExportRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IRedactionRepository, RedactionRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IReceiptsForOrderRepository, ReceiptsForOrderRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IQueueDocumentRepository, QueueDocumentRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDBChangesRepository, DBChangesRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentImageRepositoryEx, DocumentImageRepositoryEx>(key, new TransientLifetimeManager());
            container.RegisterType<IAssessorRepository, AssessorRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBelmeTroValidationRepository, BelmeTroValidationRepository>(key, new TransientLifetimeManager());

            // Open generic service mapping: IEntityApplicationService<T> under this key resolves
            // to EntityApplicationService<T> for any T, again with the container's default
            // lifetime.
            container.RegisterType(key, typeof(IEntityApplicationService<>), typeof(EntityApplicationService<>));
            // Order inside this block does not matter to Unity. A service's constructor
            // dependencies are looked up when the service is resolved, not when it is registered.
            container.RegisterType<IDocumentTypeManagementService, DocumentTypeManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<IBookTypeManagementService, BookTypeManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<IAbbreviationApplicationService, AbbreviationApplicationService>(key, new TransientLifetimeManager());
            container.RegisterType<IQueryManagementservice, QueryManagementservice>(key, new TransientLifetimeManager());
            container.RegisterType<IFeeManagementService, FeeManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<IRoleManagementService, RoleManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<ISearchService, SearchService>(key, new TransientLifetimeManager());
            container.RegisterType<IOrderService, OrderService>(key, new TransientLifetimeManager());
            container.RegisterType<IRightsManagementService, RightsManagementservice>(key, new TransientLifetimeManager());
            container.RegisterType<IEmailManagementService, EmailManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<IExportService, ExportService>(key, new TransientLifetimeManager());
            container.RegisterType<IGlobalService, GlobalService>(key, new TransientLifetimeManager());
            container.RegisterType<IAuditApplicationService, AuditApplicationService>(key, new TransientLifetimeManager());
            // A repository is registered among the services. It is keyed like all the others, so
            // services that take IBelmeTroCustomRespository get the same connection's instance.
            container.RegisterType<IBelmeTroCustomRespository, BelmeTroCustomRepository>(key, new TransientLifetimeManager());
            container.RegisterType<IBelmeTroService, BelmeTroService>(key, new TransientLifetimeManager());
            // OnCoreBelmeTroService is mapped to its own interface, not to IBelmeTroService.
            // Consumers therefore ask for it by IOnCoreBelmeTroService rather than receiving it as
            // an alternative IBelmeTroService.
            container.RegisterType<IOnCoreBelmeTroService, OnCoreBelmeTroService>(key, new TransientLifetimeManager());
            container.RegisterType<IRedactionService, RedactionService>(key, new TransientLifetimeManager());
            container.RegisterType<IDocumentInfoService, DocumentInfoService>(key, new TransientLifetimeManager());
            container.RegisterType<IWorkerService, WorkerService>(key, new TransientLifetimeManager());
            container.RegisterType<IInternalImageService, InternalImageService>(key, new TransientLifetimeManager());
            container.RegisterType<IAssessorService, AssessorService>(key, new TransientLifetimeManager());
            container.RegisterType<IAlphaIndexService, AlphaIndexService>(key, new TransientLifetimeManager());
            container.RegisterType<IBackPostManagementService, BackPostManagementService>(key, new TransientLifetimeManager());
            container.RegisterType<ITorrenSearchRepository, TorrenSearchRepository>(key, new TransientLifetimeManager());

            // Keyed like the rest, so each connection key has its own scheduler mapping. The
            // transient lifetime means every resolve by that key yields a new SchedulerService.
            container.RegisterType<ISchedulerService, SchedulerService>(key, new TransientLifetimeManager());
            // NewVisionBelmeTroService also has a separate interface from IBelmeTroService and
            // IOnCoreBelmeTroService, so all three are registered and resolved independently under
            // the same key.
            container.RegisterType<INewVisionBelmeTroService, NewVisionBelmeTroService>(key, new TransientLifetimeManager());
                            
        }
        private void RegisterExtraType<I>(System.Reflection.MethodInfo registerMethod, IContainer container,
            Func<string, string> getNamespace, string key, string provider)
        {
            if (!string.IsNullOrWhiteSpace(provider))
            {
                try
                {
                    registerMethod.MakeGenericMethod(typeof(I), typeof(GlobalRepository).Assembly.GetType(getNamespace(provider))).Invoke(container, new object[] { key, new TransientLifetimeManager(), new InjectionMember[0] });
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Error:  Unable to register case sensitive provider [{0}], {1}", provider, e.Message).Truncate(255));
                }
            }
        }
    }
}
