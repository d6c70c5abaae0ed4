/*
 * A reusable gauge control that exposes its layout settings, a header text and four long values as
 * dependency properties, so a parent view can bind them in XAML. The constructor makes the control
 * itself the data context of its root element, which lets the bindings inside the control's XAML
 * read these properties by name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.Gauge;

namespace Landmark.Wpf.Client.Views.Main
{
    public partial class DashboardGauge : UserControl
    {
        #region DependencyProperties
        /// <summary>
        /// Defaults are 100 for Size, 20 for ItemMargin and 20.0 for ItemFontSize; each default's
        /// type must match the registered type, or registration throws.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(int), typeof(DashboardGauge), new PropertyMetadata(100));
        public static readonly DependencyProperty ItemMarginProperty =
            DependencyProperty.Register("ItemMargin", typeof(int), typeof(DashboardGauge), new PropertyMetadata(20));
        public static readonly DependencyProperty ItemFontSizeProperty =
            DependencyProperty.Register("ItemFontSize", typeof(double), typeof(DashboardGauge), new PropertyMetadata(20.0d));

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(DashboardGauge), new PropertyMetadata(null));
        /// <summary>
        /// The long properties need 0L rather than 0 as their default, because a boxed int default
        /// would not match the registered long type.
        /// </summary>
        public static readonly DependencyProperty QueueProperty =
            DependencyProperty.Register("Queue", typeof(long), typeof(DashboardGauge), new PropertyMetadata(0L));
        public static readonly DependencyProperty RedProperty =
            DependencyProperty.Register("Red", typeof(long), typeof(DashboardGauge), new PropertyMetadata(0L));
        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(long), typeof(DashboardGauge), new PropertyMetadata(0L));
        /// <summary>
        /// Step is the only property registered with a change callback.
        /// </summary>
        public static readonly DependencyProperty StepProperty =
            DependencyProperty.Register("Step", typeof(long), typeof(DashboardGauge), new PropertyMetadata(0L, Changed));

        private static void Changed(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue. Bindings and XAML set the
        /// dependency property directly without calling the setter, so logic added to a setter
        /// would not run for bound values.
        /// </summary>
        public int Size
        {
            set { SetValue(SizeProperty, value); }
            get { return (int)GetValue(SizeProperty); }
        }
        public int ItemMargin
        {
            set { SetValue(ItemMarginProperty, value); }
            get { return (int)GetValue(ItemMarginProperty); }
        }
        public double ItemFontSize
        {
            set { SetValue(ItemFontSizeProperty, value); }
            get { return (double)GetValue(ItemFontSizeProperty); }
        }
        public string Header
        {
            set { SetValue(HeaderProperty, value); }
            get { return (string)GetValue(HeaderProperty); }
        }
        public long Queue
        {
            set { SetValue(QueueProperty, value); }
            get { return (long)GetValue(QueueProperty); }
        }
        public long Red
        {
            set { SetValue(RedProperty, value); }
            get { return (long)GetValue(RedProperty); }
        }
        public long Max
        {
            set { SetValue(MaxProperty, value); }
            get { return (long)GetValue(MaxProperty); }
        }
        public long Step
        {
            set { SetValue(StepProperty, value); }
            get { return (long)GetValue(StepProperty); }
        }
        public DashboardGauge()
        {
            InitializeComponent();
            // Setting the data context on LayoutRoot rather than on the control keeps the
            // control's own DataContext inherited from its parent. Bindings that a page places on
            // Header, Queue and the other properties therefore still resolve against the page's
            // view model.
            LayoutRoot.DataContext = this;
        }
    }
}
