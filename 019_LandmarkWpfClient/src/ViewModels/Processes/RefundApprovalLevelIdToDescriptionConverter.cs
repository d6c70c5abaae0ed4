/*
 * Turns a refund approval level id into that level's description for WPF bindings. The list of
 * levels comes from the order service on first use and is reused for later conversions. Conversion
 * back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public class RefundApprovalLevelIdToDescriptionConverter : IValueConverter
    {
        private List<RefundApprovalLevel> _refundApprovalLevels;

        private List<RefundApprovalLevel> RefundApprovalLevels
        {
            get
            {
                // The list is fetched on first read and cached for this converter instance, so
                // later conversions make no further service call.
                if (_refundApprovalLevels == null)
                    _refundApprovalLevels = Main.Instance().OrderService.GetRefundApprovalLevels();
                return _refundApprovalLevels;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string refundApprovalDescription = null;
            if (value != null)
            {
                long id = System.Convert.ToInt64(value);
                // Ids of zero or below skip the lookup and yield null. An id with no matching
                // level also yields null through the null-conditional.
                if (id > 0)
                {
                    refundApprovalDescription = RefundApprovalLevels.FirstOrDefault(x => x.Id == id)?.Description;
                }
            }
            return refundApprovalDescription;
        }

        public object[] ConvertBack(object value, Type targetType, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
