/*
 * Binding converter that negates a bool, for one-way bindings.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Landmark.Wpf.Client.ViewModels
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a non-null bool or the cast throws; converting back throws too.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
