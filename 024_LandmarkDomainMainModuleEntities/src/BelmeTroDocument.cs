/*
 * Holds one recorded document: its type, counts, dates, amounts, book and page reference, party
 * names, legals, links, page images and fee flags. CreateNewFromXML builds one of these. It sets
 * DocType, PageCount, NameCount, Images, Legals, DirectNames from the grantors and ReverseNames
 * from the grantees, and gives DocLinks an empty list. It leaves every other member at its
 * default. Each list stays null until a caller assigns one, so code that adds to a list must
 * create it first.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroDocument : IBelmeTroDocument
    {
        private string _docType;
        private int _nameCount;
        private int _pageCount;
        private DateTime _acknowledgementDate;
        private DateTime _filingDate;
        private decimal _consideration1;
        private decimal _consideration2;
        private string _cfn;
        private string _bookType;
        private string _bookNumber;
        private string _pageNumber;
        private DateTime _recordDate;
        private List<IBelmeTroName> _directNames;
        private List<IBelmeTroName> _reverseNames;
        private List<IBelmeTroLegal> _legals;
        private List<IBelmeTroDocLink> _docLinks;
        private List<IBelmeTroImagePage> _images;
        private string _notes;
        private bool _zeroOutDocStampsFees;
        private bool _zeroOutIntangibleTaxFees;
        private bool _eCertification;

        public string DocType
        {
            get { return _docType; }
            set { _docType = value; }
        }
        /// <summary>
        /// A plain counter with no link to the name lists. CreateNewFromXML adds one for each
        /// grantor and each grantee it copies, so 2 grantors and 1 grantee give 3. Replacing
        /// DirectNames or ReverseNames later does not change it.
        /// </summary>
        public int NameCount
        {
            get { return _nameCount; }
            set { _nameCount = value; }
        }
        /// <summary>
        /// Also a counter that is kept by hand. CreateNewFromXML adds one for each single page it
        /// appends to Images, so it matches Images.Count only while both are changed together.
        /// </summary>
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }
        /// <summary>
        /// Like the other DateTime members, this is a value type, so it reads as DateTime.MinValue
        /// until it is set, never null.
        /// </summary>
        public DateTime AcknowledgementDate
        {
            get { return _acknowledgementDate; }
            set { _acknowledgementDate = value; }
        }
        public DateTime FilingDate
        {
            get { return _filingDate; }
            set { _filingDate = value; }
        }
        public decimal Consideration1
        {
            get { return _consideration1; }
            set { _consideration1 = value; }
        }
        public decimal Consideration2
        {
            get { return _consideration2; }
            set { _consideration2 = value; }
        }
        public string CFN
        {
            get { return _cfn; }
            set { _cfn = value; }
        }
        public string BookType
	    {
		    get { return _bookType;}
		    set { _bookType = value;}
	    }
        public string BookNumber
        {
            get { return _bookNumber; }
            set { _bookNumber = value; }
        }
        public string PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }
        public DateTime RecordDate
        {
            get { return _recordDate; }
            set { _recordDate = value; }
        }
        /// <summary>
        /// CreateNewFromXML fills this with the grantor objects themselves rather than copies, so
        /// an edit made through the order's Grantors list shows here too.
        /// </summary>
        public List<IBelmeTroName> DirectNames
        {
            get { return _directNames; }
            set { _directNames = value; }
        }
        /// <summary>
        /// Filled with the order's grantee objects in the same shared way as DirectNames.
        /// </summary>
        public List<IBelmeTroName> ReverseNames
        {
            get { return _reverseNames; }
            set { _reverseNames = value; }
        }
        public List<IBelmeTroName> PreparedByParties { get; set; }
        public List<IBelmeTroLegal> Legals
        {
            // In a document from CreateNewFromXML this list holds one BelmeTroLegal, the same
            // object that was filled from TRANSACTION_INFO.
            get { return _legals; }
            set { _legals = value; }
        }
        public List<IBelmeTroDocLink> DocLinks
        {
            get { return _docLinks; }
            set { _docLinks = value; }
        }
        /// <summary>
        /// Each entry holds one page. A multi-page TIFF from the XML is split so that its pages
        /// follow one another in order.
        /// </summary>
        public List<IBelmeTroImagePage> Images
        {
            get { return _images; }
            set { _images = value; }
        }
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
        /// <summary>
        /// Both fee flags are false unless a caller sets them; CreateNewFromXML never does.
        /// </summary>
        public bool ZeroOutDocStampsFees
        {
            get { return _zeroOutDocStampsFees; }
            set { _zeroOutDocStampsFees = value; }
        }
        public bool ZeroOutIntangibleTaxFees
        {
            get { return _zeroOutIntangibleTaxFees; }
            set { _zeroOutIntangibleTaxFees = value; }
        }
        public bool eCertification
        {
            get { return _eCertification; }
            set { _eCertification = value; }
        }


        public string TransferTaxNumber { get; set; }
        public int TransferFormPageCount { get; set; }
        public string VendorDocumentId { get; set; }

        /// <summary>
        /// Keys and values are plain strings. Nothing here checks them or keeps them in step with
        /// the other members.
        /// </summary>
        public Dictionary<string,string> DictDocTypeFieldValues { get; set; }

        public List<Dictionary<string, string>> DictDocTypeGroupFieldValues { get; set; }

        public string Identifier { get; set; }

        public long Id { get; set; }

    }
}
