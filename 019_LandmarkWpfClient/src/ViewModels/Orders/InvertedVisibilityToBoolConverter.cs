/*
 * Binding converter that turns a Visibility into a bool meaning "not shown" and a bool back into a
 * Visibility.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class InvertedVisibilityToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
    CultureInfo culture)
        {
            Visibility? visibility = value as Visibility?;
            // Anything other than a Visible value gives true, including null and values that are
            // not a Visibility.
            return visibility != Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? boolvalue = value as bool?;
            // Only true collapses; false, null and non-bool values all give Visible.
            return (boolvalue == true) ? Visibility.Collapsed : Visibility.Visible;
        }
    }
}
