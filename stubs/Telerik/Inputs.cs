// Stand-in for Telerik UI for WPF's input controls (numeric, date/time, masked and
// auto-complete inputs in Telerik.Windows.Controls), which are not served here. Each derives
// from the nearest WPF control and carries the dependency properties and events the desk
// client binds or handles.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Telerik.Windows.Controls
{
    public enum SelectionOnFocus
    {
        Unchanged,
        SelectAll
    }

    // A text box over Value, in the "N" format of NumberFormatInfo (or the binding's culture); a typed
    // number is taken on leaving the box or on Enter. Any double is in range; focus goes to the box.
    public class RadNumericUpDown : RangeBase, IValueConverter
    {
        static RadNumericUpDown()
        {
            MinimumProperty.OverrideMetadata(typeof(RadNumericUpDown), new FrameworkPropertyMetadata(double.MinValue));
            MaximumProperty.OverrideMetadata(typeof(RadNumericUpDown), new FrameworkPropertyMetadata(double.MaxValue));
            IsTabStopProperty.OverrideMetadata(typeof(RadNumericUpDown), new FrameworkPropertyMetadata(false));
        }

        public RadNumericUpDown()
        {
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(TextBox.TextProperty, new Binding(nameof(Value)) { Source = this, Converter = this });
            Template = new ControlTemplate(typeof(RadNumericUpDown)) { VisualTree = box };
        }

        public NumberFormatInfo NumberFormatInfo { get; set; }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            if (e.OriginalSource == this) MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Enter) (e.OriginalSource as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ((double)value).ToString("N", NumberFormatInfo ?? culture.NumberFormat);

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            double.TryParse((string)value, NumberStyles.Number, NumberFormatInfo ?? culture.NumberFormat, out var number) ? number : DependencyProperty.UnsetValue;
    }

    // WPF's DatePicker (a date box with a drop-down calendar); SelectedValue is SelectedDate and
    // SelectionChanged follows SelectedDateChanged. RadDateTimePicker's own template is a text box over
    // SelectedDate in the short date and time ("g") pattern, taken on leaving the box or on Enter, with
    // DatePicker's drop-down button and calendar (PART_Button, PART_Popup); a day picked in the calendar
    // keeps the time of day; neither picker cuts a bound time to midnight by itself. RadDatePicker keeps
    // DatePicker's date-only template. Culture, SelectableDateStart and SelectionOnFocus are only kept: the
    // text follows the element's Language and DisplayDateStart bounds the calendar.
    public class RadDateTimePicker : DatePicker, IValueConverter
    {
        // DatePicker parses a new Text back into SelectedDate where it has no PART_TextBox (this picker's own
        // template, or a collapsed picker, which applies none), and its text is date-only: such a picker keeps
        // its Text, so a bound time is not cut to midnight.
        static RadDateTimePicker()
        {
            TextProperty.OverrideMetadata(typeof(RadDateTimePicker), new FrameworkPropertyMetadata
            {
                CoerceValueCallback = (d, value) => ((RadDateTimePicker)d).GetTemplateChild("PART_TextBox") == null ? d.GetValue(TextProperty) : value
            });
        }

        public RadDateTimePicker()
        {
            if (this is RadDatePicker) return;
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(TextBox.TextProperty, new Binding(nameof(SelectedDate)) { Source = this, Converter = this });
            var button = new FrameworkElementFactory(typeof(Button), "PART_Button");
            button.SetValue(ContentControl.ContentProperty, "...");
            button.SetValue(DockPanel.DockProperty, Dock.Right);
            var popup = new FrameworkElementFactory(typeof(Popup), "PART_Popup");
            popup.SetValue(Popup.StaysOpenProperty, false);
            var panel = new FrameworkElementFactory(typeof(DockPanel));
            panel.AppendChild(button);
            panel.AppendChild(popup);
            panel.AppendChild(box);
            Template = new ControlTemplate(typeof(RadDateTimePicker)) { VisualTree = panel };
        }

        public DateTime? SelectedValue
        {
            get => SelectedDate;
            set => SelectedDate = value;
        }

        public DateTime? SelectableDateStart { get; set; }
        public CultureInfo Culture { get; set; }
        public SelectionOnFocus SelectionOnFocus { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;

        // A day picked in the calendar (open, or closing on Enter with the day still focused) comes as midnight:
        // it takes the time of day of the date it replaces, and the calendar stays on the month it shows until
        // the button is released, as DatePicker keeps it.
        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            SelectionChanged?.Invoke(this, e);
            if (!(this is RadDatePicker) && (IsDropDownOpen || (GetTemplateChild("PART_Popup") as Popup)?.Child?.IsKeyboardFocusWithin == true)
                && SelectedDate?.TimeOfDay == TimeSpan.Zero
                && e.RemovedItems.Count > 0 && e.RemovedItems[0] is DateTime old && old.TimeOfDay != TimeSpan.Zero)
            {
                var shown = DisplayDate;
                SetCurrentValue(SelectedDateProperty, SelectedDate + old.TimeOfDay);
                SetCurrentValue(DisplayDateProperty, shown);
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Enter) (e.OriginalSource as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ((DateTime?)value)?.ToString("g", culture);

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrWhiteSpace((string)value) ? null : DateTime.TryParse((string)value, culture, DateTimeStyles.None, out var date) ? date : DependencyProperty.UnsetValue;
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
