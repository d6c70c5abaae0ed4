/*
 * Drives the queue-management screen by showing or hiding queues according to settings and the
 * user's rights. Each Visibility getter reads settings or permissions afresh on every get and
 * raises no change notification, so a view sees new values only when it re-reads them. The image
 * QC and return queues combine the QC full-service type, which is folded into ShowImageQC, with
 * the QC position and the centralized-workflow flag. Locations is cached after its first read, and
 * SelectedLocation resolves and saves the user's location through Main's preference calls.
 */
using System.ServiceModel;
using Landmark.Wpf.Client.ViewModel;
using System.Windows;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using Landmark.Domain.MainModule.Entities;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    public class QueueManagementViewModel : ViewModelBase
    {
        public QueueManagementViewModel()
            : base(false)
        {
        }

        public ICommand RefreshCommand
        {
            // Each read builds a new command object, here and in ProcessCommand.
            get { return new SimpleDelegateCommand(Refresh); }
        }

        public ICommand ProcessCommand
        {
            get { return new SimpleDelegateCommand(ProcessCommand_Execute); }
        }

        private void ProcessCommand_Execute()
        {
            NavigationController.NavigateToView(NavigationController.Workspace.Process, "Landmark.Wpf.Client.Views.ProcessView");
        }

        public void Refresh()
        {
            // Delegates to the view through its static _this field, so that view must already
            // exist.
            Views.Processes.QueueManagementView._this.Refresh();
        }

        private QCProcessPositionType QCPosition
        {
            get
            {
                return Main.Instance().GetSettingValue.QCPosition;
            }
        }

        private QCFullServiceType QCFullService
        {
            get
            {
                return Main.Instance().GetSettingValue.QCFullServiceType;
            }
        }
        public Visibility RedactionRequestVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowRedactionRequest() ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility FTPSubscriptionVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowFTPSubscription() ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        
        public Visibility ServiceRequestVisibility
        {
            get 
            {
                return Main.Instance().GetSettingValue.ShowServiceRequest() ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility BelmeTroVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowBelmeTroQueue ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility BackPostVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowBackPostQueues ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility Indexing123Visibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowIndexing123Queues ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility OldVerifyVisibility
        {
            get
            {
                return Main.Instance().GetSettingValue.ShowOldVerifyQueue ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ElectronicRequestVisibility
        {
            get
            {
                return Main.DoesHavePermission(RightConstants.Process_ElectronicRequest) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility PaperRequestVisibility
        {
            get
            {
                return Main.DoesHavePermission(RightConstants.Process_PaperRequest) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ReturnVisibility
        {
            get
            {
                // For example, a non-centralized setup with QCFullServiceType.DocPrep gives
                // ShowImageQC Return, so this is Visible. A type outside the listed cases gives
                // None, and then only centralized workflow shows the queue.
                return (IsCentralizedWorkflow || ShowImageQC == ShowReturnQC.Both || ShowImageQC == ShowReturnQC.Return) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The Cashier and DocPrep queues share one rule: they are shown only when centralized
        /// workflow is on.
        /// </summary>
        public Visibility CashierVisibility
        {
            get
            {
                return ShowCentralizedWorkflow;
            }
        }

        public Visibility DocPrepVisibility
        {
            get
            {
                return ShowCentralizedWorkflow;
            }
        }


        public Visibility ImageQCVisibilityScan
        {
            get
            {
                // Needs full-service Both or centralized workflow, and QC placed at Scan. For
                // example, ImageQC without centralized workflow gives Return, so this stays
                // Collapsed while ReturnVisibility is Visible.
                return (ShowImageQC == ShowReturnQC.Both || IsCentralizedWorkflow) && QCPosition == QCProcessPositionType.Scan ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ImageQCVisibilityDocPrep
        {
            get
            {
                return (ShowImageQC == ShowReturnQC.Both || IsCentralizedWorkflow) && QCPosition == QCProcessPositionType.DocPrep ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Folds the full-service type into three levels. DocPrep, Cashier and ImageQC count as
        /// Return only, Both counts as Both, and any other value counts as None.
        /// </summary>
        private ShowReturnQC ShowImageQC
        {
            get
            {
                switch (QCFullService)
                {
                    case QCFullServiceType.DocPrep:
                    case QCFullServiceType.Cashier:
                    case QCFullServiceType.ImageQC: return ShowReturnQC.Return;
                    case QCFullServiceType.Both: return ShowReturnQC.Both;
                    default: return ShowReturnQC.None;
                }
            }
        }

        /// <summary>
        /// Same rule as the Scan and DocPrep variants, for QC placed at Cashier.
        /// </summary>
        public Visibility ImageQCVisibilityCashier
        {
            get
            {
                return (ShowImageQC == ShowReturnQC.Both || IsCentralizedWorkflow) && QCPosition == QCProcessPositionType.Cashier ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility ShowCentralizedWorkflow
        {
            get
            {
                return Main.Instance().GetSettingValue.GetCentralizedWorkflow() ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool IsCentralizedWorkflow
        {
            get
            {
                return Main.Instance().GetSettingValue.GetCentralizedWorkflow();
            }
        }

        private ObservableCollection<string> _locations;
        public ObservableCollection<string> Locations
        {
            get
            {
                // Filled once from settings, so later setting changes don't reach this collection.
                if (_locations == null)
                {
                    _locations = new ObservableCollection<string>(Main.Instance().GetSettingValue.Locations());
                }
                return _locations;
            }
        }

        /// <summary>
        /// The empty string marks a location not yet resolved, and the getter resolves it on read.
        /// </summary>
        string _selectedLocation = "";
        public string SelectedLocation
        {
            get 
            {
                // Only an empty value triggers a lookup, so a null preference is kept and not
                // retried on later reads.
                if (_selectedLocation == "")
                {
                    _selectedLocation = Main.GetUserLocationPreference();
                }
                if (_selectedLocation == "")
                {
                    // With exactly one configured location, that location is chosen and saved as
                    // the preference. With none or several, the value stays empty.
                    if (Locations.Count == 1)
                    {
                        _selectedLocation = Locations[0];
                        Main.SaveUserPreference("Location", _selectedLocation);
                    }
                }
                return _selectedLocation;
            }
            // Every assignment is saved as the Location preference before the change is raised,
            // including empty or repeated values.
            set 
            {
                _selectedLocation = value;
                Main.SaveUserPreference("Location", _selectedLocation);
                RaisePropertyChanged(() => SelectedLocation);
            }
        }

    }
}
