/*
 * Full-screen kiosk window that refuses to close unless closing has been authorised.
 * Window_Closing cancels every close while _okToClose is false; IModalWindow.Close sets the flag
 * directly, while the "close" keyword typed into the agent name or phone box, or a
 * "racetorecord.close" FocusControl event, goes through CheckToClose, which asks for a supervisor
 * override first. The constructor subscribes FocusControl to the Prism event aggregator so view
 * models can move focus by control name, and typing "testprint" in the same boxes asks the view
 * model for a test print.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.Models;
using Landmark.Wpf.Client.ViewModels;
using Microsoft.Practices.Prism.Events;
using Landmark.Wpf.Client.Services.Container;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Controls;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for RaceToRecordKioskView.xaml
    /// </summary>
    public partial class RaceToRecordKioskView : Window, IModalWindow
    {
        /// <summary>
        /// Gate checked by Window_Closing; once true it stays true, so any later close succeeds.
        /// </summary>
        bool _okToClose = false;

        public RaceToRecordKioskView()
        {
            InitializeComponent();
            SubscribeToEvents();
            SetDefaultFocus();
            txtDropOff.Text =  Landmark.Wpf.Client.Main.Instance().GetSettingValue.GetPreference("RaceToRecordDropOffText");
        }

        public void SetDefaultFocus()
        {
            // Focus is deferred through UIHelper.SetTimeout rather than set at once; the same
            // pattern is used for every focus request in FocusControl.
            UIHelper.SetTimeout(200, () => cbDropOff.Focus());
        }

        #region IModalWindow

        bool? IModalWindow.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        event EventHandler _closed;
        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        void IModalWindow.Show()
        {
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void IModalWindow.Close()
        {
            // Closing through the interface counts as authorised and skips the supervisor
            // override.
            _okToClose = true;
            Close();
        }

        #endregion IModalWindow

        /// <summary>
        /// If the override is refused, the window stays open and the flag stays false; once it is
        /// granted, Close proceeds past Window_Closing.
        /// </summary>
        private void CheckToClose()
        {
            if (!_okToClose)
            {
                if (!ViewModelOverride.GetOverride("Close Kiosk Window", RightConstants.SupervisorOverride.ToString()))
                {
                    return;
                }
                _okToClose = true;
            }
            Close();
        }
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }

        private void win_loaded(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
        }

        private void gotfocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// On Return, both keywords are compared case-insensitively against the agent name and
        /// phone boxes; "Close" in either box starts the close check, and "TESTPRINT" triggers
        /// TestPrint when the DataContext is the kiosk view model.
        /// </summary>
        private void keyup(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if ((txtAgentName.Text ?? "").ToLower() == "close" ||
                    (txtAgentPhone.Text ?? "").ToLower() == "close")
                {
                    CheckToClose();
                }

                if ((txtAgentName.Text ?? "").ToLower() == "testprint" ||
                    (txtAgentPhone.Text ?? "").ToLower() == "testprint")
                {
                    if (this.DataContext != null && (this.DataContext is ViewModelRaceToRecordKiosk))
                    {
                        (this.DataContext as ViewModelRaceToRecordKiosk).TestPrint();
                    }
                }
            }
        }

        #region IHandle

        public void SubscribeToEvents()
        {
            GetEvent<FocusControl>().Subscribe(FocusControl);
        }

        public void UnSubscribe()
        {
            GetEvent<FocusControl>().Unsubscribe(FocusControl);
        }

        /// <summary>
        /// Resolved from ServiceContainer on each access, not cached.
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        public static T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        public static T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// Names are matched after lower-casing, so the sender's casing does not matter; a null or
        /// unknown name does nothing. "racetorecord.btnsubmit" commits any pending grid edit
        /// instead of moving focus.
        /// </summary>
        public void FocusControl(string control)
        {
            switch ((control ?? "").ToLower())
            {
                case "racetorecord.doccount":
                    SetDefaultFocus();
                    break;
                case "racetorecord.btnsubmit":
                    gridDocs.CommitEdit();
                    break;
                case "racetorecord.griddocs":
                    UIHelper.SetTimeout(200, () => gridDocs.Focus());
                        break;
                case "racetorecord.txtagentname":
                    UIHelper.SetTimeout(200, () => txtAgentName.Focus());
                        break;
                case "racetorecord.txtagentphone":
                    UIHelper.SetTimeout(200, () => txtAgentPhone.Focus());
                        break;
                case "racetorecord.txtagentemail":
                    UIHelper.SetTimeout(200, () => txtAgentEmail.Focus());
                        break;
                case "racetorecord.close":
                    CheckToClose();
                        break;
                case "racetorecord.optrecording":
                    UIHelper.SetTimeout(200, () => optRecording.Focus());
                    break;
                case "racetorecord.cbdropoff":
                    UIHelper.SetTimeout(200, () => cbDropOff.Focus());
                    break;

            }
        }
        #endregion

        /// <summary>
        /// Also cancels title-bar and keyboard closes, so the window closes only after _okToClose
        /// has been set by IModalWindow.Close or by a granted override in CheckToClose.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!_okToClose)
                e.Cancel = true;
        }
    }
}
