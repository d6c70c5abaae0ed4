/*
 * Binding converter giving true for any non-null value and false for null.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Landmark.Wpf.Client.ViewModels
{
    public class NullToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so use it only on one-way bindings.
            throw new NotImplementedException();
        }
    }
}
