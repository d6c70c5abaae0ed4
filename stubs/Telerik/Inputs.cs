// Stand-in for Telerik UI for WPF's input controls (numeric, date/time, masked and
// auto-complete inputs in Telerik.Windows.Controls), which are not served here. Each derives
// from the nearest WPF control and carries the dependency properties and events the desk
// client binds or handles.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Telerik.Windows.Controls
{
    public enum SelectionOnFocus
    {
        Unchanged,
        SelectAll
    }

    public class RadNumericUpDown : RangeBase
    {
        public System.Globalization.NumberFormatInfo NumberFormatInfo { get; set; }
    }

    public class RadDateTimePicker : Control
    {
        public static readonly DependencyProperty SelectedDateProperty =
            DependencyProperty.Register(nameof(SelectedDate), typeof(DateTime?), typeof(RadDateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedDateChanged));

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public DateTime? SelectedValue
        {
            get => SelectedDate;
            set => SelectedDate = value;
        }

        public DateTime? DisplayDateStart { get; set; }
        public DateTime? SelectableDateStart { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
        public SelectionOnFocus SelectionOnFocus { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        private static void OnSelectedDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (RadDateTimePicker)d;
            var removed = e.OldValue == null ? new object[0] : new[] { e.OldValue };
            var added = e.NewValue == null ? new object[0] : new[] { e.NewValue };
            picker.SelectionChanged?.Invoke(picker, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, removed, added));
        }
    }

    public class RadDatePicker : RadDateTimePicker { }

    public class RadMaskedTextInput : TextBox
    {
        public string Value
        {
            get => Text;
            set => Text = value;
        }
    }

    public class RadMaskedCurrencyInput : TextBox { }

    // An editable ComboBox whose typed text is SearchText.
    public class RadAutoCompleteBox : ComboBox
    {
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(RadAutoCompleteBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public RadAutoCompleteBox()
        {
            IsEditable = true;
            SetBinding(TextProperty, new Binding(nameof(SearchText)) { Source = this, Mode = BindingMode.TwoWay });
        }

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }
    }
}
