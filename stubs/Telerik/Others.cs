// Stand-in for smaller parts of Telerik UI for WPF that the desk client uses (docking, data
// form, gauge and data pager in Telerik.Windows.Controls and their sub-namespaces), which are
// not served here: each control derives from the nearest WPF control, with the events and
// properties its callers name. The data form does not generate fields.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Docking;

namespace Telerik.Windows.Controls
{
    public class RadDocking : ContentControl
    {
        public event EventHandler<StateChangeEventArgs> Close;
    }

    public class RadSplitContainer : ItemsControl { }

    public class RadPaneGroup : TabControl { }

    public class RadPane : TabItem
    {
        // A hidden pane is collapsed.
        public bool IsHidden
        {
            get => Visibility != Visibility.Visible;
            set => Visibility = value ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    public class RadDataForm : Control
    {
        public DataTemplate EditTemplate { get; set; }
    }

    public class DataFormDataField : ContentControl { }

    public class DataFormComboBoxField : DataFormDataField { }

    public class RadRadialGauge : ItemsControl { }

    public class PageIndexChangingEventArgs : CancelEventArgs
    {
        public PageIndexChangingEventArgs(int oldPageIndex, int newPageIndex)
        {
            OldPageIndex = oldPageIndex;
            NewPageIndex = newPageIndex;
        }

        public int OldPageIndex { get; }
        public int NewPageIndex { get; }
    }

    // Previous and Next buttons: each raises PageIndexChanging(old, new) and, unless a handler
    // cancels it, moves PageIndex. With no source the page count is unknown, so Next is always open.
    public class RadDataPager : Control
    {
        public RadDataPager()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            foreach (var step in new[] { -1, 1 })
            {
                var button = new FrameworkElementFactory(typeof(Button));
                button.SetValue(ContentControl.ContentProperty, step < 0 ? "Previous" : "Next");
                button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => MoveToPage(PageIndex + step)));
                panel.AppendChild(button);
            }
            Template = new ControlTemplate(typeof(RadDataPager)) { VisualTree = panel };
        }

        public int PageIndex { get; private set; }

        public event EventHandler<PageIndexChangingEventArgs> PageIndexChanging;

        private void MoveToPage(int pageIndex)
        {
            if (pageIndex < 0) return;
            var args = new PageIndexChangingEventArgs(PageIndex, pageIndex);
            PageIndexChanging?.Invoke(this, args);
            if (!args.Cancel) PageIndex = pageIndex;
        }
    }
}

namespace Telerik.Windows.Controls.Docking
{
    public class StateChangeEventArgs : RoutedEventArgs { }
}

namespace Telerik.Windows.Controls.Data.DataForm
{
    public class AutoGeneratingFieldEventArgs : CancelEventArgs
    {
        public string PropertyName { get; set; }
    }
}

namespace Telerik.Windows.Controls.Gauge
{
    public class RadialScale : Control
    {
        public static readonly DependencyProperty MinProperty =
            DependencyProperty.Register(nameof(Min), typeof(double), typeof(RadialScale), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register(nameof(Max), typeof(double), typeof(RadialScale), new PropertyMetadata(100.0));

        public double Min
        {
            get => (double)GetValue(MinProperty);
            set => SetValue(MinProperty, value);
        }

        public double Max
        {
            get => (double)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }
    }
}
