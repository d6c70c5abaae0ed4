/*
 * Holds card or bank-account payment details for data-contract serialization. Each string is
 * normalized on assignment, and most setters call PropertyChange. The card type cannot be set from
 * outside: it is derived from the first digit of the card number, cached, and cleared whenever the
 * number changes. Clone copies through the public setters, so the copy is normalized again and
 * raises its own notifications. CCNumberToName maps a leading digit to a card name independently
 * of CreditCardType.
 */
using System.Runtime.Serialization;
using System;

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment
{
    [DataContract]
    public class CreditCardInformation : PaymentInformationBase
    {
        /// <summary>
        /// Channel values a caller can assign; the Channel setter accepts any string, not only
        /// these.
        /// </summary>
        public const string cChannelWeb = "Web";
        public const string cChannelClient = "Counter";
        public const string cChannelClientEMF = "CounterEMF";
        private string _cardNumber;
        private string _expYear;
        private string _expMonth;
        private string _cvv;
        /// <summary>
        /// Cached card type; it stays null until CardType is read while the number's first digit is
        /// a defined CreditCardType value.
        /// </summary>
        private CreditCardType? _cardType;
        private string _accountTypeCheckingOrSavings;
        private string _bankName;
        private string _accountHolder;
        private string _aBARoutingNumber;
        private string _accountNumber;
        private string _freeFormComments;
        private string _channel;

        public CreditPaymentType PaymentType { get; set; }

        public CreditCardInformation Clone()
        {
            CreditCardInformation clone = new CreditCardInformation();
            clone.CardNumber = this.CardNumber;
            // The CardType setter discards its value, so the clone's type comes from the
            // CardNumber copied above.
            clone.CardType = this.CardType;
            clone.CVV = this.CVV;
            clone.ErrorMessage = this.ErrorMessage;
            clone.ExpirationMonth = this.ExpirationMonth;
            clone.FirstName = this.FirstName;
            clone.ExpirationYear = this.ExpirationYear;
            clone.LastName = this.LastName;
            clone.PhoneNumber = this.PhoneNumber;
            clone.Response = this.Response;
            clone.ZipCode = this.ZipCode;
            clone.State = this.State;
            clone.Address = this.Address;
            clone.City = this.City;
            clone.AccountTypeCheckingOrSavings = this.AccountTypeCheckingOrSavings;
            clone.BankName = this.BankName;
            clone.AccountHolder = this.AccountHolder;
            clone.ABARoutingNumber = this.ABARoutingNumber;
            clone.AccountNumber = this.AccountNumber;
            clone.FreeFormComments = this.FreeFormComments;
            clone.PaymentType = this.PaymentType;
            clone.Channel = this.Channel;
            return clone;
        }

        [DataMember]
        [DoNotSerialize]
        public string CardNumber
        {
            get
            {
                return this._cardNumber;
            }
            set
            {
                // Spaces and dashes are removed after trimming, so " 4111-1111 1111 " is stored as
                // "411111111111".
                this._cardNumber = value.NullSafeTrim().Replace(" ", string.Empty).Replace("-", string.Empty);
                // Clearing the cache makes the next CardType read re-derive the type; without it
                // the previous number's type would persist.
                this._cardType = null;
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("CardNumber"));
            }
        }

        [DataMember]
        public string ExpirationMonth
        {
            get
            {
                return this._expMonth;
            }
            set
            {
                // Only trimmed here; no format or range is enforced on the month or the year.
                this._expMonth = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("ExpirationMonth"));
            }
        }

        [DataMember]
        public string ExpirationYear
        {
            get
            {
                return this._expYear;
            }
            set
            {
                this._expYear = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("ExpirationYear"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string CVV
        {
            get
            {
                return this._cvv;
            }
            set
            {
                this._cvv = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("CVV"));
            }
        }

        [DataMember]
        public string CardType
        {
            get
            {
                // Derivation runs only when a number exists and nothing is cached; an undefined
                // first digit leaves the cache null, so the derivation is retried on every read.
                if (!string.IsNullOrWhiteSpace(this.CardNumber) && !this._cardType.HasValue)
                {
                    // A first character that is not a digit leaves firstNum at 0, which gives no
                    // type.
                    int firstNum;
                    int.TryParse(this.CardNumber.Substring(0, 1), out firstNum);

                    // Enum.IsDefined checks the int against CreditCardType's values; for example
                    // "5500..." gives firstNum 5, which is cached only if 5 is a member.
                    this._cardType = Enum.IsDefined(typeof(CreditCardType), firstNum) ? (CreditCardType?)firstNum : null;
                }

                // Returns the member's name, or an empty string when no type was derived.
                return this._cardType == null ? string.Empty : this._cardType.ToString().Trim();
            }
            // Assignments are discarded, including during deserialization, so a received CardType
            // never overrides the one derived from CardNumber.
            set
            {
            }
        }

        [DataMember]
        public string AccountTypeCheckingOrSavings
        {
            get
            {
                // Unlike the other fields, this value is trimmed on read rather than on write, and
                // its setter raises no change notification.
                return this._accountTypeCheckingOrSavings.NullSafeTrim();
            }
            set
            {
                this._accountTypeCheckingOrSavings = value;
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string BankName
        {
            get
            {
                return this._bankName;
            }
            set
            {
                this._bankName = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("BankName"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string AccountHolder
        {
            get
            {
                return this._accountHolder;
            }
            set
            {
                this._accountHolder = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("AccountHolder"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string ABARoutingNumber
        {
            get
            {
                return this._aBARoutingNumber;
            }
            set
            {
                this._aBARoutingNumber = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("ABARoutingNumber"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string AccountNumber
        {
            get
            {
                return this._accountNumber;
            }
            set
            {
                this._accountNumber = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("AccountNumber"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string FreeFormComments
        {
            get
            {
                return this._freeFormComments;
            }
            set
            {
                this._freeFormComments = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("FreeFormComments"));
            }
        }

        [DataMember]
        [DoNotSerialize]
        public string Channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value.NullSafeTrim();
                this.PropertyChange(this, new System.ComponentModel.PropertyChangedEventArgs("Channel"));
            }
        }

        /// <summary>
        /// Works on any string passed in, not on CardNumber: only the first character counts, so
        /// "5500 0000" gives "MASTERCARD", and an unlisted or non-digit first character gives an
        /// empty string.
        /// </summary>
        public string CCNumberToName(string cardNumber)
        {
            string returnValue = string.Empty;
            if (!string.IsNullOrWhiteSpace(cardNumber))
            {
                if (cardNumber.Length > 1)
                    cardNumber = cardNumber.Substring(0, 1);
                // Lower-casing leaves digits unchanged, so only a leading 3, 4, 5 or 6 yields a
                // name.
                cardNumber = cardNumber.ToLower();
                if (cardNumber == "4")
                    returnValue = "VISA";
                else if (cardNumber == "5")
                    returnValue = "MASTERCARD";
                else if (cardNumber == "6")
                    returnValue = "DISCOVER";
                else if (cardNumber == "3")
                    returnValue = "AMEX";
            }

            return returnValue;
        }
    }
}
