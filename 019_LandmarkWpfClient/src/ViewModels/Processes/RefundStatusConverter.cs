/*
 * Builds a refund's status text for WPF bindings. It passes the refund and the approval level
 * list, fetched from the order service once and then cached, to the refund's own status method.
 * Conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public class RefundStatusConverter : IValueConverter
    {
        private List<RefundApprovalLevel> _refundApprovalLevels;

        private List<RefundApprovalLevel> RefundApprovalLevels
        {
            get
            {
                if (_refundApprovalLevels == null)
                    _refundApprovalLevels = Main.Instance().OrderService.GetRefundApprovalLevels();
                return _refundApprovalLevels;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string refundStatus = null;
            if (value != null)
            {
                // The bound value must be a Refund. A null value returns null without loading the
                // approval levels.
                refundStatus = ((Refund)value).StatusStringWithApprovals(RefundApprovalLevels);
            }
            return refundStatus;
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
