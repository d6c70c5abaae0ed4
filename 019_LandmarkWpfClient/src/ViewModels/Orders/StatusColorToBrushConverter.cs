/*
 * Maps an order status to a brush for WPF binding: a status whose NullSafeTrimToLower form starts
 * with "in progress" gets the shared red brush, while null and every other value get a new
 * transparent brush.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Landmark.ServiceAgents;

using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class StatusColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Color color = Colors.Transparent;

            if (value == null)
                return new SolidColorBrush(color);

            String res = value.ToString();

            if (res.NullSafeTrimToLower().StartsWith("in progress"))
            {
                    return Brushes.Red;
            }

            return new SolidColorBrush(color);

        }
        /// <summary>
        /// Binding is one-way only, so converting a brush back to a status throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
