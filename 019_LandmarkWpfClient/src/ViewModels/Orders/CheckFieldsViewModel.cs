/*
 * Edits the payee name and address lines of a check, working on whichever one of three entities
 * has been supplied. CheckFieldsParms reads from and writes to the matching property on that
 * entity, and raises PropertyChanged for the field that changed. CheckFieldsViewModel holds those
 * parms, reads a settings flag that says whether field lengths are enforced, and has a command
 * that closes the window. Edits go straight into the entity, so closing the window needs no
 * copy-back step. ValueToBrushConverter turns a number and a limit into OrangeRed when the number
 * is over the limit and White when it is not.
 */
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Domain.MainModule.Entities;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using System;
using System.ComponentModel;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Thin wrapper: the edited data lives in Parms, and this class adds only the settings flags
    /// and the close command.
    /// </summary>
    public class CheckFieldsViewModel : ViewModelBase
    {
        private CheckFieldsParms _parms;
        /// <summary>
        /// Raising Parms on assignment makes every binding that goes through Parms read its fields
        /// again from the new object.
        /// </summary>
        public CheckFieldsParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                RaisePropertyChanged(() => Parms);
            }
        }
        #region SucceedCommand 
        /// <summary>
        /// A new command wrapping Succeed is built on every read of this property.
        /// </summary>
        public ICommand SucceedCommand
        {
            get
            {
                return new ViewModel.SimpleDelegateCommand(Succeed);
            }
        }
        /// <summary>
        /// Closing is the only thing to do here, because the CheckFieldsParms setters have already
        /// written each edit into the wrapped entity.
        /// </summary>
        private void Succeed()
        {
            NavigationController.CloseCheckFieldsWindow();
        }
        /// <summary>
        /// Read from the application settings on every access, and no change notification is
        /// raised, so a binding gets whatever value the setting holds when it reads.
        /// </summary>
        public bool EnforcePeopleSoftFieldLengths
        {
            get
            {
                return Main.Instance().GetSettingValue.EnforcePeopleSoftFieldLengths;
            }
        }
        /// <summary>
        /// Negation of EnforcePeopleSoftFieldLengths, so a binding can use the opposite flag
        /// without a converter.
        /// </summary>
        public bool DoNotEnforceFieldLengths
        {
            get
            {
                return !EnforcePeopleSoftFieldLengths;
            }
        }
        #endregion

        public CheckFieldsViewModel()
            : base(false)
        {
        }
    }

    /// <summary>
    /// Chooses the source entity in a fixed order: CheckRequest, then ReceiptPayment, then Refund.
    /// If both CheckRequest and ReceiptPayment are set, CheckRequest wins. At least one entity must
    /// be non-null; otherwise every field falls through to Refund while it is null.
    /// </summary>
    public class CheckFieldsParms : INotifyPropertyChanged
    {
        /// <summary>
        /// These three setters raise no notification, so assign the entity before the view binds to
        /// this object.
        /// </summary>
        public CheckRequest CheckRequest {get; set;}
        public Refund Refund { get; set; }
        public ReceiptPayment ReceiptPayment { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Worked out from null checks on every read; there is no separate stored flag to keep in
        /// sync.
        /// </summary>
        public bool CheckRequestVisible { get { return CheckRequest != null; } }
        public bool RefundVisible { get { return Refund != null; } }
        public bool ReceiptPaymentVisible { get { return ReceiptPayment != null; } }
     
        /// <summary>
        /// Entity field mapping: CheckRequest.ReceiptName, ReceiptPayment.Payor, Refund.CheckName.
        /// For example, with only Refund set, Name returns Refund.CheckName.
        /// </summary>
        public string Name
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.ReceiptName;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.Payor;
                else
                    return Refund.CheckName;
            }
            // Writes to the same entity the getter reads from, so a value set here comes back at
            // once through the getter.
            set
            {
                if (CheckRequestVisible){
                    CheckRequest.ReceiptName = value;}
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.Payor = value;
                }
                else
                {
                    Refund.CheckName = value;}
                
                // The event name is a string literal, so renaming the property also needs this
                // text changed. The null check skips raising when nothing is subscribed.
                if (PropertyChanged !=null)
                 PropertyChanged(this, new PropertyChangedEventArgs("Name"));
            }
        }
        /// <summary>
        /// Same selection order as Name. This maps to CheckNameLine2 on CheckRequest and Refund,
        /// and to PayorLine2 on ReceiptPayment.
        /// </summary>
        public string Name2
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.CheckNameLine2;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorLine2;
                else
                    return Refund.CheckNameLine2;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.CheckNameLine2 = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorLine2 = value;
                }
                else
                {
                    Refund.CheckNameLine2 = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Name2"));
            }
        }
        /// <summary>
        /// Third name line: CheckNameLine3 or PayorLine3, chosen in the same order.
        /// </summary>
        public string Name3
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.CheckNameLine3;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorLine3;
                else
                    return Refund.CheckNameLine3;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.CheckNameLine3 = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorLine3 = value;
                }
                else
                {
                    Refund.CheckNameLine3 = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Name3"));
            }
        }
        /// <summary>
        /// Fourth name line: CheckNameLine4 or PayorLine4, chosen in the same order.
        /// </summary>
        public string Name4
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.CheckNameLine4;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorLine4;
                else
                    return Refund.CheckNameLine4;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.CheckNameLine4 = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorLine4 = value;
                }
                else
                {
                    Refund.CheckNameLine4 = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Name4"));
            }
        }

        /// <summary>
        /// Care-of line: CheckNameCareOf on CheckRequest and Refund, PayorCareOf on ReceiptPayment.
        /// </summary>
        public string CareOf
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.CheckNameCareOf;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorCareOf;
                else
                    return Refund.CheckNameCareOf;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.CheckNameCareOf = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorCareOf = value;
                }
                else
                {
                    Refund.CheckNameCareOf = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("CareOf"));
            }
        }
        /// <summary>
        /// Address fields keep the same names on CheckRequest and Refund. ReceiptPayment uses a
        /// Payor prefix, here PayorAddress1.
        /// </summary>
        public string Address1
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.Address1;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorAddress1;
                else
                    return Refund.Address1;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.Address1 = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorAddress1 = value;
                }
                else
                {
                    Refund.Address1 = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Address1"));
            }
        }
        public string Address2
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.Address2;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorAddress2;
                else
                    return Refund.Address2;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.Address2 = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorAddress2 = value;
                }
                else
                {
                    Refund.Address2 = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Address2"));
            }
        }
        /// <summary>
        /// City, State and Zip follow the same pattern: plain names on CheckRequest and Refund, a
        /// Payor prefix on ReceiptPayment.
        /// </summary>
        public string City
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.City;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorCity;
                else
                    return Refund.City;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.City = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorCity = value;
                }
                else
                {
                    Refund.City = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("City"));
            }
        }
        public string State
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.State;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorState;
                else
                    return Refund.State;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.State = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorState = value;
                }
                else
                {
                    Refund.State = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("State"));
            }
        }
        /// <summary>
        /// Last mapped field. A new field would need the same three-way branch in both its getter
        /// and its setter.
        /// </summary>
        public string Zip
        {
            get
            {
                if (CheckRequestVisible)
                    return CheckRequest.Zip;
                else if (ReceiptPaymentVisible)
                    return ReceiptPayment.PayorZip;
                else
                    return Refund.Zip;
            }
            set
            {
                if (CheckRequestVisible)
                {
                    CheckRequest.Zip = value;
                }
                else if (ReceiptPaymentVisible)
                {
                    ReceiptPayment.PayorZip = value;
                }
                else
                {
                    Refund.Zip = value;
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Zip"));
            }
        }

    }

    /// <summary>
    /// Highlights a numeric value that goes over a limit given as the ConverterParameter. Both are
    /// turned into int by parsing their string form.
    /// </summary>
    public class ValueToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int compareValue = 0;
            // If value is null, an empty string is parsed instead. That parse fails, and failed
            // parses leave compareValue at 0, so a null value never highlights.
            int.TryParse(value?.ToString() ?? "", out compareValue);

            int len = 0;
            // The parameter must be non-null, because ToString is called on it directly. If the
            // parameter text does not parse as an int, len stays 0 and any positive value shows
            // orange.
            int.TryParse(parameter.ToString(), out len);

            // The test is strictly greater than. With parameter "30", a value of 30 gives White
            // and a value of 31 gives OrangeRed.
            if (compareValue > len)
                return Brushes.OrangeRed;

            return Brushes.White;
        }

        /// <summary>
        /// Throws on every call, so the converter only works in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
