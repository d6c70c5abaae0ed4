/*
 * Two one-way WPF value converters that turn a bool into `Visibility`. One shows the element on
 * true, the other on false, and both collapse rather than hide, so a hidden element takes no
 * layout space.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool: null or any other type throws on the cast.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings using these converters must be
            // one-way.
            throw new NotImplementedException();
        }
    }

    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The inverse mapping: true collapses the element, false makes it visible.
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
