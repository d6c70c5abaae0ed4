/*
 * Collects card or bank-account payment details in a dialog and gives them back as a
 * CreditCardInformation. The constructor hides address fields based on settings, fills the pick
 * lists, limits the expiration picker to month/year from today on, and binds a
 * ViewModelCreditCardInfo built from existing data or from defaults. Typing into the window runs a
 * KeyDown handler that tries to parse the card-number box as a swiped card string into number,
 * names and expiration. The matching KeyUp then puts the bare number back into the box. After the
 * caller sees DialogResult true, it calls GetCreditInfo to read the fields.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;
using Landmark.Wpf.Client.ViewModels.Orders;
using Telerik.Windows.Controls;
using Validation = System.Windows.Controls.Validation;

namespace Landmark.Wpf.Client.Views.Orders
{
    using Main = Landmark.Wpf.Client.Main;
    public partial class CreditCardInfoWindow
    {
        /// <summary>
        /// Its Elapsed handler would be DisplayCardValuesEvent, which stops this timer itself.
        /// </summary>
        readonly Timer cardTimer = new Timer();

        public CreditCardInfoWindow( CreditCardInformation creditInfo,string firstName,string lastName, string phoneNumber)
            
        {
         
            InitializeComponent();

            // When address fields are turned off, the "govpaynet" provider keeps State visible and
            // hides only Address and City. Any other provider also hides State.
            if (Main.Instance().GetSettingValue.ShowAddressFieldsForCreditCards == false)
            {
                switch (Main.Instance().GetSettingValue.GetCreditCardProvider().NullSafeTrimToLower())
                {
                    case "govpaynet":
                        {
                            AddressText.Visibility = Address.Visibility = Visibility.Collapsed;
                            CityText.Visibility = City.Visibility = Visibility.Collapsed;
                            break;
                        }
                    default:
                        AddressText.Visibility = Address.Visibility = Visibility.Collapsed;
                        CityText.Visibility = City.Visibility = Visibility.Collapsed;
                        StateText.Visibility = State.Visibility = Visibility.Collapsed;
                        break;
                }
            }
            // The state list comes from the shared ViewModelOrder.States, and the two enum arrays
            // are the only choices for account and payment type.
            State.ItemsSource = ViewModelOrder.States;
            AccountType.ItemsSource = new[] { eCheckingOrSavings.Checking, eCheckingOrSavings.Savings };
            PaymentType.ItemsSource = new[] { CreditPaymentType.Credit, CreditPaymentType.Debit};
            // AccountType holds enum values, so the default is selected as the enum value Checking.
            AccountType.SelectedItem = eCheckingOrSavings.Checking;

            // The en-US culture with a "MM/yyyy" short pattern makes the picker show and take
            // month/year only.
            ExpDate.Culture = new CultureInfo("en-US")
            {
                DateTimeFormat = new DateTimeFormatInfo { ShortDatePattern = "MM/yyyy" }
            };
            // Dates before the service's current time cannot be picked, and the view opens at that
            // month.
            ExpDate.SelectableDateStart = Main.Instance().GlobalService.GetCurrentDateTime();
            ExpDate.DisplayDateStart = ExpDate.SelectableDateStart;

            // Existing card data is copied field by field into the view model. Otherwise the
            // expiration defaults to the current month and year, and the caller's name and phone
            // prefill the form.
            if (creditInfo != null)
            {
                DataContext = new ViewModelCreditCardInfo(creditInfo.CardNumber,creditInfo.ExpirationMonth,creditInfo.ExpirationYear,creditInfo.CVV,
                    creditInfo.LastName, creditInfo.FirstName, creditInfo.ZipCode,creditInfo.PhoneNumber, creditInfo.State, creditInfo.AccountTypeCheckingOrSavings,
                    creditInfo.ABARoutingNumber, creditInfo.AccountNumber, creditInfo.AccountHolder, creditInfo.PaymentType, creditInfo.Address, creditInfo.City);
            }
            else
            {
                DataContext = new ViewModelCreditCardInfo((ExpDate.DisplayDateStart.Value.Month).ToString(),(ExpDate.DisplayDateStart.Value.Year).ToString(),firstName,lastName,phoneNumber);
            }

            // Making the application's main window the owner keeps the dialog tied to it.
            Owner = System.Windows.Application.Current.MainWindow;
        }

        /// <summary>
        /// Reads the controls directly rather than the view model, so a date and a payment type
        /// must be selected. An unselected state falls back to "FL", Convert.ToString gives an
        /// empty string for a null phone value, and Channel is always "Counter".
        /// </summary>
        public CreditCardInformation GetCreditInfo()
        {
            var info = new CreditCardInformation
            {
                CardNumber = CreditCardNumber.Text,
                ExpirationYear = ExpDate.SelectedDate.Value.Year.ToString(CultureInfo.InvariantCulture),
                ExpirationMonth = ExpDate.SelectedDate.Value.Month.ToString(CultureInfo.InvariantCulture),
                CVV = CVV.Text,
                LastName = LastName.Text,
                FirstName = FirstName.Text,
                ZipCode = ZipCode.Text,
                PhoneNumber = Convert.ToString(PhoneNumber.Value),
                State = State.SelectedItem == null ? "FL" : State.SelectedItem.ToString(),
                Address = Address.Text.NullSafeTrim(),
                City = City.Text.NullSafeTrim(),
                AccountHolder = AccountHolderName.Text,
                AccountTypeCheckingOrSavings = AccountType.SelectedItem.ToString(),
                ABARoutingNumber = RoutingNumber.Text,
                AccountNumber = AccountNumber.Text,
                PaymentType = (CreditPaymentType) PaymentType.SelectedItem,
                Channel = "Counter"
            };

            return info;
        }

        /// <summary>
        /// Address, City and the bank fields are not checked here. A State error is ignored while
        /// State is hidden by the settings in the constructor.
        /// </summary>
        void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (!Validation.GetHasError(CreditCardNumber) &&
                !Validation.GetHasError(CVV) &&
                !Validation.GetHasError(FirstName) &&
                !Validation.GetHasError(LastName) &&
                !Validation.GetHasError(ZipCode) &&
                !Validation.GetHasError(ExpDate) &&
                !Validation.GetHasError(PhoneNumber) &&
                (!Validation.GetHasError(State) || State.Visibility == Visibility.Collapsed))
            {
                DialogResult = true;
                Close();
            }
            else
            {
                new MessageBoxService().Show("Some fields are invalid.", "Invalid Fields", GenericMessageBoxButton.Ok, null);
            }
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every key press. IsCard is reset first, so KeyUp only replaces the box text when
        /// this press produced a full swipe string.
        /// </summary>
        private void RadWindow_KeyDown_1(object sender, KeyEventArgs e)
        {
            var cc = CreditCardNumber.Text;
            int lastIndex = cc.LastIndexOf("^");
            IsCard = false;
            // A string counts as a swipe only if it is longer than 60 characters, starts with
            // "%B", ends with "?" and contains ";".
            if (cc.Length > 60 && cc.StartsWith("%B") && cc.Substring(cc.Length-1,1)=="?" && cc.Contains(";"))
            {
                IsCard = true;
                int firstIndex = cc.IndexOf("^");
                int forwardSlashIndex = cc.IndexOf("/");

                // The name lies between the first and last "^". The check is true when the first
                // "/" falls at least two characters before the last "^", or when there is no "/"
                // (index -1).
                if (lastIndex - forwardSlashIndex > 1)
                {
                    string name = cc.Substring(firstIndex + 1, (lastIndex - firstIndex - 1));
                    int forwardSlashInNameIndex = name.IndexOf("/");
                    if (forwardSlashInNameIndex < 0)
                    {
                        new MessageBoxService().Show("Cannot parse this type of credit card, please enter information manually", "Cannot Parse Card", null);
                        return;
                    }
                    // A name of "DOE/JOHN" gives last name "DOE" and first name "JOHN".
                    string lastString = name.Substring(0, forwardSlashInNameIndex);
                    string firstString = name.Substring(forwardSlashInNameIndex + 1, name.Length - forwardSlashInNameIndex - 1);
                    // Takes the 16 characters after "%B" and removes any "^", so a shorter number
                    // loses its trailing separator.
                    CNumber = cc.Substring(2, 16).Replace("^", "");
                    LastName.Text = lastString;
                    FirstName.Text = firstString;
                }
                else
                {
                    // Here the name runs from the first "^" to the first "/" and is split at its
                    // last space. "JOHN Q DOE" gives first name "JOHN Q", and the last name keeps
                    // the space, as " DOE".
                    string name = cc.Substring(firstIndex + 1, (forwardSlashIndex - firstIndex - 1));

                    int locationOfLastString = name.LastIndexOf(" ");
                    if (locationOfLastString < 0)
                    {
                        new MessageBoxService().Show("Cannot parse this type of credit card, please enter information manually", "Cannot Parse Card", null);
                        return;
                    }
                    string lastString = name.Substring(locationOfLastString, (name.Length - locationOfLastString));
                    string firstString = name.Substring(0, locationOfLastString);
                    CNumber = cc.Substring(2, 16).Replace("^", "");
                    LastName.Text = lastString;
                    FirstName.Text = firstString;
                }

                // span expiration
                string expiration = cc.Substring(lastIndex+1,4);
                // The four characters after the last "^" are year then month. For "2512" this
                // builds "12/1/2025".
                expiration = expiration.Substring(2, 2) + "/1/20" + expiration.Substring(0, 2);
                DateTime date;
                // The parse uses the current culture. If it fails, date stays DateTime.MinValue
                // and that value is still assigned.
                DateTime.TryParse(expiration, out date);
                ExpDate.SelectedValue = date;
                IsCard = true;
            }
        }

        /// <summary>
        /// Clears the swipe flag and the card-number box, then stops cardTimer so it fires once.
        /// </summary>
        private void DisplayCardValuesEvent(Object source, ElapsedEventArgs e)
        {
            var value = CNumber;
            IsCard = false;
            ClearTextBoxes();
            cardTimer.Stop();
        }

        private void ClearTextBoxes()
        {
            CreditCardNumber.Text = "";
        }

        private void RadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            CreditCardNumber.Focus();
        }

        /// <summary>
        /// Paired with the KeyDown handler: after a swipe has been parsed, the raw swipe text is
        /// replaced by the extracted number.
        /// </summary>
        private void RadWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCard)
            {
               
                    CreditCardNumber.Text = CNumber;
                
            }
        }

        /// <summary>
        /// Set by the KeyDown handler when the box holds a parsed swipe. It is read by KeyUp and
        /// cleared by the timer handler.
        /// </summary>
        private bool IsCard { get; set; }

        /// <summary>
        /// Holds the card number taken from the last parsed swipe.
        /// </summary>
        private string CNumber { get; set; }
    }
}
