using System.Collections.Generic;

using Landmark.Application.MainModule;
using Landmark.Application.MainModule.BookTypeManagement;
using Landmark.Application.MainModule.DocumentTypeManagement;
using Landmark.Application.MainModule.FeeManagementService;
using Landmark.Application.MainModule.GlobalService;
using Landmark.Application.MainModule.OrderManagementService;
using Landmark.Application.MainModule.QueryManagementService;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Application.MainModule.SearchManagementService;
using Landmark.Application.MainModule.WorkerService;

using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.ServiceAgents;
using Landmark.Application.MainModule.WorkerService.belmeTro;

namespace belmeTroHelper
{
    /// <summary>
    /// Process-wide access point to the back-end services, permission checks, cached settings and
    /// fee data; obtain it through Instance() rather than constructing it.
    /// </summary>
    class Main
    {
        private static Main instance;
        private Setting.Retriever _settingRetriever = null;

        protected Main()
        {
        }

        /// <summary>
        /// Lazily creates one shared instance with no locking, so two threads calling this at once
        /// the first time can each create their own instance.
        /// </summary>
        public static Main Instance()
        {
            if (instance == null)
            {
                instance = new Main();
            }
            return instance;
        }

        /// <summary>
        /// By default, use this method to get values for Settings. This makes sure the values are cached
        /// </summary>
        public Setting.Retriever GetSettingValue
        {
            // The settings are fetched once and then reused until Logon or SetActiveConnection
            // clears the cache, so settings changed on the server stay unseen until then.
            get
            {
                if (_settingRetriever == null)
                {
                    _settingRetriever = new Setting.Retriever(Main<Setting>.GetAll());
                }

                return _settingRetriever;
            }
        }

        /// <summary>
        /// Passes the enum member's name, not its numeric value, so the enum names must match the
        /// right names the service knows.
        /// </summary>
        public bool DoesHavePermission(RightConstants permission)
        {
            // Checks against whichever connection is active at the moment of the call, so the
            // result can differ after a Logon or SetActiveConnection.
            return RightService.DoesHavePermission(permission.ToString(), GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID);
        }

        public bool DoesHavePermission(string permission)
        {
            return RightService.DoesHavePermission(permission, GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID);
        }

        public LandmarkConnection ServiceAgentActiveConnection { get { return GlobalConnectionSingleton.GetInstance().ActiveConnection; } }

        public string CurrentConnectionName => ServiceAgentActiveConnection.FriendlyConnectionName;

        public string CurrentLoggedInUser => ServiceAgentActiveConnection.UserName;

        /// <summary>
        /// Clears the cached settings after logging on, because they belong to the old connection
        /// and must be reloaded from the new one.
        /// </summary>
        public LandmarkConnection Logon(LandmarkConnection connection)
        {
            LandmarkConnection mainConnection = GlobalConnectionSingleton.GetInstance().Logon(connection);
            _settingRetriever = null;
            return mainConnection;
        }

        public void SetActiveConnection(string connection)
        {
            // Same reason as Logon: switching connections makes the cached settings out of date,
            // so the cache is cleared.
            GlobalConnectionSingleton.GetInstance().SetActiveConnectionFromXML(connection);
            _settingRetriever = null;
        }

        public string GetActiveConnection()
        {
            return GlobalConnectionSingleton.GetInstance().ActiveConnection.ToXML();
        }

        /// <summary>
        /// All the typed service properties below resolve through this one call, so each is just a
        /// different interface over the same object and is looked up again on every access.
        /// </summary>
        private ILandmarkPresentationServices Service => ProxyLocator.Service();

        /// <summary>
        /// Interface with all abbreviation functionality
        /// </summary>
        public IAbbreviationApplicationService AbbreviationService => Service;

        /// <summary>
        /// Interface with all book type management functionality; this is for maintenance, not run-time usage of book types
        /// </summary>
        public IBookTypeManagementService BookTypeService => Service;

        /// <summary>
        /// Interface with all document type management functionality; this is for maintenance, not run-time usage of document types
        /// </summary>
        public IDocumentTypeManagementService DocTypeService => Service;

        /// <summary>
        /// Interface with all fee related functionality
        /// </summary>
        public IFeeManagementService FeeService => Service;

        /// <summary>
        /// Interface to all functionality related to retrieving and modifying orders
        /// </summary>
        public IOrderService OrderService => Service;

        /// <summary>
        /// Interface to all custom query functionality
        /// </summary>
        public IQueryManagementservice QueryService => Service;

        /// <summary>
        /// Interface to all role management functionality
        /// </summary>
        public IRoleManagementService RoleService => Service;

        /// <summary>
        /// Interface to all search service related functionality
        /// </summary>
        public ISearchService SearchService => Service;

        /// <summary>
        /// Interface to all user right management functionality
        /// </summary>
        public IRightsManagementService RightService => Service;

        /// <summary>
        /// Interface to all global service functionality
        /// </summary>
        public IGlobalService GlobalService => Service;

        /// <summary>
        /// Interface to all worker service functionality
        /// </summary>
        public IWorkerService WorkerService => Service;

        /// <summary>
        /// Interface to all belmeTro service functionality
        /// </summary>
        public IBelmeTroService BelmeTroService => Service;        

        /// <summary>
        /// Loads the fee tables before the recalculation, because FeeCalculation works from its
        /// static lists and would otherwise see nothing loaded.
        /// </summary>
        public static void DocTypeChanged(Order order, Document doc, long oldDocTypeId)
        {
            InitFeeCalculationClass();
            FeeCalculation.DocumentTypeChanged(order, doc, oldDocTypeId, doc.DocumentTypeId);
        }

        /// <summary>
        /// Each table is fetched only when it is null or empty, unless reload is true; an empty
        /// result is therefore fetched again on the next call, and reload=true fetches every table
        /// again.
        /// </summary>
        public static void InitFeeCalculationClass(bool reload = false)
        {
            if ((FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0) || reload)
            {
                FeeCalculation.Fees = Instance().FeeService.GetAllFees();
            }

            if ((FeeCalculation.DocTypeFees == null || FeeCalculation.DocTypeFees.Count == 0) || reload)
            {
                FeeCalculation.DocTypeFees = Main<DocumentTypeFee>.GetAll();
            }

            if ((FeeCalculation.PaymentTypes == null || FeeCalculation.PaymentTypes.Count == 0) || reload)
            {
                FeeCalculation.PaymentTypes = Main<PaymentType>.GetAll();
            }

            if ((FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0) || reload)
            {
                // This keeps its own copy of the settings, separate from the GetSettingValue
                // cache, so clearing one leaves the other as it was.
                FeeCalculation.Settings = Main<Setting>.GetAll();
            }

            if ((FeeCalculation.Rates == null || FeeCalculation.Rates.Count == 0) || reload)
            {
                FeeCalculation.Rates = Main<Rate>.GetAll();
            }

            if ((FeeCalculation.Jurisdictions == null || FeeCalculation.Jurisdictions.Count == 0) || reload)
            {
                FeeCalculation.Jurisdictions = Main<Jurisdiction>.GetAll();
            }

            if ((FeeCalculation.JurisdictionRates == null || FeeCalculation.JurisdictionRates.Count == 0) || reload)
            {
                FeeCalculation.JurisdictionRates = Main<JurisdictionRate>.GetAll();
            }
        }

    }
}
