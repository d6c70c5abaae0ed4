/*
 * Multi-binding converter that shows the export element only when the first two bound values are
 * both true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Landmark.Wpf.Client.ViewModels
{
    public class ExportVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, non-bool or false in either slot gives Hidden, which keeps the layout space;
            // fewer than two values throws.
            return (values[0] as bool?) == true && (values[1] as bool?) == true ? Visibility.Visible : Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
