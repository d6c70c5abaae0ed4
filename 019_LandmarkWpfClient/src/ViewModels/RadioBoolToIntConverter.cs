/*
 * Maps an int property to the checked state of a group of radio buttons, where each button's
 * converter parameter names the int it stands for.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Landmark.Wpf.Client.ViewModels
{
    public class RadioBoolToIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                                         CultureInfo culture)
        {
            // The value is cast straight to int and the parameter is parsed, so a null or non-int
            // value, or a non-numeric parameter, throws; for example, value 2 with parameter "2"
            // gives true, and with "3" gives false.
            int valueAsInt = (int)value;
            int parameterAsInt = int.Parse(parameter.ToString());
            if (valueAsInt == parameterAsInt)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Hands back the checked button's parameter parsed as an int; an unchecked button writes nothing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
                                             CultureInfo culture)
        {
            if (!(value is bool) || !(bool)value)
                return Binding.DoNothing;
            return int.Parse(parameter.ToString());
        }
    }
}
