/*
 * Code-behind for the start screen, which acts as the main window's title bar. It drags the
 * window, toggles it between maximized and normal on double-clicks or the maximize image, and
 * minimizes it. Close asks a Yes/No question and publishes save events through the Prism event
 * aggregator before closing. At construction it adjusts labels and the icon column depending on
 * whether LandmarkUserGuide.pdf sits beside the executing assembly. Once loaded it asks Main for
 * its days-not-closed-out check and document field setup. Help images open hotkeys.txt or the
 * guide through the shell.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Events;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.Views;
using Landmark.Domain.MainModule.Entities;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using Landmark.Wpf.Client.Services;


namespace Landmark.Wpf.Client.Views
{
    /// <summary>
    /// Interaction logic for StartView.xaml
    /// </summary>
    public partial class StartView : UserControl
    {

        /// <summary>
        /// Each constructor call overwrites this field, so Getinstance returns the newest
        /// StartView, or null before one is built.
        /// </summary>
        private static StartView _this;
        public StartView()
        {
            _this = this;
            InitializeComponent();
            this.Loaded += StartView_Loaded;

            // Reading UserGuideVisible here runs the file check once and caches it. Without the
            // guide, the guide and new-hotkey labels are removed and the icon column is narrowed
            // to 94; with the guide, the old-hotkey label is removed instead.
            if(!UserGuideVisible)
            {
                lblguide.Visibility = Visibility.Collapsed;
                lblnewhotkey.Visibility = Visibility.Collapsed;
                colwinicons.Width = new GridLength(94);

            }
            else
            {
                lbloldhokey.Visibility = Visibility.Collapsed;
            }
        }

        private void StartView_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, and WPF can raise Loaded again when the control is
            // reattached, so these calls are not limited to one per construction.
            Client.Main.Instance().DaysNotClosedOutCheck();
            Client.Main.Instance().InitDocumentFields();

        }
        public static StartView Getinstance()
        {
            return _this;
        }

        public KeyValuePair<string, UserControl> Workspaces
        {
            get { return workspaces; }
        }

        private readonly KeyValuePair<string, UserControl> workspaces;



        private void TabView_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            MainWindow.GetInstance().MoveWindow();
        }

        private void TabView_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            // Maximized always pairs with NoResize and Normal with CanResize. The same toggle is
            // repeated in Image_Maximize and StackPanel_MouseDown, so a change here should be made
            // in all three.
            if (MainWindow.GetInstance().WindowState == System.Windows.WindowState.Maximized)
            {
                MainWindow.GetInstance().WindowState = System.Windows.WindowState.Normal;
                MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.CanResize;
            }
            else
            {
                MainWindow.GetInstance().WindowState = System.Windows.WindowState.Maximized;
                MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.NoResize;
            }
        }

        private void Image_Minimize(object sender, MouseButtonEventArgs e)
        {
            MainWindow.GetInstance().WindowState = System.Windows.WindowState.Minimized;
        }

        private void Image_Maximize(object sender, MouseButtonEventArgs e)
        {
            if (MainWindow.GetInstance().WindowState == System.Windows.WindowState.Maximized)
            {
                MainWindow.GetInstance().WindowState = System.Windows.WindowState.Normal;
                MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.CanResize;
            }
            else
            {
                MainWindow.GetInstance().WindowState = System.Windows.WindowState.Maximized;
                MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.NoResize;
            }
        }

        private void Image_Close(object sender, MouseButtonEventArgs e)
        {
            // Only an explicit No cancels; any other result from the message box goes on to
            // publish the save events and close.
            if (new MessageBoxService().Show("Are you sure you want to exit?", "Exiting " + Client.Main.AppName, GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No) return;

            // Both events are published before Close, so subscribers receive them while the main
            // window still exists.
            GetEvent<ClosingSave>().Publish(true);
            GetEvent<NavigateAwaySave>().Publish(true);

            MainWindow.GetInstance().Close();
        }

        /// <summary>
        /// Resolved from the ServiceContainer instance on every access instead of being cached.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return this.GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }



        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A ClickCount of 2 or more means triple clicks also toggle the window state; single
            // clicks do nothing here.
            if (e.ClickCount >= 2)
            {
                if (MainWindow.GetInstance().WindowState == System.Windows.WindowState.Maximized)
                {
                    MainWindow.GetInstance().WindowState = System.Windows.WindowState.Normal;
                    MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.CanResize;
                }
                else
                {
                    MainWindow.GetInstance().WindowState = System.Windows.WindowState.Maximized;
                    MainWindow.GetInstance().ResizeMode = System.Windows.ResizeMode.NoResize;
                }
            }
        }

        private void Image_Help(object sender, MouseButtonEventArgs e)
        {
            // The file is looked up in the executing assembly's directory, not the current working
            // directory. Process.Start on a file path opens it with its associated application.
            String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String text = path + "\\hotkeys.txt";
            Process.Start(text);
        }

        private void ShowUserGuide(object sender, MouseButtonEventArgs e)
        {
            String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            String text = path + "\\LandmarkUserGuide.pdf";
            Process.Start(text);

        }

        /// <summary>
        /// Null until first read. The file check then runs once, and later reads return the cached
        /// result even if the file is added or removed afterwards.
        /// </summary>
        private bool? _userGuideVisible;
        public bool UserGuideVisible
        {
            get
            {

                if (!_userGuideVisible.HasValue)
                {
                    String path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    String text = path + "\\LandmarkUserGuide.pdf";
                    _userGuideVisible = File.Exists(text);
                }
                return _userGuideVisible.GetValueOrDefault();

            }
      }
    }
}
