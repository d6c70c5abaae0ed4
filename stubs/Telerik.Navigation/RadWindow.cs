// Stand-in for Telerik UI for WPF's RadWindow and its predefined dialogs (Telerik.Windows.Controls,
// Navigation assembly), which are not served here. RadWindow is a WPF Window with a Header;
// Alert and Prompt show a small modal window with the given content (Prompt adds a text box
// filled with DefaultPromptResultValue) and, once it closes, call DialogParameters.Closed with
// the DialogResult and the typed PromptResult.
using System;
using System.Windows;
using System.Windows.Controls;


namespace Telerik.Windows.Controls
{
    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }
        public string PromptResult { get; set; }
    }

    public class DialogParameters
    {
        public object Header { get; set; }
        public object Content { get; set; }
        public ContentControl Owner { get; set; }
        public Theme Theme { get; set; }
        public string DefaultPromptResultValue { get; set; }
        public WindowStartupLocation DialogStartupLocation { get; set; } = WindowStartupLocation.CenterOwner;
        public EventHandler<WindowClosedEventArgs> Closed { get; set; }
    }

    public class RadWindow : Window
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(RadWindow),
                new PropertyMetadata(null, (d, e) => ((Window)d).Title = e.NewValue?.ToString()));

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        // Telerik's RadWindow.Owner is a ContentControl; a control that is not a window hands on to the window holding it
        public new ContentControl Owner
        {
            get => base.Owner;
            set => base.Owner = value as Window ?? (value == null ? null : GetWindow(value));
        }

        public static void Alert(DialogParameters dialogParameters) => ShowPredefined(dialogParameters, false);

        public static void Prompt(DialogParameters dialogParameters) => ShowPredefined(dialogParameters, true);

        public static void Prompt(object content, EventHandler<WindowClosedEventArgs> closed) =>
            Prompt(new DialogParameters { Content = content, Closed = closed });

        private static void ShowPredefined(DialogParameters p, bool prompt)
        {
            var window = new RadWindow
            {
                Header = p.Header,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = p.DialogStartupLocation,
            };
            var owner = p.Owner as Window ?? (p.Owner == null ? null : GetWindow(p.Owner));
            if (owner != null && owner != window) window.Owner = owner;
            if (p.Theme != null) StyleManager.SetTheme(window, p.Theme);

            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new ContentPresenter { Content = p.Content, Margin = new Thickness(0, 0, 0, 8) });
            var input = new TextBox { Text = p.DefaultPromptResultValue ?? string.Empty, MinWidth = 240 };
            if (prompt) panel.Children.Add(input);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
            var ok = new RadButton { Content = "OK", IsDefault = true, MinWidth = 70 };
            ok.Click += (s, e) => window.DialogResult = true;
            buttons.Children.Add(ok);
            if (prompt) buttons.Children.Add(new RadButton { Content = "Cancel", IsCancel = true, MinWidth = 70, Margin = new Thickness(6, 0, 0, 0) });
            panel.Children.Add(buttons);
            window.Content = panel;
            if (prompt) window.Loaded += (s, e) => input.Focus();

            bool? result = window.ShowDialog();
            p.Closed?.Invoke(window, new WindowClosedEventArgs { DialogResult = result, PromptResult = prompt && result == true ? input.Text : null });
        }
    }
}

namespace Telerik.Windows.Controls.Navigation
{
    public static class RadWindowInteropHelper
    {
        public static readonly DependencyProperty AllowTransparencyProperty =
            DependencyProperty.RegisterAttached("AllowTransparency", typeof(bool), typeof(RadWindowInteropHelper), new PropertyMetadata(true));

        public static bool GetAllowTransparency(DependencyObject obj) => (bool)obj.GetValue(AllowTransparencyProperty);

        public static void SetAllowTransparency(DependencyObject obj, bool value) => obj.SetValue(AllowTransparencyProperty, value);
    }
}
