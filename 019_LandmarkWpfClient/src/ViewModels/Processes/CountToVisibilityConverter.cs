/*
 * Converts a bound count into a WPF visibility, showing the element only when the count is
 * positive.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public class CountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed int. For example, 3 gives Visible, while 0 or -1 gives
            // Collapsed.
            return (int)value > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
