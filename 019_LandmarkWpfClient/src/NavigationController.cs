/*
 * Drives screen navigation for the WPF client through two levels of hosted controls. currentView
 * is the outer shell placed in the main window's ContentHolder, and workspaceView is the screen
 * hosted inside that StartView's own ContentHolder. Workspace screens are built by reflection from
 * a full type name and stored in Cache under that name, so later visits reuse and refresh the same
 * instance. The Workspace-taking NavigateToView overloads resolve the control, pass parameters to
 * its view model, then call NavigateToViewFromStart, which swaps the hosted screen, rebuilds the
 * menu bar and sets at most one Main tab flag. That step needs currentView to already be a
 * StartView with a ViewModelStart data context, so NavigateToView(UserControl, ViewModelBase) or
 * NavigateToViewFromMain must run first; the rest opens dialog windows, each kept in a static
 * field for its Close method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Unity;
using System.Windows.Threading;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Search;
using Landmark.Wpf.Client.Views.Administration;
using Landmark.Wpf.Client.Views.Main;
using System.Windows.Controls;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Orders;
using Telerik.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using Landmark.Wpf.Client.ViewModels.Search;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Events;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;

namespace Landmark.Wpf.Client
{
    public static class NavigationController
    {
        /// <summary>
        /// Keyed by the full type name passed to the navigation overloads; each key maps to the one
        /// instance reused for that screen. The order view's key is also queried by the
        /// active-order helpers further down.
        /// </summary>
        public static readonly Dictionary<string, UserControl> Cache = new Dictionary<string, UserControl>();

        /// <summary>
        /// Outer shell control hosted in the main window; NavigateToViewFromStart casts it to
        /// StartView and its DataContext to ViewModelStart, so it must be set before any workspace
        /// navigation.
        /// </summary>
        public static UserControl currentView;
        /// <summary>
        /// The screen currently hosted inside the shell. NavigateToViewFromStart compares the
        /// target against it to skip a redundant swap, and looks it up in Cache to record
        /// LastViewName.
        /// </summary>
        public static UserControl workspaceView;

        public static long ByPassLockedOrderID { get; set; }

        /// <summary>
        /// Chooses which Main tab flag NavigateToViewFromStart sets. Exit, Process and Dummy match
        /// no case there, so all flags stay cleared; NavigateBack uses Dummy.
        /// </summary>
        public enum Workspace
        {
            Home,
            Orders,
            Search,
            Finance,
            Reports,
            Admin,
            Preferences,
            ExportData,
            LoadTests,
            Exit,
            Process,
            Dummy
        }

        #region Report Export View
        /// <summary>
        /// Each dialog field below is overwritten by its Show method and read by the matching Close
        /// method, so Close must run while that dialog is open, typically from inside it; calling
        /// Close first dereferences null.
        /// </summary>
        private static ReportExport _reportExportView = null;
        #endregion

        #region Report Import View
        private static ReportImport _reportImportView = null;
        #endregion

        #region Legal Search View
        private static LegalSearchView _legalSearchView = null;
        #endregion

        #region Abstract Search View
        private static AbstractSearchView _abstractSearchView = null;
        #endregion

        #region Alpha Search View
        private static AlphaSearchView _alphaSearchView = null;
        #endregion

        #region Add Multi-Title
        private static AddMultiTitleView _addMultiTitleView = null;
        #endregion

        #region Add Doc Link View
        private static AddDocLinkView _addDocLinkView = null;
        #endregion

        #region Check Fields Window
        private static CheckFieldsView _checkFieldsView = null;
        #endregion

        #region AccountingLinks Window
        private static AccountingLinksView _accountingLinksView = null;
        #endregion

        #region REET Counties Window
        private static ReetCountiesView _reetCountiesView = null;
        #endregion

        static ICommand closeCurrentViewCommand;
        /// <summary>
        /// Built on first read and cached, so every binding shares one command instance. Executing
        /// it detaches the shell from the main window and clears currentView; workspaceView is left
        /// as it was.
        /// </summary>
        public static ICommand CloseCurrentView
        {
            get
            {
                if (closeCurrentViewCommand == null)
                {
                    closeCurrentViewCommand = new DelegateCommand(delegate
                    {

                        // The null check makes repeated execution a no-op once the shell is gone.
                        if (currentView != null)
                        {
                            ((MainWindow)System.Windows.Application.Current.MainWindow).ContentHolder.Children.Remove(currentView);
                            currentView = null;
                        }
                    });

                }
                return closeCurrentViewCommand;
            }
        }

        /// <summary>
        /// Reports true when no main window is assigned yet, otherwise defers to DesignerProperties
        /// for that window. Any exception, for example Application.Current being null, yields
        /// false.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                try
                {
                    if (System.Windows.Application.Current.MainWindow == null)
                        return true;
                    return System.ComponentModel.DesignerProperties.GetIsInDesignMode(System.Windows.Application.Current.MainWindow);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Requires currentView to be set and its DataContext to implement IViewModelBase; the
        /// as-cast otherwise yields null and the call throws NullReferenceException.
        /// </summary>
        public static void ExecuteCommandOnCurrentView(Action command)
        {
            IViewModelBase viewModel = currentView.DataContext as IViewModelBase;
            viewModel.ExecuteCommand(command);
        }

        public static void SetParameterOnView(string name, object value)
        {
            IViewModelBase viewModel = currentView.DataContext as IViewModelBase;
            viewModel.SetParameter(name, value);
        }

        /// <summary>
        /// The workspace helpers act on workspaceView, the inner screen, not on the shell in
        /// currentView, and share the same non-null and IViewModelBase preconditions.
        /// </summary>
        public static void AddNewItemToCurrentWorkspaceView()
        {
            IViewModelBase viewModel = workspaceView.DataContext as IViewModelBase;
            viewModel.AddNewItem();
        }

        public static void DeleteCurrentItemFromCurrentWorkspaceView()
        {
            IViewModelBase viewModel = workspaceView.DataContext as IViewModelBase;
            viewModel.DeleteCurrentItem();
        }

        public static void SaveCurrentItemFromCurrentWorkspaceView()
        {
            IViewModelBase viewModel = workspaceView.DataContext as IViewModelBase;
            viewModel.SaveCurrentItem(true);
        }

        public static IViewModelBase GetCurrentWorkspaceViewModel()
        {
            return workspaceView.DataContext as IViewModelBase;
        }

        /// <summary>
        /// Alerts the user only when the reminder setting is above zero and the order service
        /// returns at least one id.
        /// </summary>
        static void ShowRecentSuspendedReminder()
        {
            int reminderDays = Main.Instance().GetSettingValue.SuspendedOrderReminderDays;
            if (reminderDays > 0)
            {
                List<long> suspendedIds = Main.Instance().OrderService.GetRecentSuspendedOrderIdsForCurrentUser();
                if (suspendedIds != null && suspendedIds.Count > 0)
                {
                    // Example: a setting of 1 gives "day"; 3 gives "days". Ids 12 and 40 are
                    // listed one per line after a blank line.
                    string words = reminderDays == 1 ? "day" : "days";
                    string ids = string.Join(Environment.NewLine, suspendedIds);
                    string msg = string.Format("The following transactions have been suspended for at least {0} {1} and should be reviewed. {2}{3}",
                        reminderDays, words, Environment.NewLine + Environment.NewLine, ids);
                    string header = "Suspended Transactions Reminder";
                    // The alert is owned by the main window and centered on it.
                    RadWindow.Alert(new DialogParameters()
                    {
                        Header = header,
                        Theme = new Telerik.Windows.Controls.Expression_DarkTheme(),
                        Content = new TextBlock() { Text = msg, MaxWidth = 400, TextWrapping = TextWrapping.Wrap },
                        Owner = System.Windows.Application.Current.MainWindow as MainWindow,
                        DialogStartupLocation = WindowStartupLocation.CenterOwner
                    });
                }
            }

        }

        /// <summary>
        /// Installs the shell, then records the workspace directly in workspaceView without hosting
        /// it anywhere. A later NavigateToViewFromStart treats that recorded control as the
        /// outgoing screen.
        /// </summary>
        public static void NavigateToViewFromMain(UserControl view, UserControl workspace, bool startup = false)
        {
            NavigateToView(view, null);
            workspaceView = workspace;

            // Also show a list of transactions recently suspended
            if (startup)
            {
                // Only the startup call shows the suspended-transaction reminder; later shell
                // navigations skip it.
                ShowRecentSuspendedReminder();
            }
        }

        /// <summary>
        /// A null view leaves everything unchanged. Otherwise the previous shell is removed from
        /// the main window before the new one is added and recorded.
        /// </summary>
        public static void NavigateToView(UserControl view, ViewModelBase viewModel)
        {
            if (view != null)
            {
                ((MainWindow)System.Windows.Application.Current.MainWindow).ContentHolder.Children.Remove(currentView);

                // A null viewModel keeps whatever DataContext the view already has.
                if (viewModel != null)
                    view.DataContext = viewModel;
                ((MainWindow)System.Windows.Application.Current.MainWindow).ContentHolder.Children.Add(view);
                currentView = view;
            }
        }

        static ICommand closeCurrentWorkspaceViewCommand;
        /// <summary>
        /// Each read of this property publishes the close-popup event before returning the cached
        /// command. Executing the command only asks the shell's ViewModelStart to refresh its tab
        /// highlight; it does not remove workspaceView.
        /// </summary>
        public static ICommand CloseCurrentWorkspaceViewAndReturn
        {
            get
            {
                CloseImagePopupWindow();

                if (closeCurrentWorkspaceViewCommand == null)
                {
                    closeCurrentWorkspaceViewCommand = new DelegateCommand(delegate
                    {
                        if (workspaceView != null)
                        {
                            // The null-conditional call means a shell whose DataContext is not
                            // ViewModelStart is silently skipped.
                            var vm = currentView.DataContext as ViewModelStart;
                            vm?.RefreshSelectedTab();
                        }
                    });

                }
                return closeCurrentWorkspaceViewCommand;
            }
        }

        /// <summary>
        /// Publishes ClosePopupImageViewer with a false flag and the source tag
        /// "navigationcontroller". Every navigation path calls this before changing screens.
        /// </summary>
        public static void CloseImagePopupWindow()
        {
            GetEvent<ClosePopupImageViewer>().Publish(new Events.OpenClosePopOutWindowEventArgs(false, "navigationcontroller"));
        }


        /// <summary>
        /// Resolved from ServiceContainer on each read; nothing is cached here.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get
            {
                return GetService<IEventAggregator>();
            }
        }

        /// <summary>
        /// Prism's aggregator hands back one shared event instance per event type, so publishers
        /// and subscribers meet on the same object.
        /// </summary>
        public static T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        public static T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        static ICommand closeCurrentWorkspaceViewOnlyCommand;
        /// <summary>
        /// Has its own backing field, separate from CloseCurrentWorkspaceViewAndReturn.
        /// </summary>
        public static ICommand CloseCurrentWorkspaceView
        {
            get
            {
                if (closeCurrentWorkspaceViewOnlyCommand == null)
                    closeCurrentWorkspaceViewOnlyCommand = new DelegateCommand(delegate { });
                return closeCurrentWorkspaceViewOnlyCommand;
            }
        }

        /// <summary>
        /// Forwards with no preloaded order; the full overload then decides between generic and
        /// order-specific parameter passing.
        /// </summary>
        public static void NavigateToView(Workspace workspace, string viewName, string parameterName, object parameterValue = null)
        {
            NavigateToView(workspace, viewName, parameterName, parameterValue, null);
        }

        /// <summary>
        /// Navigates to a screen by type name and passes it a parameter, optionally with an already
        /// loaded order. Hidden-book permission checks can abort before anything changes.
        /// </summary>
        public static void NavigateToView(Workspace workspace, string viewName, string parameterName, object parameterValue, Order order)
        {
            // The busy indicator is switched on before the deferred work and cleared inside the
            // callback on every exit path, including the permission aborts.
            MainWindow.GetInstance().radBusyIndicator.IsBusy = true;

            // The whole navigation runs inside this 150 ms UIHelper.SetTimeout callback rather
            // than inline in the caller.
            UIHelper.SetTimeout(150, () =>
            {
                //Log Info
                Main.LogInfo("Navigating to View: " + viewName + " " + (parameterValue != null ? parameterValue.ToString() : "") + " - Start");
                // Start time for the duration logged at the end; the permission aborts return
                // before that logging.
                DateTime start_time = DateTime.Now;

                CloseImagePopupWindow();

                UserControl uc = null;

                // Cache hit: the existing instance is reused and refreshed through IRefresh on the
                // control and RefreshReport on a report view model, if either applies.
                if (Cache.ContainsKey(viewName))
                {
                    uc = Cache[viewName];

                    IRefresh refresh = uc as IRefresh;
                    if (refresh != null)
                        refresh.Refresh();

                    {
                        IReportViewModel reportViewModel = uc?.DataContext as IReportViewModel;

                        if (reportViewModel != null)
                            reportViewModel.RefreshReport();
                    }
                }
                else
                {
                    // Cache miss: Type.GetType resolves the full name and the parameterless
                    // constructor builds the control. An unknown name makes Type.GetType return
                    // null and CreateInstance throw, so nothing is cached.
                    uc = (UserControl)Activator.CreateInstance(Type.GetType(viewName), new object[] { });
                    Cache.Add(viewName, uc);
                }
                {
                    if (uc != null)
                    {
                        //Check if searching by DEC DocumentID
                        if (parameterValue != null && parameterValue is SearchResult && viewName == "Landmark.Wpf.Client.Views.Search.SearchDetailView")
                        {
                            long doctypeId = (parameterValue as SearchResult).DocTypeId;
                            long documentId = (parameterValue as SearchResult).DocumentId;
                            // When the result has a document id but no document type and at least
                            // one book is hidden, the document is loaded to learn its type;
                            // otherwise no lookup is made.
                            if(documentId > 0 && doctypeId == 0 && Main.Books.Any(t => t.HideBook == true))
                            {
								//Figure out doctypeID from documentID
                                Document doc = Main<Document>.GetById(documentId);
								doctypeId = doc.DocumentTypeId;
							}

                            // Example: document type 7 belongs to book 3; if book 3 is hidden and
                            // the user lacks "ACCESSBOOK_" plus its trimmed code, navigation stops
                            // with a message. A null BookId becomes 0 and matches only a book with
                            // Id 0.
                            if (doctypeId > 0)
                            {
                                DocumentType dt = Main.GetDocumentTypeByID(doctypeId);
                                if (dt != null)
                                {
                                    if (Main.Books.Any(t => t.HideBook == true && t.Id == dt.BookId.GetValueOrDefault()))
                                    {
                                        Book book = Main.Books.FirstOrDefault(t => t.HideBook == true && t.Id == dt.BookId.GetValueOrDefault());
                                        if (!Main.DoesHavePermission("ACCESSBOOK_" + book.Code.NullSafeTrim()))
                                        {
                                            MainWindow.GetInstance().radBusyIndicator.IsBusy = false;
                                            FadeMessage.HideFadeMessage();
                                            new MessageBoxService().Show("This doclink is for a book type (" + book.Description + ") that is hidden and you do not have access.", "No Access", null);
                                            return;
                                        }
                                    }
                                }
                            }
						}

                        //Check all doctytpes are not hidden books on order view
                        if(order == null && viewName == "Landmark.Wpf.Client.Views.Orders.OrderView1")
                        {
                            long transactionID = 0;
                            string transactionIDTemp = "";
                            if(parameterValue != null)
                                transactionIDTemp = parameterValue.ToString().Trim();
                            long.TryParse(transactionIDTemp, out transactionID);

                            if (transactionID > 0)
                                order = Main.Instance().OrderService.GetOrder(transactionID, false);
                        }

                        // Without an order the view model gets the generic name and value pair.
                        if (order == null)
                        {
                            IViewModelBase viewModel_ = uc.DataContext as IViewModelBase;
                            viewModel_.SetParameter(parameterName, parameterValue);
                        }
                        else
                        {
                            //Check if any docs are hidden and if you have permissions to see them.
                            if (Main.Books.Any(t => t.HideBook == true) && viewName == "Landmark.Wpf.Client.Views.Orders.OrderView1")
                            {
                                foreach (Document doc in order.Documents)
                                {
                                    DocumentType dt = Main.GetDocumentTypeByID(doc.DocumentTypeId);
                                    if (dt != null)
                                    {
                                        if (Main.Books.Any(t => t.HideBook == true && t.Id == dt.BookId.GetValueOrDefault()))
                                        {
                                            Book book = Main.Books.FirstOrDefault(t => t.HideBook == true && t.Id == dt.BookId.GetValueOrDefault());
                                            if (!Main.DoesHavePermission("ACCESSBOOK_" + book.Code.NullSafeTrim()))
                                            {
                                                MainWindow.GetInstance().radBusyIndicator.IsBusy = false;
                                                FadeMessage.HideFadeMessage();
                                                new MessageBoxService().Show("This transaction contains a book type (" + book.Description + ") that is hidden and you do not have access.", "No Access", null);
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            // With an order, any target screen's DataContext is cast to
                            // ViewModelOrder and given the preloaded order along with the
                            // parameter.
                            ViewModelOrder viewModel_ = uc.DataContext as ViewModelOrder;
                            viewModel_.SetParameter(parameterName, parameterValue, order);
                        }
                        // Hosting the screen and setting the tab flag happen only after the
                        // parameters are in place.
                        NavigateToViewFromStart(uc, workspace);
                    }
                }

                //Log Info
                Main.LogInfo("Navigating to View: " + viewName + " " + (parameterValue != null ? parameterValue.ToString() : "") + " - End");
                // The format puts milliseconds in slot {1} and seconds in slot {0}; 1.25 seconds
                // logs 1250 milliseconds followed by 1.25 seconds.
                DateTime end_time = DateTime.Now;
                TimeSpan duration = end_time.Subtract(start_time);
                string time_string = string.Format(
                    "  Navigating to View: Time: {1} Miliseconds  ({0} Seconds)",
                    duration.TotalSeconds,
                    duration.TotalMilliseconds);
                Main.LogInfo(time_string);

                //Clear busy indicator
                MainWindow.GetInstance().radBusyIndicator.IsBusy = false;

                // Keyboard focus moves to the new screen after a further 200 ms delay.
                if (uc != null)
                    UIHelper.SetTimeout(200, () => uc.Focus());

                FadeMessage.HideFadeMessage();
            });
        }

        public static bool IsViewLoaded(string viewName)
        {
            return Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1").Value != null;
        }

        /// <summary>
        /// True only when the order view has been cached and its ViewModelOrder holds a current
        /// order; the DataContext is cast directly.
        /// </summary>
        public static bool IsActiveOrderLoaded()
        {
            var item = Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
            if (item.Value != null)
            {
                return ((ViewModelOrder)item.Value.DataContext).CurrentItem != null;
            }
            return false;
        }

        /// <summary>
        /// Pattern matching returns false when the DataContext is not a ViewModelOrder, there is no
        /// current order, the BelmeTroOrder flag is null or false, or the order is posted.
        /// </summary>
        public static bool ActiveTransactionIsBelmeTro
        {
            get
            {
                var item = Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
                if (item.Value != null)
                {
                    return item.Value.DataContext is ViewModelOrder dataContext
                        && dataContext.CurrentItem != null
                        && dataContext.CurrentItem.BelmeTroOrder.GetValueOrDefault()
                        && !dataContext.CurrentItem.IsPosted();
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the cached order view whether or not it is the screen being shown.
        /// </summary>
        public static OrderView1 ActiveOrderView()
        {
            var item = Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
            if (item.Value != null && item.Value is OrderView1)
                return (OrderView1)item.Value;
            else
                return null;
        }

        /// <summary>
        /// Returns null when the order view is cached but has no current order.
        /// </summary>
        public static ViewModelOrder ActiveOrderModel()
        {
            var item = Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
            if (item.Value != null && ((ViewModelOrder)item.Value.DataContext).CurrentItem != null)
                return (ViewModelOrder)item.Value.DataContext;
            else
                return null;
        }

        /// <summary>
        /// Returns 0 when the order view is not cached or has no current order.
        /// </summary>
        public static long ActiveOrderID()
        {
            var item = Cache.FirstOrDefault(x => x.Key == "Landmark.Wpf.Client.Views.Orders.OrderView1");
            if (item.Value != null && ((ViewModelOrder)item.Value.DataContext).CurrentItem != null)
            {
                return ((ViewModelOrder)item.Value.DataContext).CurrentItem.Id;
            }
            else
                return 0;
        }

        public static void CloseVerify()
        {
        }

        /// <summary>
        /// Navigates by type name without a parameter. Cached screens are refreshed, refunds
        /// screens rerun their search, and selected top-level screens get an empty parameter.
        /// </summary>
        public static void NavigateToView(Workspace workspace, string viewName)
        {
            MainWindow.GetInstance().radBusyIndicator.IsBusy = true;

            UIHelper.SetTimeout(150, () =>
            {
                //Log Info
                Main.LogInfo("Navigating to View: " + viewName);

                CloseImagePopupWindow();

                UserControl uc = null;

                if (Cache.ContainsKey(viewName))
                {
                    uc = Cache[viewName];

                    IRefresh refresh = uc as IRefresh;
                    if (refresh != null)
                        refresh.Refresh();

                    {
                        IReportViewModel reportViewModel = uc.DataContext as IReportViewModel;

                        if (reportViewModel != null)
                            reportViewModel.RefreshReport();
                    }

                    {
                        // A refunds view model reruns its search with true on every return to a
                        // cached screen.
                        var financeViewModel = uc.DataContext as ViewModelRefunds;
                        if (financeViewModel != null)
                        {
                            financeViewModel.PerformSearch(true);
                        }
                    }

                    #region SetParameter
                    // Only these top-level screens get SetParameter, with an empty name and null
                    // value; other cached screens get no parameter call.
                    switch (viewName)
                    {
                        case "Landmark.Wpf.Client.Views.ReportsView":
                        case "Landmark.Wpf.Client.Views.ExportView":
                        case "Landmark.Wpf.Client.Views.AdministrationView":
                        case "Landmark.Wpf.Client.Views.ExitView":
                        case "Landmark.Wpf.Client.Views.SearchView":
                        case "Landmark.Wpf.Client.Views.ProcessView":
                        case "Landmark.Wpf.Client.Views.PreferencesView":
                            IViewModelBase viewModel_ = uc.DataContext as IViewModelBase;
                            viewModel_.SetParameter("", null);
                            break;
                    }
                    #endregion

                    // The screen is hosted before the home dashboard update and process focus
                    // below, so those act on the visible screen.
                    NavigateToViewFromStart(uc, workspace);

                    //Dashboard on Resturn to Home screen
                    if (viewName == "Landmark.Wpf.Client.Views.HomeView")
                    {
                        // The home screen's DataContext is assumed to be ViewModelHome; the
                        // as-cast otherwise yields null and the next call throws.
                        ViewModelHome home = uc.DataContext as ViewModelHome;
                        home.UpdateDashboard();
                    }

                    //Process Tab go back to transactions tab
                    if (viewName == "Landmark.Wpf.Client.Views.ProcessView")
                        ProcessView.Getinstance().FocusControl();
                }
                else
                {
                    // A freshly built screen is hosted without refresh or parameter calls.
                    // Type.GetType returning null for an unknown name makes CreateInstance throw
                    // before Cache.Add.
                    uc = (UserControl)Activator.CreateInstance(Type.GetType(viewName));
                    Cache.Add(viewName, uc);

                    if (uc != null)
                    {
                        NavigateToViewFromStart(uc, workspace);
                    }
                    else
                        new MessageBoxService().Show("Unable to load screen [" + viewName + "].", "Error", null);
                }

                //Clear busy indicator
                MainWindow.GetInstance().radBusyIndicator.IsBusy = false;

                if (uc != null)
                    UIHelper.SetTimeout(200, () => uc.Focus());

                FadeMessage.HideFadeMessage();
            });
        }

        /// <summary>
        /// Cache key of the screen hosted before the current one; set by NavigateToViewFromStart on
        /// each swap and null until the first swap.
        /// </summary>
        static string LastViewName { get; set; }

        /// <summary>
        /// Returns to the screen named by LastViewName, passing a parameter only when a non-blank
        /// name is given. The swap records the screen just left, so two back calls alternate
        /// between the same two screens.
        /// </summary>
        public static void NavigateBack(string parameterName = null, object parameterValue = null)
        {
            CloseImagePopupWindow();

            if (LastViewName != null)
            {
                // A missing key yields a default pair whose Value is null; the swap below then
                // does nothing, but the tab flags are still cleared and refreshed.
                var lastView = Cache.FirstOrDefault(x => x.Key == LastViewName);
                var uc = lastView.Value;

                if (uc != null)
                {
                    if (!string.IsNullOrWhiteSpace(parameterName))
                    {
                        IViewModelBase viewModel_ = uc.DataContext as IViewModelBase;
                        viewModel_.SetParameter(parameterName, parameterValue);
                    }
                }

                // Dummy clears every tab flag, so no tab stays highlighted after going back.
                NavigateToViewFromStart(lastView.Value, Workspace.Dummy);
            }
        }



        /// <summary>
        /// Swaps the hosted screen, clears all nine Main tab flags, then sets the one matching the
        /// workspace. Example: Finance sets only FinanceTabSelected, while Process sets none.
        /// </summary>
        public static void NavigateToViewFromStart(UserControl view, Workspace workspace)
        {
            NavigateToViewFromStart(view, null, workspace);

            Main.HomeTabSelected = false;
            Main.OrderTabSelected = false;
            Main.SearchTabSelected = false;
            Main.FinanceTabSelected = false;
            Main.AdminTabSelected = false;
            Main.ReportsTabSelected = false;
            Main.PreferencesTabSelected = false;
            Main.ExportTabSelected = false;
            Main.LoadTestsTabSelected = false;

            switch (workspace)
            {
                case Workspace.Home:
                    Main.HomeTabSelected = true;
                    break;
                case Workspace.Orders:
                    Main.OrderTabSelected = true;
                    break;
                case Workspace.Search:
                    Main.SearchTabSelected = true;
                    break;
                case Workspace.Finance:
                    Main.FinanceTabSelected = true;
                    break;
                case Workspace.Reports:
                    Main.ReportsTabSelected = true;
                    break;
                case Workspace.Admin:
                    Main.AdminTabSelected = true;
                    break;
                case Workspace.Preferences:
                    Main.PreferencesTabSelected = true;
                    break;
                case Workspace.ExportData:
                    Main.ExportTabSelected = true;
                    break;
                case Workspace.LoadTests:
                    Main.LoadTestsTabSelected = true;
                    break;
            }

            // highlight menu
            ViewModelStart vmStart = currentView.DataContext as ViewModelStart;
            // Requires the shell's DataContext to be ViewModelStart; the as-cast otherwise yields
            // null and this call throws.
            vmStart.RefreshSelectedTab();
        }

        /// <summary>
        /// A null view changes nothing. Otherwise the home menu visibility and the menu bar are
        /// reset on every call, and the hosted screen is swapped only if it differs from
        /// workspaceView.
        /// </summary>
        public static void NavigateToViewFromStart(UserControl view, ViewModelBase viewModel, Workspace workspace)
        {
            if (view != null)
            {
                // Control.ToString begins with the full type name, so the "Views.Orders." prefix
                // with its trailing dot covers every view in that namespace. Matching views hide
                // the home menu; all others show it.
                if (!new[] { "Landmark.Wpf.Client.Views.Orders.", "Landmark.Wpf.Client.Views.FinanceView", "Landmark.Wpf.Client.Views.Search.DocSearchView", "Landmark.Wpf.Client.Views.HomeView" }.Any(x => view.ToString().StartsWith(x)))
                    ((ViewModelStart)currentView.DataContext).ShowHomeMenu();
                else
                    ((ViewModelStart)currentView.DataContext).HideHomeMenu();

                ((StartView)currentView).MenuUC.Children.Clear();
                // This local shadows the static workspaceView; the static field is reached below
                // with the class-name prefix.
                UserControl workspaceView = view;
                // Administration screens wrapping an AdministrationBase as content take their menu
                // bar from that inner control.
                if (view is IAdministrationView && view.Content is AdministrationBase)
                {
                    workspaceView = (AdministrationBase)view.Content;
                }


                // The ResourceDictionary indexer returns null for a missing key, so screens
                // without a MenuBar resource leave the menu area empty. The panel takes the
                // screen's DataContext so its bindings resolve against that view model.
                if (workspaceView.Resources["MenuBar"] != null)
                {
                    StackPanel newStackPanel = workspaceView.Resources["MenuBar"] as StackPanel;
                    newStackPanel.DataContext = workspaceView.DataContext;
                    ((StartView)currentView).MenuUC.Children.Add(newStackPanel);
                }

                // Re-navigating to the hosted screen keeps it in place and skips the subscription
                // changes and focus call.
                if (NavigationController.workspaceView != view)
                {
                    // Reverse lookup by value; the key is null when the outgoing screen was never
                    // cached.
                    LastViewName = Cache.FirstOrDefault(x => x.Value == NavigationController.workspaceView).Key;

                    // The outgoing screen unsubscribes before removal, and the incoming one
                    // subscribes only after it is added.
                    if (NavigationController.workspaceView is IUnSubscribe)
                        ((IUnSubscribe)NavigationController.workspaceView).UnSubscribe();

                    ((StartView)currentView).ContentHolder.Children.Remove(NavigationController.workspaceView);

                    if (viewModel != null)
                        view.DataContext = viewModel;
                    ((StartView)currentView).ContentHolder.Children.Add(view);

                    if (view is IUnSubscribe)
                        ((IUnSubscribe)view).Subscribe();

                    NavigationController.workspaceView = view;                    

                    // Focus returns to the shell after a 200 ms delay.
                    UIHelper.SetTimeout(200, () => currentView.Focus());
                }

            }
        }


        #region Report Export Window 
        /// <summary>
        /// ShowDialog blocks until the window closes, so this returns only after
        /// CloseReportExportWindow or the user closes the dialog.
        /// </summary>
        public static void ShowReportExportWindow()
        {
            _reportExportView = new ReportExport();
            _reportExportView.ShowDialog();
        }

        public static void CloseReportExportWindow()
        {
            _reportExportView.Close();
            _reportExportView = null;
        }
        #endregion

        #region Report Import Window 
        public static void ShowReportImportWindow()
        {
            _reportImportView = new ReportImport();
            _reportImportView.ShowDialog();
        }

        public static void CloseReportImportWindow()
        {
            _reportImportView.Close();
            _reportImportView = null;
        }
        #endregion

        #region Legal Search Window 
        /// <summary>
        /// A free-floating search is stored on the parms and shown without blocking, so the
        /// returned parms may not yet hold results. A modal search blocks until closed and uses the
        /// shared static field.
        /// </summary>
        public static LegalSearchParms ShowLegalSearch(LegalSearchParms inParms = null)
        {
            LegalSearchParms isp = null;
            if (inParms == null)
                isp = new LegalSearchParms();
            else
                isp = inParms;

            if (isp.AllowFreeFloatingWindow)
            {
                isp.LegalSearchView = new LegalSearchView();
                ((ViewModelLegalSearch)isp.LegalSearchView.DataContext).Parms = isp;
                isp.LegalSearchView.Show();
            }
            else
            {
                _legalSearchView = new LegalSearchView();
                ((ViewModelLegalSearch)_legalSearchView.DataContext).Parms = isp;
                _legalSearchView.ShowDialog();
            }

            return isp;
        }

        /// <summary>
        /// Must receive the same parms with the same AllowFreeFloatingWindow value as the Show
        /// call, or it closes the wrong window or dereferences null.
        /// </summary>
        public static void CloseLegalSearch(LegalSearchParms inParms)
        {
            if (inParms.AllowFreeFloatingWindow)
            {
                inParms.LegalSearchView.Close();
                inParms.LegalSearchView = null;
            }
            else
            {
                _legalSearchView.Close();
                _legalSearchView = null;
            }
        }
        #endregion

        #region Abstract Search Window 
        /// <summary>
        /// Same pattern as the legal search: floating windows live on the parms, while the modal
        /// one uses the static field and blocks.
        /// </summary>
        public static AbstractSearchParms ShowAbstractSearch(AbstractSearchParms inParms = null)
        {
            AbstractSearchParms isp = null;
            if (inParms == null)
                isp = new AbstractSearchParms();
            else
                isp = inParms;

            if (isp.AllowFreeFloatingWindow)
            {
                isp.AbstractSearchView = new AbstractSearchView();
                ((ViewModelAbstractSearch)isp.AbstractSearchView.DataContext).Parms = isp;
                isp.AbstractSearchView.Show();
            }
            else
            {
                _abstractSearchView = new AbstractSearchView();
                ((ViewModelAbstractSearch)_abstractSearchView.DataContext).Parms = isp;
                _abstractSearchView.ShowDialog();
            }

            return isp;
        }

        /// <summary>
        /// The parms must match the Show call, as for CloseLegalSearch.
        /// </summary>
        public static void CloseAbstractSearch(AbstractSearchParms inParms)
        {
            if (inParms.AllowFreeFloatingWindow)
            {
                inParms.AbstractSearchView.Close();
                inParms.AbstractSearchView = null;
            }
            else
            {
                _abstractSearchView.Close();
                _abstractSearchView = null;
            }
        }
        #endregion


        #region AlphaSearch Window 
        /// <summary>
        /// Modal; returns once CloseAlphaSearchWindow or the user closes the window.
        /// </summary>
        public static void ShowAlphaSearchWindow()
        {
            _alphaSearchView = new AlphaSearchView();
            _alphaSearchView.ShowDialog();
        }

        public static void CloseAlphaSearchWindow()
        {
            _alphaSearchView.Close();
            _alphaSearchView = null;
        }
        #endregion

        #region Add MultiTitle
        /// <summary>
        /// The parms are shared with the dialog's view model, so the caller reads results from the
        /// returned object after the modal window closes.
        /// </summary>
        public static AddMultiTitleParms ShowAddMultiTitle(AddMultiTitleParms inParms = null)
        {
            AddMultiTitleParms inst = null;
            if (inParms == null)
                inst = new AddMultiTitleParms();
            else
                inst = inParms;

            _addMultiTitleView = new AddMultiTitleView();
            ((ViewModelAddMultiTitle)_addMultiTitleView.DataContext).Parms = inst;
            _addMultiTitleView.ShowDialog();


            return inst;
        }

        public static void CloseAddMultiTitle()
        {
            _addMultiTitleView.Close();
            _addMultiTitleView = null;
        }
        #endregion

        #region AddDocLink Window 
        /// <summary>
        /// Null parms are replaced with a new instance even though the argument has no default.
        /// </summary>
        public static AddDocLinkParms ShowAddDocLinkWindow(AddDocLinkParms inParms)
        {
            AddDocLinkParms inst = null;
            if (inParms == null)
                inst = new AddDocLinkParms();
            else
                inst = inParms;

            _addDocLinkView = new AddDocLinkView();
            ((ViewModelAddDocLink)_addDocLinkView.DataContext).Parms = inst;
            _addDocLinkView.ShowDialog();

            return inst;
        }

        public static void CloseAddDocLinkWindow()
        {
            _addDocLinkView.Close();
            _addDocLinkView = null;
        }
        #endregion

        #region CheckFields Window 
        /// <summary>
        /// After the modal dialog closes, each of the refund, check request and receipt payment
        /// objects present on the parms is told its field size info changed; null members are
        /// skipped.
        /// </summary>
        public static CheckFieldsParms ShowCheckFieldsWindow(CheckFieldsParms inparms = null)
        {
            var inst = inparms;
            if (inst == null)
                inst = new CheckFieldsParms();

            _checkFieldsView = new CheckFieldsView();
            ((CheckFieldsViewModel)_checkFieldsView.DataContext).Parms = inst;
            _checkFieldsView.ShowDialog();

            inst?.Refund?.OnFieldSizeInfoChange();
            inst?.CheckRequest?.OnFieldSizeInfoChange();
            inst?.ReceiptPayment?.OnFieldSizeInfoChange();

            return inst;
        }

        public static void CloseCheckFieldsWindow()
        {
            _checkFieldsView.Close();
            _checkFieldsView = null;
        }
        #endregion

        #region AccountingLinks Window 
        /// <summary>
        /// Modal; the returned parms are the instance the view model edited.
        /// </summary>
        public static AccountLinkParms ShowAccountingLinksWindow(AccountLinkParms inparms = null)
        {
            var inst = inparms;
            if (inst == null)
                inst = new AccountLinkParms();

            _accountingLinksView = new AccountingLinksView();
            ((AccountingLinksViewModel)_accountingLinksView.DataContext).Parms = inst;
            _accountingLinksView.ShowDialog();

            return inst;
        }

        public static void CloseAccountingLinksWindow()
        {
            _accountingLinksView.Close();
            _accountingLinksView = null;
        }
        #endregion

        #region REET Counties Window 
        /// <summary>
        /// Besides the parms, the dialog's view model receives the caller's index-fields view
        /// model, so it can work on that screen's fields while open.
        /// </summary>
        public static ReetCountiesParms ShowReetWindow(ReetCountiesParms inParms, Landmark.Wpf.Client.ViewModels.Index.ViewModelIndexFields viewModelIndexFields)
        {
            ReetCountiesParms indexstyle_parms = null;
            if (inParms == null)
                indexstyle_parms = new ReetCountiesParms();
            else
                indexstyle_parms = inParms;

            _reetCountiesView = new ReetCountiesView();
            ((ViewModelReetCounties)_reetCountiesView.DataContext).Parms = indexstyle_parms;
            ((ViewModelReetCounties)_reetCountiesView.DataContext).ViewModelIndexFields = viewModelIndexFields;
            _reetCountiesView.ShowDialog();

            return indexstyle_parms;
        }

        public static void CloseReetWindow()
        {
            _reetCountiesView.Close();
            _reetCountiesView = null;
        }
        #endregion

        #region AuditWindow
        /// <summary>
        /// The audit window is owned by the main window and shown modally; it is not stored, so no
        /// Close method exists for it here.
        /// </summary>
        public static void ShowAuditWindow(Dictionary<string, List<long>> tables, string header)
        {
            var auditWindow = new Views.Audit.AuditWindowView(tables, header)
            {
                Owner = MainWindow.GetInstance(),
            };
            auditWindow.ShowDialog();
        }
        #endregion
    }
}
