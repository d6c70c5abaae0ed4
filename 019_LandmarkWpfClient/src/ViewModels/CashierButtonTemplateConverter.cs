/*
 * Picks the toolbar button template from the SummerTheme resource dictionary by a bool: true gives
 * ToolbarButtonRedTemplate and false gives ToolbarButtonTemplate.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Landmark.Wpf.Client.ViewModels
{
    public class CashierButtonTemplateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a bool, so a null or another type throws on the cast. The
            // dictionary is loaded on every conversion, and null is returned when it is not a
            // ResourceDictionary.
            bool isCashierTime = (bool)value;
            Uri uri = new Uri("/Landmark;component/Style/SummerTheme.xaml", UriKind.Relative);
            ResourceDictionary resourceDictionary = System.Windows.Application.LoadComponent(uri) as ResourceDictionary;
            return resourceDictionary != null
                     ? isCashierTime ? resourceDictionary["ToolbarButtonRedTemplate"] : resourceDictionary["ToolbarButtonTemplate"]
                     : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
