/*
 * Multi-binding converter that shows the first bound value when it is a string, and the fixed "No
 * Closeouts to Reconcile" text otherwise.
 */
using System;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Data;
using System.Globalization;

namespace Landmark.Wpf.Client.ViewModels
{
    public class CloseoutToCloseoutStatusConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[0] is read; null, an unset value or any non-string falls back to the
            // fixed text.
            var result = values[0] as string;
            return (result != null) ? result : "No Closeouts to Reconcile";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
