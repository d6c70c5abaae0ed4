/*
 * Backs the administration screen by exposing one ICommand per maintenance area. Each command does
 * one of three things: swaps the Admin workspace to a view named by its full type string, opens a
 * modal dialog, or opens a separate window. All DelegateCommands here take their CanExecute from
 * HasRightsFor, which asks Main.DoesHavePermission once per right and keeps the answer in _rights
 * for the life of this instance. Many buttons share a right, so they share one lookup. Most
 * commands are built once in the constructor and returned by Manage* properties; a few are created
 * anew on each property read. The constructor and SetParameter both schedule keyboard focus onto
 * the view's abbreviations button.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using Landmark.Wpf.Client.Services;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Administration;
using System.Collections.Generic;
using Landmark.Application.MainModule;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ViewModelAdministration : ViewModelBase
    {
        /// <summary>
        /// Cached commands: each is created once in the constructor with its rights check and
        /// handed out by a matching Manage* property, so every read of that property returns the
        /// same instance. Declaration order here differs from construction order, which has no
        /// effect.
        /// </summary>
        private readonly DelegateCommand _legalGroups;
        private readonly DelegateCommand _documentTypes;
        private readonly DelegateCommand _belmeTroDocumentTypes;
        private readonly DelegateCommand _agents;
        private readonly DelegateCommand _fees;
        private readonly DelegateCommand _books;
        private readonly DelegateCommand _users;
        private readonly DelegateCommand _abbreviations;
        private readonly DelegateCommand _settings;
        private readonly DelegateCommand _gLNumbersView;
        private readonly DelegateCommand _paymentTypesView;
        private readonly DelegateCommand _rightsView;
        private readonly DelegateCommand _rolesView;
        private readonly DelegateCommand _accountingDatesView;
        private readonly DelegateCommand _endoresmentsView;
        private readonly DelegateCommand _fieldDefaultsView;
        private readonly DelegateCommand _querysView;
        private readonly DelegateCommand _sequenceNumbersView;
        private readonly DelegateCommand _appVersionsView;
        private readonly DelegateCommand _documentGroupsView;
        private readonly DelegateCommand _sourceCodesView;
        private readonly DelegateCommand _suspenseCodeView;
        private readonly DelegateCommand _scheduleView;
        private readonly DelegateCommand _streetView;
        private readonly DelegateCommand _taxDistrictView;
        private readonly DelegateCommand _documentLegalLookups;
        private readonly DelegateCommand _emailTypesView;
        private readonly DelegateCommand _ratesView;
        private readonly DelegateCommand _jurisdictionsView;
        private readonly DelegateCommand _jurisdictionRatesView;
        private readonly DelegateCommand _parcelJurisdictionsView;
        private readonly DelegateCommand _refundApprovalLevelsView;
        private readonly DelegateCommand _projectAccountsView;
        private readonly DelegateCommand _alphaSearchView;

        /// <summary>
        /// Builds every cached command before anything can read it. The can-execute lambdas are
        /// only stored here, so no permission lookup happens until CanExecute is first queried.
        /// Several commands share a right and therefore one cached answer: fees, GL numbers,
        /// payment types, rates, jurisdictions, jurisdiction rates and refund approval levels all
        /// use FEEMAINTENANCE.
        /// </summary>
        public ViewModelAdministration()
            : base(false)
        {
            _legalGroups = new DelegateCommand(LegalGroupsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _documentTypes = new DelegateCommand(DocumentTypesCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _agents = new DelegateCommand(AgentsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _fees = new DelegateCommand(FeesCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _books = new DelegateCommand(BooksCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _users = new DelegateCommand(UsersCommand, () => HasRightsFor(RightConstants.SECURITY));
            _abbreviations = new DelegateCommand(AbbreviationsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _settings = new DelegateCommand(SettingsCommand, () => HasRightsFor(RightConstants.SYSTEMMAINTENANCE));
            _gLNumbersView = new DelegateCommand(GLNumbersCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _paymentTypesView = new DelegateCommand(PaymentTypesCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _rightsView = new DelegateCommand(RightsCommand, () => HasRightsFor(RightConstants.SECURITY));
            _rolesView = new DelegateCommand(RolesCommand, () => HasRightsFor(RightConstants.SECURITY));
            _accountingDatesView = new DelegateCommand(AccountingDatesCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _endoresmentsView = new DelegateCommand(EndorsementsCommand, () => HasRightsFor(RightConstants.DOCUMENTS));
            _fieldDefaultsView = new DelegateCommand(FieldDefaultsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _querysView = new DelegateCommand(QuerysCommand, () => HasRightsFor(RightConstants.DOCUMENTS));
            _sequenceNumbersView = new DelegateCommand(SequenceNumbersCommand, () => HasRightsFor(RightConstants.DOCUMENTS));
            _appVersionsView = new DelegateCommand(AppVersionsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _documentGroupsView = new DelegateCommand(DocumentGroupsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _sourceCodesView = new DelegateCommand(SourceCodesCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _suspenseCodeView = new DelegateCommand(SuspenseCodeCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _scheduleView = new DelegateCommand(ScheduleCommand, () => HasRightsFor(RightConstants.SYSTEMMAINTENANCE));
            _streetView = new DelegateCommand(StreetsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _taxDistrictView = new DelegateCommand(TaxDistrictsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            // Document legal lookups and, further down, project accounts are gated by their own
            // rights (DocumentTypeLookupField, ProjectAccountMaintenance) rather than a broad
            // maintenance right, so a user without BOOKMAINTENANCE can still reach them.
            _documentLegalLookups = new DelegateCommand(DocumentLegalLookupsCommand, () => HasRightsFor(RightConstants.DocumentTypeLookupField));
            _emailTypesView = new DelegateCommand(EmailTypesCommand, () => HasRightsFor(RightConstants.DOCUMENTS));
            _belmeTroDocumentTypes = new DelegateCommand(BelmeTroDocumentTypesCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _ratesView = new DelegateCommand(RatesCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _jurisdictionsView = new DelegateCommand(JurisdictionsCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _jurisdictionRatesView = new DelegateCommand(JurisdictionRatesCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _parcelJurisdictionsView = new DelegateCommand(ParcelJurisdictionsCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));
            _refundApprovalLevelsView = new DelegateCommand(RefundApprovalLevelsCommand, () => HasRightsFor(RightConstants.FEEMAINTENANCE));
            _projectAccountsView = new DelegateCommand(ProjectAccountsCommand, () => HasRightsFor(RightConstants.ProjectAccountMaintenance));
            _alphaSearchView = new DelegateCommand(AlpahIndexCommand, () => HasRightsFor(RightConstants.BOOKMAINTENANCE));

            // Skipped in design mode so the designer does not schedule a focus call against the
            // AdministrationView instance.
            if (!NavigationController.IsInDesignMode)
            {
                FocusRightControl();
            }
        }

        /// <summary>
        /// Read from the current settings on every get; nothing here raises change notification, so
        /// a bound control only sees a new value when it re-reads the property.
        /// </summary>
        public bool AllowPickingLegalFields { get { return Main.Instance().GetSettingValue.AllowPickingLegalFields; } }
        public bool ChronicleMode { get { return Main.InChronicleMode; } }
        /// <summary>
        /// The inverse of ChronicleMode, so XAML can bind either sense directly.
        /// </summary>
        public bool NotChronicleMode { get { return !ChronicleMode; } }

        /// <summary>
        /// Ignores both name and value; any parameter passed while navigating here only triggers
        /// moving focus back onto the abbreviations button.
        /// </summary>
        public override void SetParameter(string name, object value)
        {
            FocusRightControl();
        }

        /// <summary>
        /// Defers the focus by 800 ms through UIHelper.SetTimeout, giving the view time to load
        /// before btnAbbrev is focused. The try covers only the scheduling call; the focus lambda
        /// runs later, outside this block.
        /// </summary>
        public void FocusRightControl()
        {
            try
            {
                UIHelper.SetTimeout(800, () => AdministrationView.Getinstance().btnAbbrev.Focus());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Carries no rights check of its own, unlike the DelegateCommands in this class, and a new
        /// instance is built on every read.
        /// </summary>
        public ICommand GoHomeCommand
        {
            get { return new SimpleDelegateCommand(GoHome); }
        }

        /// <summary>
        /// Logs the action, then swaps the Home workspace to HomeView. The view is named by a full
        /// type string that must match the class exactly, since nothing ties them together at
        /// compile time.
        /// </summary>
        public void GoHome()
        {
            Main.LogInfo("GoHome");
            NavigationController.NavigateToView(NavigationController.Workspace.Home, "Landmark.Wpf.Client.Views.HomeView");
        }

        /// <summary>
        /// Opens a modal dialog instead of navigating. A fresh SecurityMaintenanceParmas is set on
        /// the dialog's view model before ShowDialog, which blocks until the dialog closes. The
        /// cast requires the view's DataContext to be a ViewModelSecurityMaintenance and throws
        /// InvalidCastException if it is anything else.
        /// </summary>
        public ICommand ShowSecurityMaintenanceCommand { get { return new DelegateCommand(ShowSecurityMaintenance, () => HasRightsFor(RightConstants.SECURITY)); } }
        void ShowSecurityMaintenance()
        {
            var w = new SecurityMaintenanceView();
            var model = new Landmark.Wpf.Client.ViewModels.Administration.SecurityMaintenanceParmas();
            ((Administration.ViewModelSecurityMaintenance)w.DataContext).Parms = model;
            w.ShowDialog();
        }

        /// <summary>
        /// Same pattern as the security dialog, for fees: a fresh parameter object is attached to
        /// ViewModelFeeMaintenance before the blocking ShowDialog call.
        /// </summary>
        public ICommand ShowFeeMaintenanceCommand { get { return new DelegateCommand(ShowFeeMaintenance, () => HasRightsFor(RightConstants.FEEMAINTENANCE)); } }
        void ShowFeeMaintenance()
        {
            var w = new FeeMaintenanceView();
            var model = new Landmark.Wpf.Client.ViewModels.Administration.FeeMaintenanceParmas();
            ((Administration.ViewModelFeeMaintenance)w.DataContext).Parms = model;
            w.ShowDialog();

        }

        /// <summary>
        /// Collapsed rather than Hidden when e-commerce is off, so the web-users entry takes no
        /// layout space. Its command is gated separately by SECURITY.
        /// </summary>
        public Visibility WebUsersVisible
        {
            get { return Main.Instance().GetSettingValue.GetECommerce() ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// A substring test on the normalized setting, not an equality check. Any value containing
        /// alphasearchm2, such as alphasearchm2-x, gives Visible; anything else gives Collapsed.
        /// </summary>
        public Visibility AlphaIndexVisible
        {
            get { return Main.Instance().GetSettingValue.AlphaIndexModel.NullSafeTrimToLower().Contains("alphasearchm2") ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Switches the LoadTests workspace rather than Admin, is gated by SYSTEMMAINTENANCE, and
        /// is rebuilt on every read.
        /// </summary>
        public ICommand GoLoadTestCommand
        {
            get { return new DelegateCommand(GoLoadTest, () => HasRightsFor(RightConstants.SYSTEMMAINTENANCE)); }
        }

        public void GoLoadTest()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.LoadTests, "Landmark.Wpf.Client.Views.LoadTests.LoadTestsView");
        }

        /// <summary>
        /// Returns the cached field rather than a new command, so the bound control keeps one
        /// instance and one rights check.
        /// </summary>
        public ICommand ManageSourceCodes
        {
            get { return _sourceCodesView; }
        }

        /// <summary>
        /// Each *Command method of this shape puts a view into the Admin workspace by full type
        /// name. A misspelled string or a renamed view class shows up only at run time.
        /// </summary>
        public void SourceCodesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.SourceCodesView");
        }

        public ICommand ManageSuspenseCodes
        {
            get { return _suspenseCodeView; }
        }

        public ICommand ManageStreets
        {
            get { return _streetView; }
        }

        public ICommand ManageTaxDistricts
        {
            get { return _taxDistrictView; }
        }

        public ICommand ManageRates
        {
            get { return _ratesView; }
        }
        /// <summary>
        /// ManageParcelJurisdictions uses BOOKMAINTENANCE, while the jurisdiction and
        /// jurisdiction-rate commands use FEEMAINTENANCE. The same user can therefore see these
        /// related entries enabled differently.
        /// </summary>
        public ICommand ManageParcelJurisdictions
        {
            get { return _parcelJurisdictionsView; }
        }
        public ICommand ManageJurisdiction
        {
            get { return _jurisdictionsView; }
        }
        public ICommand ManageJurisdictionRates
        {
            get { return _jurisdictionRatesView; }
        }
        public ICommand ManageDocumentLegalLookups
        {
            get { return _documentLegalLookups; }
        }
        public ICommand ManageSchedule
        {
            get { return _scheduleView; }
        }
        public ICommand ManageRefundApprovalLevels
        {
            get { return _refundApprovalLevelsView; }
        }
        public ICommand ManageProjectAccounts
        {
            get { return _projectAccountsView; }
        }
        public ICommand ManageAlphaIndexes
        {
            get { return _alphaSearchView; }
        }

        public void SuspenseCodeCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.SuspenseCodeView");
        }

        public void StreetsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.StreetsView");
        }

        public void TaxDistrictsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.TaxDistrictsView");
        }

        /// <summary>
        /// Rates share FEEMAINTENANCE with fees, so both are enabled or disabled together for a
        /// given user.
        /// </summary>
        public void RatesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.RatesView");
        }

        public ICommand ManageLegalGroups
        {
            get { return _legalGroups; }
        }

        public void LegalGroupsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.LegalGroupsView");
        }

        public void ParcelJurisdictionsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.ParcelJurisdictionsView");
        }

        public void JurisdictionsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.JurisdictionsView");
        }

        public void JurisdictionRatesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.JurisdictionRatesView");
        }

        public void RefundApprovalLevelsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.RefundApprovalLevelsView");
        }

        public void ProjectAccountsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.ProjectAccountsView");
        }

        /// <summary>
        /// Unlike its neighbours, this does not change the Admin workspace; it asks
        /// NavigationController to open the alpha search window instead.
        /// </summary>
        public void AlpahIndexCommand()
        {
            NavigationController.ShowAlphaSearchWindow();
        }

        public void DocumentLegalLookupsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.DocumentLegalLookupsView");
        }

        /// <summary>
        /// Schedule and Settings are the only Admin-workspace views here gated by
        /// SYSTEMMAINTENANCE.
        /// </summary>
        public void ScheduleCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.ScheduleView");

        }
        public ICommand ManageDocumentTypes
        {
            get { return _documentTypes; }
        }

        /// <summary>
        /// Rebuilt on every read and gated by GSCCCALOGS, independent of the visibility flag below.
        /// </summary>
        public ICommand ShowGSCCCALogsCommand
        {
            get { return new DelegateCommand(ShowGSCCCALogs, () => HasRightsFor(RightConstants.GSCCCALOGS)); }
        }

        /// <summary>
        /// The two arguments passed to ShowGSCCCALogSearch are fixed here and do not depend on any
        /// state of this view model.
        /// </summary>
        public void ShowGSCCCALogs()
        {
            Main.Instance().ShowGSCCCALogSearch("", false);
        }

        public Visibility GSCCCALogsVisible
        {
            // The GSCCCA logs entry is shown only when the TalnofenExport setting is on. Its right
            // is still checked separately by the command.
            get { return Main.Instance().GetSettingValue.TalnofenExport ? Visibility.Visible : Visibility.Collapsed; }
        }

        public void DocumentTypesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.DocumentTypesView");
        }

        public ICommand ManageBelmeTroDocumentTypes
        {
            get { return _belmeTroDocumentTypes; }
        }

        public void BelmeTroDocumentTypesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.BelmeTroDocumentTypesView");
        }

        public ICommand ManageAgents
        {
            get { return _agents; }
        }

        public void AgentsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.AgentsView");
        }

        public ICommand ManageFees
        { get { return _fees; } }

        public void FeesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.FeesView");
        }

        public ICommand ManageBooks
        { get { return _books; } }

        public void BooksCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.BooksView");
        }

        /// <summary>
        /// ManageLookupLists and ManageNickNames build a new command each time they are read. The
        /// right behind them is still answered from _rights after the first lookup.
        /// </summary>
        public ICommand ManageLookupLists
        {
            get { return new DelegateCommand(LookupLists, () => HasRightsFor(RightConstants.BOOKMAINTENANCE)); }
        }

        void LookupLists()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.LookupListsView");
        }

        public ICommand ManageNickNames
        {
            get { return new DelegateCommand(NickNames, () => HasRightsFor(RightConstants.BOOKMAINTENANCE)); }
        }

        void NickNames()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.NickNamesView");
        }

        public ICommand ManageUsers
        {
            get { return _users; }
        }

        /// <summary>
        /// The target view is ManageUsersView, whose name differs from the command's, so a search
        /// for UsersView will not find it.
        /// </summary>
        public void UsersCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.ManageUsersView");
        }

        /// <summary>
        /// Gated by SECURITY like ManageUsers; WebUsersVisible separately collapses its entry when
        /// e-commerce is off.
        /// </summary>
        public ICommand WebUsersCommand
        {
            get { return new DelegateCommand(ManageWebUsers, () => HasRightsFor(RightConstants.SECURITY)); }
        }

        public void ManageWebUsers()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.WebUsersView");
        }

        public ICommand ManageAbbreviations
        {
            get { return _abbreviations; }
        }

        public void AbbreviationsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.AbbreviationsView");
        }

        public ICommand ManageSettings
        {
            get { return _settings; }
        }

        public void SettingsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.SettingsView");
        }

        public ICommand ManageGLNumbers
        {
            get { return _gLNumbersView; }
        }

        public void GLNumbersCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.GLNumbersView");
        }

        public ICommand ManagePaymentTypes
        {
            get { return _paymentTypesView; }
        }

        public void PaymentTypesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.PaymentTypesView");
        }

        public ICommand ManageRights
        {
            get { return _rightsView; }
        }

        public void RightsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.RightsView");
        }

        public ICommand ManageRoles
        {
            get { return _rolesView; }
        }

        public void RolesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.RolesView");
        }

        public ICommand ManageAccountingDates
        {
            get { return _accountingDatesView; }
        }

        public void AccountingDatesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.AccountingDatesView");
        }

        public ICommand ManageEndorsements
        {
            get { return _endoresmentsView; }
        }

        /// <summary>
        /// The target string spells the view EndoresmentsView and must match the view class name
        /// exactly as written. Changing either the string or the class name alone breaks this
        /// navigation at run time.
        /// </summary>
        public void EndorsementsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.EndoresmentsView");
        }

        public ICommand ManageEmailTypes
        {
            get { return _emailTypesView; }
        }

        public void EmailTypesCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.EmailTypesView");
        }

        public ICommand ManageFieldDefaults
        {
            get { return _fieldDefaultsView; }
        }

        public void FieldDefaultsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.FieldDefaultsView");
        }

        public ICommand ManageQuerys
        {
            get { return _querysView; }
        }

        public void QuerysCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.QuerysView");
        }

        public ICommand ManageSequenceNumbers
        {
            get { return _sequenceNumbersView; }
        }

        public void SequenceNumbersCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.SequenceNumbersView");
        }

        public ICommand ManageAppVersions
        {
            get { return _appVersionsView; }
        }

        /// <summary>
        /// Targets VersionsView, whose name differs from this command's, so a search for
        /// AppVersionsView will not find the target.
        /// </summary>
        public void AppVersionsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.VersionsView");
        }

        public ICommand ManageDocumentGroups
        {
            get { return _documentGroupsView; }
        }

        public void DocumentGroupsCommand()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Admin, "Landmark.Wpf.Client.Views.Administration.DocumentGroupsView");
        }

        /// <summary>
        /// Per-instance cache of permission answers keyed by right. Entries are written once and
        /// never cleared, so a right granted or revoked during the session is not seen until a new
        /// ViewModelAdministration is created.
        /// </summary>
        Dictionary<RightConstants, bool> _rights = new Dictionary<RightConstants, bool>();
        /// <summary>
        /// In design mode this returns true without touching the cache or Main, so every command
        /// gated here reports it can execute in the designer. Otherwise the first call for a right
        /// stores Main.DoesHavePermission's answer. For example, the first CanExecute on ManageFees
        /// stores the FEEMAINTENANCE result, and ManageGLNumbers, ManagePaymentTypes and
        /// ManageRates then reuse it without another lookup.
        /// </summary>
        private bool HasRightsFor(RightConstants right)
        {
            if (NavigationController.IsInDesignMode)
                return true;

            // A false answer is cached as well, so a denied right is not queried again on later
            // CanExecute calls.
            if (!_rights.ContainsKey(right))
            {
                _rights[right] = Main.DoesHavePermission(right);
            }
            return _rights[right];
        }
    }
}
