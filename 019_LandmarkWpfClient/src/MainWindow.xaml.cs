// The first commit has no MainWindow code-behind: the shell window written from its callers
// (MainWindow.GetInstance(), IsClosing read by the search views that hide instead of closing; ViewModel, a
// ViewModelMainWindow, which signs in on construction; the start view that NavigationController.NavigateToViewFromMain
// shows on startup, with its HomeView as the first workspace; HookKeys/UnHookKeys from App's Activated/Deactivated, carrying the keys the KeyPressedEvent handlers
// ask for (plain F1, Ctrl+F5) through ViewModelMainWindow.PublishKeyEvent; MoveWindow from the start view's title strip).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Landmark.Wpf.Client.ViewModels;
using Landmark.Wpf.Client.Views;
using Keys = System.Windows.Forms.Keys;

namespace Landmark.Wpf.Client
{
    public partial class MainWindow : Window
    {
        private static MainWindow instance;

        public MainWindow()
        {
            InitializeComponent();
            instance = this;
        }

        public static MainWindow GetInstance()
        {
            return instance;
        }

        public bool IsClosing { get; private set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            IsClosing = true;
            base.OnClosing(e);
            if (e.Cancel)
                IsClosing = false;
        }

        private static readonly Tuple<ModifierKeys, Keys>[] hotKeys = { Tuple.Create(ModifierKeys.None, Keys.F1), Tuple.Create(ModifierKeys.Control, Keys.F5) };
        private HwndSource hotKeySource;

        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            DataContext = new ViewModelMainWindow();
            Loaded += (s, a) =>
            {
                // the start view's HomeView is the first workspace, so opening another one swaps it out of ContentHolder
                var start = new StartView { DataContext = new ViewModelStart() };
                NavigationController.NavigateToViewFromMain(start, start.HomeView, true);
            };
        }

        public ViewModelMainWindow ViewModel
        {
            get { return DataContext as ViewModelMainWindow; }
        }

        public void MoveWindow()
        {
            DragMove();
        }

        public void HookKeys()
        {
            if (hotKeySource != null) return;
            hotKeySource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            if (hotKeySource == null) return;
            hotKeySource.AddHook(HotKeyHook);
            // WPF's ModifierKeys carry the values of the MOD_ flags, and Forms Keys those of the virtual keys
            for (int i = 0; i < hotKeys.Length; i++)
                RegisterHotKey(hotKeySource.Handle, i, (uint)hotKeys[i].Item1, (uint)hotKeys[i].Item2);
        }

        public void UnHookKeys()
        {
            if (hotKeySource == null) return;
            for (int i = 0; i < hotKeys.Length; i++)
                UnregisterHotKey(hotKeySource.Handle, i);
            hotKeySource.RemoveHook(HotKeyHook);
            hotKeySource = null;
        }

        private IntPtr HotKeyHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_HOTKEY = 0x0312;
            int id = wParam.ToInt32();
            if (msg == WM_HOTKEY && id >= 0 && id < hotKeys.Length && ViewModel != null)
            {
                ViewModel.PublishKeyEvent(hotKeys[id].Item1, hotKeys[id].Item2);
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
