/*
 * Holds one party name with optional participant, validation, company and address details.
 * CreateNewFromXML sets only FullName, taken from a node's _UnparsedName attribute, and leaves the
 * strings null and the dates at DateTime.MinValue.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroName : IBelmeTroName
    {
        private string _name;
        /// <summary>
        /// The value is kept in a field called _name, so any code that reads the field sees the
        /// same text as FullName.
        /// </summary>
        public string FullName
        {
            get { return _name; }
            set { _name = value; }
        }
        public string ParticipantId { get; set; }
        public string ParticipationStatus { get; set; }
        public string ParticipantType { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string VendorDocumentId { get; set; }

        public DateTime LastValidatedDate { get; set; }

        public string Description { get; set; }

        public int Sequence { get; set; }

        public bool Validated { get; set; }

        public string CompanyName { get; set; }

        public string Identifier { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Phone { get; set; }

    }
}
