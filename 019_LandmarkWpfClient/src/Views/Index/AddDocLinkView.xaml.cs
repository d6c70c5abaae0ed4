/*
 * Places this window over the main window, then, 100 ms after loading, uses a lazily built
 * one-shot Windows Forms timer to re-apply the view model's selected link and send synthetic
 * Shift+Tab and Tab keystrokes. Escape, F5 and F7 key-ups go to the view model.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using System.Threading;
using Telerik.Windows.Controls.GridView;
using System.Runtime.InteropServices;

namespace Landmark.Wpf.Client.Views.Index
{
  public partial class AddDocLinkView : Window
  {
    /// <summary>
    /// Each constructor call overwrites this, so GetInstance returns the most recently created
    /// window.
    /// </summary>
    private static AddDocLinkView _this;
    [DllImport("user32.dll")]
    private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    private const byte VK_LSHIFT = 0xA0;
    private byte VK_TAB = 0x09;        // TAB key
    private byte VK_SHIFT = 0x19;
    private UInt32 KEYEVENTF_KEYUP = 0x0002;
    private UInt32 KEYEVENTF_EXTENDEDKEY = 0x0001;
    private System.Windows.Forms.Timer _timer;
    private System.Action _timerAction;

    public AddDocLinkView()
    {
      _this = this;
      InitializeComponent();

      this.Top = MainWindow.GetInstance().Top;
      this.Left = MainWindow.GetInstance().Left;
      this.Height = MainWindow.GetInstance().Height;
      this.Width = MainWindow.GetInstance().Width;

      this.MainGrid.Focus();

    }

    public static AddDocLinkView GetInstance()
    {
      return _this;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      // The action must be assigned before Start, because each tick invokes it.
      _timerAction = LoadFirstImage;
      Timer.Start();
    }

    private void LoadFirstImage()
    {
      var viewModel = this.DataContext as Wpf.Client.ViewModels.Index.ViewModelAddDocLink;

      viewModel._loading = false;
      // Reassigning the same value runs the setter again, now that _loading is false.
      viewModel.SelectedDocLink = viewModel.SelectedDocLink;

      // 0xA0 equals VK_LSHIFT; holding it around one Tab and then pressing Tab alone moves focus
      // back one control and forward one.
      keybd_event(0xA0, 0x45, 0, (UIntPtr)0);

      keybd_event(VK_TAB, 0x45, 0, (UIntPtr)0);
      keybd_event(VK_TAB, 0x45, KEYEVENTF_KEYUP, (UIntPtr)0);

      keybd_event(0xA0, 0x45, KEYEVENTF_KEYUP, (UIntPtr)0);

      keybd_event(VK_TAB, 0x45, 0, (UIntPtr)0);
      keybd_event(VK_TAB, 0x45, KEYEVENTF_KEYUP, (UIntPtr)0);

      MainGrid.Focus();
    }

    /// <summary>
    /// Created on first access, so the Tick handler is attached only once.
    /// </summary>
    public System.Windows.Forms.Timer Timer
    {
      get
      {
        if (this._timer == null)
        {
          this._timer = new System.Windows.Forms.Timer();
          this._timer.Interval = 100;
          this._timer.Tick += TimerEvent;
        }
        return this._timer;
      }
    }

    private void TimerEvent(object sender, EventArgs e)
    {
      // Stopping before the action makes each Start yield one run.
      Timer.Stop();
      _timerAction();
    }

    private void Window_KeyUp(object sender, KeyEventArgs e)
    {
      // DataContext must be a ViewModelAddDocLink, or these calls have no target.
      var viewModel = this.DataContext as Wpf.Client.ViewModels.Index.ViewModelAddDocLink;

      switch (e.Key)
      {
        case Key.Escape:
          e.Handled = true;
          viewModel.Cancel();
          break;
        case Key.F5:
          e.Handled = true;
          viewModel.SelectDocLink();
          break;
        case Key.F7:
          e.Handled = true;
          viewModel.AddCommentDocLink();
          break;
      }
    }
  }
}
