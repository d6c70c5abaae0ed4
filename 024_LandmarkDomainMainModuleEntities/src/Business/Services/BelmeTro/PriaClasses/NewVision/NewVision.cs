/*
 * Defines the classes that XmlSerializer maps PRIA XML onto. A document element holds grantor and
 * grantee lists, parties, execution, a recording endorsement with volume page and fees, and an
 * embedded file. Separate classes cover payment, transaction identifiers, and status with error.
 * Every class is a plain property bag over a private backing field, with no validation, conversion
 * or shared state, so scalar values reach callers exactly as the text read from the XML. All
 * thirteen classes are anonymous types in the same PRIA namespace, so their child elements are
 * expected in that namespace, while attributes are read unqualified.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision
{
    using System.Xml.Serialization;

    /// <summary>
    /// Top-level document shape: child elements map to the typed properties, and _Code, _Type and
    /// _SequenceIdentifier come from attributes on the element itself.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class PRIA_DOCUMENT
    {
        private GRANTOR[] gRANTORField;

        private GRANTEE[] gRANTEEField;

        private PARTIES pARTIESField;

        /// <summary>
        /// Typed as object, so XmlSerializer does not bind it to a class and hands back the raw
        /// content as XML nodes.
        /// </summary>
        private object eXECUTIONField;

        private RECORDING_ENDORSEMENT rECORDING_ENDORSEMENTField;

        private string _CodeField;

        private string _TypeField;

        private string _SequenceIdentifierField;

        /// <summary>
        /// Holds a single embedded file element, unlike the grantor and grantee lists.
        /// </summary>
        private EMBEDDED_FILE eMBEDDED_FILEField;

        /// <summary>
        /// XmlElement on an array maps repeated GRANTOR elements that sit directly under the
        /// document, with no wrapper element and in document order; with none present the array
        /// stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("GRANTOR")]
        public GRANTOR[] GRANTOR
        {
            get
            {
                return this.gRANTORField;
            }
            set
            {
                this.gRANTORField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("GRANTEE")]
        public GRANTEE[] GRANTEE
        {
            get
            {
                return this.gRANTEEField;
            }
            set
            {
                this.gRANTEEField = value;
            }
        }

        /// <summary>
        /// Without an attribute, the element name is the property name; an absent PARTIES element
        /// leaves this null.
        /// </summary>
        public PARTIES PARTIES
        {
            get
            {
                return this.pARTIESField;
            }
            set
            {
                this.pARTIESField = value;
            }
        }

        /// <summary>
        /// Kept untyped, so callers must inspect the returned nodes themselves to read execution
        /// details.
        /// </summary>
        public object EXECUTION
        {
            get
            {
                return this.eXECUTIONField;
            }
            set
            {
                this.eXECUTIONField = value;
            }
        }

        /// <summary>
        /// Null when the document carries no endorsement, so readers must check before reading page
        /// counts or fees.
        /// </summary>
        public RECORDING_ENDORSEMENT RECORDING_ENDORSEMENT
        {
            get
            {
                return this.rECORDING_ENDORSEMENTField;
            }
            set
            {
                this.rECORDING_ENDORSEMENTField = value;
            }
        }

        /// <summary>
        /// An unqualified attribute named after the property, leading underscore included.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Code
        {
            get
            {
                return this._CodeField;
            }
            set
            {
                this._CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Type
        {
            get
            {
                return this._TypeField;
            }
            set
            {
                this._TypeField = value;
            }
        }

        /// <summary>
        /// Read as text and never converted, so "01" stays distinct from "1".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _SequenceIdentifier
        {
            get
            {
                return this._SequenceIdentifierField;
            }
            set
            {
                this._SequenceIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EMBEDDED_FILE")]
        public EMBEDDED_FILE EMBEDDED_FILE
        {
            get
            {
                return this.eMBEDDED_FILEField;
            }
            set
            {
                this.eMBEDDED_FILEField = value;
            }
        }
    }

    /// <summary>
    /// One grantor as attributes only, with no child elements. Parsed name parts and _UnparsedName
    /// are stored side by side, and nothing here checks that they agree.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class GRANTOR
    {
        private string _NonPersonEntityIndicatorField;

        private string _FirstNameField;

        private string _MiddleNameField;

        private string _LastNameField;

        private string _NameSuffixField;

        private string _UnparsedNameField;

        /// <summary>
        /// Stored as text, not bool, so any spelling the sender uses is accepted and passed on
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _NonPersonEntityIndicator
        {
            get
            {
                return this._NonPersonEntityIndicatorField;
            }
            set
            {
                this._NonPersonEntityIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _FirstName
        {
            get
            {
                return this._FirstNameField;
            }
            set
            {
                this._FirstNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _MiddleName
        {
            get
            {
                return this._MiddleNameField;
            }
            set
            {
                this._MiddleNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _LastName
        {
            get
            {
                return this._LastNameField;
            }
            set
            {
                this._LastNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _NameSuffix
        {
            get
            {
                return this._NameSuffixField;
            }
            set
            {
                this._NameSuffixField = value;
            }
        }

        /// <summary>
        /// Holds the name as one string; it can be set while the separate name parts stay null, or
        /// the other way round.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _UnparsedName
        {
            get
            {
                return this._UnparsedNameField;
            }
            set
            {
                this._UnparsedNameField = value;
            }
        }
    }

    /// <summary>
    /// Same attributes as GRANTOR, but a separate type, so a change to one class is not carried
    /// over to the other.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class GRANTEE
    {
        private string _NonPersonEntityIndicatorField;

        private string _FirstNameField;

        private string _MiddleNameField;

        private string _LastNameField;

        private string _NameSuffixField;

        private string _UnparsedNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _NonPersonEntityIndicator
        {
            get
            {
                return this._NonPersonEntityIndicatorField;
            }
            set
            {
                this._NonPersonEntityIndicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _FirstName
        {
            get
            {
                return this._FirstNameField;
            }
            set
            {
                this._FirstNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _MiddleName
        {
            get
            {
                return this._MiddleNameField;
            }
            set
            {
                this._MiddleNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _LastName
        {
            get
            {
                return this._LastNameField;
            }
            set
            {
                this._LastNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _NameSuffix
        {
            get
            {
                return this._NameSuffixField;
            }
            set
            {
                this._NameSuffixField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _UnparsedName
        {
            get
            {
                return this._UnparsedNameField;
            }
            set
            {
                this._UnparsedNameField = value;
            }
        }
    }

    /// <summary>
    /// Wraps only the return-to party; other party elements present in the XML are ignored by
    /// XmlSerializer.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class PARTIES
    {
        private RETURN_TO_PARTY _RETURN_TO_PARTYField;

        /// <summary>
        /// Maps a child element literally named _RETURN_TO_PARTY, underscore included, because no
        /// element attribute renames it.
        /// </summary>
        public RETURN_TO_PARTY _RETURN_TO_PARTY
        {
            get
            {
                return this._RETURN_TO_PARTYField;
            }
            set
            {
                this._RETURN_TO_PARTYField = value;
            }
        }
    }

    /// <summary>
    /// Both members are object-typed, so their content stays as raw XML nodes rather than typed
    /// fields.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class RETURN_TO_PARTY
    {
        private object nON_PERSON_ENTITY_DETAILField;

        private object cONTACT_DETAILField;

        /// <summary>
        /// Untyped: the caller receives whatever nodes the element contained, or null if the
        /// element is absent.
        /// </summary>
        public object NON_PERSON_ENTITY_DETAIL
        {
            get
            {
                return this.nON_PERSON_ENTITY_DETAILField;
            }
            set
            {
                this.nON_PERSON_ENTITY_DETAILField = value;
            }
        }

        public object CONTACT_DETAIL
        {
            get
            {
                return this.cONTACT_DETAILField;
            }
            set
            {
                this.cONTACT_DETAILField = value;
            }
        }
    }

    /// <summary>
    /// Recording result for a document: volume page and fees are child elements, and number, page
    /// count, date, time and volume are attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class RECORDING_ENDORSEMENT
    {
        private VOLUME_PAGE _VOLUME_PAGEField;

        private FEES _FEESField;

        private string _NumberField;

        private string _NumberOfPagesField;

        private string _RecordedDateField;

        private string _RecordedTimeField;

        private string _VolumeField;

        /// <summary>
        /// A single child element, not a list; with no _VOLUME_PAGE element it remains null.
        /// </summary>
        public VOLUME_PAGE _VOLUME_PAGE
        {
            get
            {
                return this._VOLUME_PAGEField;
            }
            set
            {
                this._VOLUME_PAGEField = value;
            }
        }

        /// <summary>
        /// Fee detail under the endorsement; null when no _FEES element is present.
        /// </summary>
        public FEES _FEES
        {
            get
            {
                return this._FEESField;
            }
            set
            {
                this._FEESField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Number
        {
            get
            {
                return this._NumberField;
            }
            set
            {
                this._NumberField = value;
            }
        }

        /// <summary>
        /// Kept as text, so a caller that needs a number must convert it and handle empty or
        /// non-numeric values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _NumberOfPages
        {
            get
            {
                return this._NumberOfPagesField;
            }
            set
            {
                this._NumberOfPagesField = value;
            }
        }

        /// <summary>
        /// Date and time arrive as two separate attributes; joining and parsing them is left to the
        /// caller.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _RecordedDate
        {
            get
            {
                return this._RecordedDateField;
            }
            set
            {
                this._RecordedDateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _RecordedTime
        {
            get
            {
                return this._RecordedTimeField;
            }
            set
            {
                this._RecordedTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Volume
        {
            get
            {
                return this._VolumeField;
            }
            set
            {
                this._VolumeField = value;
            }
        }
    }

    /// <summary>
    /// Carries only the volume page number, as text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class VOLUME_PAGE
    {
        private string _NumberField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Number
        {
            get
            {
                return this._NumberField;
            }
            set
            {
                this._NumberField = value;
            }
        }
    }

    /// <summary>
    /// Groups the individual fee lines with a separate total.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class FEES
    {
        private FEE[] _FEEField;

        private string _TotalAmountField;

        /// <summary>
        /// Repeated _FEE elements map directly into this array in document order, with no wrapper;
        /// none present leaves it null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("_FEE")]
        public FEE[] _FEE
        {
            get
            {
                return this._FEEField;
            }
            set
            {
                this._FEEField = value;
            }
        }

        /// <summary>
        /// Maps to the "_TotalAmount" attribute, which is separate from each FEE amount.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _TotalAmount
        {
            get
            {
                return this._TotalAmountField;
            }
            set
            {
                this._TotalAmountField = value;
            }
        }
    }

    /// <summary>
    /// One fee line, identified by its sequence identifier.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class FEE
    {
        private string _SequenceIdentifierField;

        private string _DescriptionField;

        private string _AmountField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _SequenceIdentifier
        {
            get
            {
                return this._SequenceIdentifierField;
            }
            set
            {
                this._SequenceIdentifierField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Description
        {
            get
            {
                return this._DescriptionField;
            }
            set
            {
                this._DescriptionField = value;
            }
        }

        /// <summary>
        /// Kept as text, e.g. "12.50" stays "12.50"; nothing in these classes parses or sums the
        /// amounts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Amount
        {
            get
            {
                return this._AmountField;
            }
            set
            {
                this._AmountField = value;
            }
        }
    }

    /// <summary>
    /// Payment details of a response; both values come from attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class RESPONSE_GROUPRESPONSEPRIA_RESPONSEPACKAGEPAYMENT
    {
        private string _PaymentTypeField;

        /// <summary>
        /// Kept as text, so a reference is read as sent, leading zeros included, whatever its
        /// length or characters.
        /// </summary>
        private string paymentReferenceIdentifierField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _PaymentType
        {
            get
            {
                return this._PaymentTypeField;
            }
            set
            {
                this._PaymentTypeField = value;
            }
        }

        /// <summary>
        /// With no name given, the attribute name is the property name, here without the leading
        /// underscore that the other attributes in this file carry.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PaymentReferenceIdentifier
        {
            get
            {
                return this.paymentReferenceIdentifierField;
            }
            set
            {
                this.paymentReferenceIdentifierField = value;
            }
        }
    }

    /// <summary>
    /// A generic type/value pair, both held as attributes, so the meaning of _Value depends on
    /// _Type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class TRANSACTION_IDENTIFIER
    {
        private string _TypeField;

        private string _ValueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Type
        {
            get
            {
                return this._TypeField;
            }
            set
            {
                this._TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Value
        {
            get
            {
                return this._ValueField;
            }
            set
            {
                this._ValueField = value;
            }
        }
    }



    /// <summary>
    /// Status code and description as attributes, plus an optional ERROR child element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class STATUS
    {
        private ERROR eRRORField;

        private string _CodeField;

        private string _DescriptionField;

        /// <summary>
        /// Null when the STATUS element has no ERROR child, so callers must check before reading
        /// its description.
        /// </summary>
        public ERROR ERROR
        {
            get
            {
                return this.eRRORField;
            }
            set
            {
                this.eRRORField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Code
        {
            get
            {
                return this._CodeField;
            }
            set
            {
                this._CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Description
        {
            get
            {
                return this._DescriptionField;
            }
            set
            {
                this._DescriptionField = value;
            }
        }
    }

    /// <summary>
    /// Error detail that holds only a description attribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class ERROR
    {
        private string _DescriptionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string _Description
        {
            get
            {
                return this._DescriptionField;
            }
            set
            {
                this._DescriptionField = value;
            }
        }
    }
}
