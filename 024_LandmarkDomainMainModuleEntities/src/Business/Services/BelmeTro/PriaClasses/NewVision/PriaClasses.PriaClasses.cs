/*
 * Defines the classes that XmlSerializer uses to map request and response messages, all in one
 * shared XML namespace. Each public property becomes a child element, or an attribute where marked
 * XmlAttribute, named exactly like the property, leading underscore included. REQUEST_GROUP and
 * RESPONSE_GROUP are the only types marked as XML roots. The other types hang beneath them through
 * typed properties: a request document holds grantor and grantee arrays, a consideration and one
 * embedded file, and a response package holds documents and a payment. No class holds logic: every
 * property reads and writes its own backing field, so values are only checked when the serializer
 * parses decimal or uint attributes.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.NewVision
{
    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    [XmlRootAttribute(Namespace = "http://www.pria.us", IsNullable = false)]
    public class REQUEST_GROUP
    {

        /// <summary>
        /// Typed as object, so no class here fixes its XML shape. The serializer stores whatever it
        /// builds for the REQUESTING_PARTY element, and a caller reading it must check the runtime
        /// type.
        /// </summary>
        private object rEQUESTING_PARTYField;

        /// <summary>
        /// Also typed as object. Like every reference-typed member here, it is written as a child
        /// element only when non-null.
        /// </summary>
        private object rECEIVING_PARTYField;

        /// <summary>
        /// The serializer works through the public property, not this field, so the element name in
        /// the XML is SUBMITTING_PARTY.
        /// </summary>
        private REQUEST_GROUPSUBMITTING_PARTY sUBMITTING_PARTYField;

        /// <summary>
        /// Carries the request body as a child element named REQUEST. If it is null, the element is
        /// omitted on output, and it stays null when the element is absent on input.
        /// </summary>
        private REQUEST_GROUPREQUEST rEQUESTField;

        /// <summary>
        /// Kept as a string, so any version text round-trips unchanged. The XmlAttribute marker on
        /// its property makes it an attribute of the root element rather than a child.
        /// </summary>
        private string pRIAVersionIDField;

        /// <remarks/>
        public object REQUESTING_PARTY
        {
            get
            {
                return this.rEQUESTING_PARTYField;
            }
            // The setter does no type check. Assigning an object of a type the serializer was not
            // told about makes serialization throw later, not here.
            set
            {
                this.rEQUESTING_PARTYField = value;
            }
        }

        /// <remarks/>
        public object RECEIVING_PARTY
        {
            get
            {
                return this.rECEIVING_PARTYField;
            }
            set
            {
                this.rECEIVING_PARTYField = value;
            }
        }

        /// <remarks/>
        public REQUEST_GROUPSUBMITTING_PARTY SUBMITTING_PARTY
        {
            get
            {
                return this.sUBMITTING_PARTYField;
            }
            set
            {
                this.sUBMITTING_PARTYField = value;
            }
        }

        /// <remarks/>
        public REQUEST_GROUPREQUEST REQUEST
        {
            get
            {
                return this.rEQUESTField;
            }
            set
            {
                this.rEQUESTField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string PRIAVersionID
        {
            get
            {
                return this.pRIAVersionIDField;
            }
            // Setting null drops the attribute from the output, because string attributes are
            // written only when non-null.
            set
            {
                this.pRIAVersionIDField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPSUBMITTING_PARTYPREFERRED_RESPONSE
    {

        /// <summary>
        /// The four values are raw strings written as attributes of whatever element holds this
        /// object, under the exact property names. Renaming a property therefore changes the XML
        /// that is produced and accepted.
        /// </summary>
        private string _FormatField;

        private string _MethodField;

        /// <summary>
        /// Unlike its neighbours, this attribute name has no leading underscore: it appears in the
        /// XML as MIMEType exactly.
        /// </summary>
        private string mIMETypeField;

        /// <summary>
        /// An indicator held as text, not bool, so any value is accepted without parsing;
        /// interpreting it is left to whoever reads the property.
        /// </summary>
        private string _UseEmbeddedFileIndicatorField;



        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _Format
        {
            get
            {
                return this._FormatField;
            }
            set
            {
                this._FormatField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _Method
        {
            get
            {
                return this._MethodField;
            }
            set
            {
                this._MethodField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string MIMEType
        {
            get
            {
                return this.mIMETypeField;
            }
            set
            {
                this.mIMETypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _UseEmbeddedFileIndicator
        {
            get
            {
                return this._UseEmbeddedFileIndicatorField;
            }
            set
            {
                this._UseEmbeddedFileIndicatorField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENT
    {

        /// <summary>
        /// The XmlElement marker on the property flattens the array: each grantor becomes its own
        /// GRANTOR element directly inside the document, with no wrapper. For example, two items
        /// yield two sibling GRANTOR elements.
        /// </summary>
        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTOR[] gRANTORField;

        /// <summary>
        /// Same flattened layout as the grantor array, but with GRANTEE elements. Grantors and
        /// grantees use separate classes with identical fields, so moving data between them means
        /// copying each field.
        /// </summary>
        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTEE[] gRANTEEField;

        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTPARTIES pARTIESField;

        /// <summary>
        /// Object-typed like the party members of REQUEST_GROUP, so its content has no fixed class
        /// in this file.
        /// </summary>
        private object eXECUTIONField;

        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTCONSIDERATION cONSIDERATIONField;

        /// <summary>
        /// Only one embedded file per document, unlike the grantor and grantee arrays; this
        /// property cannot hold a second EMBEDDED_FILE element on input.
        /// </summary>
        private REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILE eMBEDDED_FILEField;

        /// <summary>
        /// The string attributes in this class are all optional on output: a null value omits the
        /// attribute.
        /// </summary>
        private string _CodeField;

        private string _TypeField;

        private string _CaseNumberField;

        /// <summary>
        /// Being a decimal value type, this attribute is always written, as 0 when never set.
        /// Deserialization throws if the attribute text is not a valid decimal; "2.4.1", for
        /// example, fails.
        /// </summary>
        private decimal _PRIAVersionField;

        /// <summary>
        /// Held as a string, so no boolean parsing happens and any text passes through.
        /// </summary>
        private string _WebBlockedIndicatorField;

        private string _TypeOtherDescriptionField;

        /// <remarks/>
        [XmlElementAttribute("GRANTOR")]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTOR[] GRANTOR
        {
            get
            {
                return this.gRANTORField;
            }
            set
            {
                // Stores the caller's array reference itself, so later changes to that array's
                // elements show through this property.
                this.gRANTORField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("GRANTEE")]
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTEE[] GRANTEE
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

        /// <remarks/>
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTPARTIES PARTIES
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

        /// <remarks/>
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

        /// <remarks/>
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTCONSIDERATION CONSIDERATION
        {
            get
            {
                return this.cONSIDERATIONField;
            }
            set
            {
                this.cONSIDERATIONField = value;
            }
        }

        /// <remarks/>
        public REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILE EMBEDDED_FILE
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _CaseNumber
        {
            get
            {
                return this._CaseNumberField;
            }
            set
            {
                this._CaseNumberField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal _PRIAVersion
        {
            get
            {
                return this._PRIAVersionField;
            }
            set
            {
                this._PRIAVersionField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _WebBlockedIndicator
        {
            get
            {
                return this._WebBlockedIndicatorField;
            }
            set
            {
                this._WebBlockedIndicatorField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _TypeOtherDescription
        {
            get
            {
                return this._TypeOtherDescriptionField;
            }
            set
            {
                this._TypeOtherDescriptionField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTOR
    {

        /// <summary>
        /// The parsed name parts sit beside _UnparsedName, and nothing keeps them consistent. A
        /// grantor may carry the parts, the unparsed form, or both.
        /// </summary>
        private string _FirstNameField;

        private string _LastNameField;

        /// <summary>
        /// Separates an entity from a person only by the text the caller supplies. It is not tied
        /// to whether the first and last names are filled.
        /// </summary>
        private string _NonPersonEntityIndicatorField;

        private string _UnparsedNameField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTGRANTEE
    {

        /// <summary>
        /// Mirrors the grantor fields one for one. The two classes share no base type, so a change
        /// to one does not reach the other.
        /// </summary>
        private string _FirstNameField;

        private string _LastNameField;

        private string _NonPersonEntityIndicatorField;

        private string _UnparsedNameField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTPACKAGEPRIA_DOCUMENTEMBEDDED_FILE
    {

        /// <summary>
        /// The document body travels as element text, while name, MIME type, encoding type, page
        /// count and sequence identifier travel as attributes. This class neither decodes the body
        /// nor checks it against _EncodingType.
        /// </summary>
        private string dOCUMENTField;

        private string _NameField;

        private string _MIMETypeField;

        private string _EncodingTypeField;

        /// <summary>
        /// Page count and sequence identifier are strings, not numbers. Non-numeric text therefore
        /// deserializes without error, unlike the uint and decimal attributes in this file.
        /// </summary>
        private string _NumberOfPagesField;

        private string _SequenceIdentifierField;

        /// <remarks/>
        public string DOCUMENT
        {
            get
            {
                return this.dOCUMENTField;
            }
            set
            {
                this.dOCUMENTField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _Name
        {
            get
            {
                return this._NameField;
            }
            set
            {
                this._NameField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _MIMEType
        {
            get
            {
                return this._MIMETypeField;
            }
            set
            {
                this._MIMETypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _EncodingType
        {
            get
            {
                return this._EncodingTypeField;
            }
            set
            {
                this._EncodingTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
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
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class REQUEST_GROUPREQUESTPRIA_REQUESTTRANSACTION_IDENTIFIER
    {

        private string _TypeField;

        /// <summary>
        /// A uint attribute is always written (0 if unset) and accepts only 0 to 4294967295 on
        /// input. Text with letters or a minus sign makes deserialization throw.
        /// </summary>
        private uint _ValueField;

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlAttributeAttribute()]
        public uint _Value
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

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    [XmlRootAttribute(Namespace = "http://www.pria.us", IsNullable = false)]
    public class RESPONSE_GROUP
    {

        /// <summary>
        /// The response root mirrors the request root: two object-typed party elements, one body
        /// element and a PRIAVersionID attribute.
        /// </summary>
        private object rESPOND_TO_PARTYField;

        private object rESPONDING_PARTYField;

        /// <summary>
        /// The property shares its name with its type RESPONSE, which C# allows, and is written as
        /// a RESPONSE element.
        /// </summary>
        private RESPONSE rESPONSEField;

        /// <summary>
        /// Same string version attribute as on REQUEST_GROUP; null omits it from the root element.
        /// </summary>
        private string pRIAVersionIDField;

        /// <remarks/>
        public object RESPOND_TO_PARTY
        {
            get
            {
                return this.rESPOND_TO_PARTYField;
            }
            set
            {
                this.rESPOND_TO_PARTYField = value;
            }
        }

        /// <remarks/>
        public object RESPONDING_PARTY
        {
            get
            {
                return this.rESPONDING_PARTYField;
            }
            set
            {
                this.rESPONDING_PARTYField = value;
            }
        }

        /// <remarks/>
        public RESPONSE RESPONSE
        {
            get
            {
                return this.rESPONSEField;
            }
            set
            {
                this.rESPONSEField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string PRIAVersionID
        {
            get
            {
                return this.pRIAVersionIDField;
            }
            set
            {
                this.pRIAVersionIDField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class PRIA_RESPONSE
    {

        /// <summary>
        /// Groups the package, transaction identifier and status as three child elements named
        /// after their properties. Any of them left null is simply left out.
        /// </summary>
        private PACKAGE pACKAGEField;

        private TRANSACTION_IDENTIFIER tRANSACTION_IDENTIFIERField;

        private STATUS sTATUSField;

        /// <remarks/>
        public PACKAGE PACKAGE
        {
            get
            {
                return this.pACKAGEField;
            }
            set
            {
                this.pACKAGEField = value;
            }
        }

        /// <remarks/>
        public TRANSACTION_IDENTIFIER TRANSACTION_IDENTIFIER
        {
            get
            {
                return this.tRANSACTION_IDENTIFIERField;
            }
            set
            {
                this.tRANSACTION_IDENTIFIERField = value;
            }
        }

        /// <remarks/>
        public STATUS STATUS
        {
            get
            {
                return this.sTATUSField;
            }
            set
            {
                this.sTATUSField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class PACKAGE
    {

        /// <summary>
        /// This array's property has no XmlElement marker, so unlike GRANTOR it is written with a
        /// wrapper: one PRIA_DOCUMENT element holding a child per item, each named by the item
        /// type's own mapping.
        /// </summary>
        private PRIA_DOCUMENT[] pRIA_DOCUMENTField;

        private RESPONSE_GROUPRESPONSEPRIA_RESPONSEPACKAGEPAYMENT pAYMENTField;

        /// <summary>
        /// A free-form string attribute whose XML name keeps the leading underscore.
        /// </summary>
        private string _AppVersionField;

        /// <summary>
        /// The field name starts in lowercase, but the XML attribute is SequenceIdentifier, taken
        /// from the property. Being a uint, it is always written, as 0 by default.
        /// </summary>
        private uint sequenceIdentifierField;

        /// <remarks/>
        public PRIA_DOCUMENT[] PRIA_DOCUMENT
        {
            get
            {
                return this.pRIA_DOCUMENTField;
            }
            set
            {
                this.pRIA_DOCUMENTField = value;
            }
        }

        /// <remarks/>
        public RESPONSE_GROUPRESPONSEPRIA_RESPONSEPACKAGEPAYMENT PAYMENT
        {
            get
            {
                return this.pAYMENTField;
            }
            set
            {
                this.pAYMENTField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _AppVersion
        {
            get
            {
                return this._AppVersionField;
            }
            set
            {
                this._AppVersionField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public uint SequenceIdentifier
        {
            get
            {
                return this.sequenceIdentifierField;
            }
            set
            {
                this.sequenceIdentifierField = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.pria.us")]
    public class EMBEDDED_FILE
    {

        /// <summary>
        /// Uses the same layout as the request's embedded file, with the body as element text and
        /// the details as attributes, but has no name or sequence attributes. The two classes are
        /// unrelated types.
        /// </summary>
        private string _EncodingTypeField;

        private string _MIMETypeField;

        private string _NumberOfPagesField;

        /// <summary>
        /// The explicit XmlElement name on DOCUMENT equals the property name, so today it changes
        /// nothing. It keeps the element name fixed if the property is ever renamed.
        /// </summary>
        private string dOCUMENTField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _EncodingType
        {
            get
            {
                return this._EncodingTypeField;
            }
            set
            {
                this._EncodingTypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string _MIMEType
        {
            get
            {
                return this._MIMETypeField;
            }
            set
            {
                this._MIMETypeField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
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

        /// <remarks/>
        [XmlElementAttribute("DOCUMENT")]
        public string DOCUMENT
        {
            get
            {
                return this.dOCUMENTField;
            }
            set
            {
                this.dOCUMENTField = value;
            }
        }
    }
}
