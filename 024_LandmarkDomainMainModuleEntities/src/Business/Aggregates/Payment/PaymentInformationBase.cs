/*
 * Abstract base for payment details: a payer's name, phone and postal address plus the
 * ErrorMessage and Response strings. Members marked DataMember travel under the DataContract,
 * while TermID and ExternalCreditCardAction carry no DataMember and are excluded from XML
 * serialization. Each address and name setter raises PropertyChanged with its own property name,
 * and derived classes raise further notifications through PropertyChange.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Runtime.Serialization;

using System.Xml.Serialization;


namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment
{
    [DataContract]
    public abstract class PaymentInformationBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The backing fields have no DataMember, so the contract serializes the public properties
        /// rather than these fields.
        /// </summary>
        private string _lastName;
        private string _firstName;
        private string _zipcode;
        private string _phoneNumber;
        private string _address;
        private string _city;
        private string _state;





        #region Public Properties
        [DataMember]
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                // Phone, state, zip and both names are passed through NullSafeTrim before storing;
                // Address and City are stored exactly as given.
                _phoneNumber = value.NullSafeTrim();
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("PhoneNumber")); }
            }
        }
        [DataMember]
        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Address")); }
            }
        }
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                _city = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("City")); }
            }
        }
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                _state = value.NullSafeTrim();
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("State")); }
            }
        }
        [DataMember]
        public string ZipCode
        {
            get { return _zipcode; }
            set
            {
                _zipcode = value.NullSafeTrim();
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("ZipCode")); }
            }
        }
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value.NullSafeTrim();
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("LastName")); }
            }
        }
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value.NullSafeTrim();
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("FirstName")); }
            }
        }
        /// <summary>
        /// Plain auto-properties, so changes to ErrorMessage and Response raise no PropertyChanged.
        /// </summary>
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public string Response { get; set; }
        #endregion

        /// <summary>
        /// Without DataMember and with XmlIgnore, TermID is left out of both the data contract and
        /// XML output.
        /// </summary>
        [DoNotSerialize]
        [XmlIgnore]
        public string TermID { get; set; }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public Action<string> ExternalCreditCardAction { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// An event can only be invoked inside its declaring class, so derived types call this to
        /// notify; the caller picks both the sender and the property name, and nothing is raised
        /// when no handler is attached.
        /// </summary>
        public void PropertyChange(object item, PropertyChangedEventArgs args)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(item, args);
            }
        }
        #endregion
    }
}
