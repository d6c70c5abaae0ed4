/*
 * Subtracts the converter parameter from a bound double, one way only; ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels
{
    public class GaugesWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: a value of 300.0 with the parameter "40" gives 260. The value must be a
            // boxed double, or the cast throws.
            return (double)value - System.Convert.ToDouble(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
