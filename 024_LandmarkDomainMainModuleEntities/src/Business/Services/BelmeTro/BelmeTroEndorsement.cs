/*
 * Holds the result of recording a document: where and when it was recorded, the book and page, the
 * fees, payment details and the endorsed files. Every value except RawData is set once through the
 * constructor and only read afterwards. RawData has a setter, so the raw response text can be
 * attached separately from the parsed fields.
 */
using System;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    /// <summary>
    /// This class holds the endorsement returned to the title application from belmeTroing.
    /// It includes all information necessary to endorse the pdf.
    /// </summary>
    public class BelmeTroEndorsement
    {
        private string _recordedCounty = string.Empty;
        private string _recordedState = string.Empty;
        private string _clerkNumber = string.Empty;
        private string _booktype = string.Empty;
        private string _bookType = string.Empty;
        private string _bookNumber = string.Empty;
        private string _pageNumber = string.Empty;
        private string _paymentType = string.Empty;
        private string _transactionId = string.Empty;
        private string _receiptNumber = string.Empty;
        private string _rawData =string.Empty;

        private int _numberOfPages;
        private DateTime _recordedDate;
        /// <summary>
        /// Kept as decimal so amounts such as 12.50 stay exact and are not rounded as binary
        /// floating point would be.
        /// </summary>
        private decimal _recordingFees;
        /// <summary>
        /// The array given to the constructor is stored as is, not copied, so changes made through
        /// EndorsedFiles or by the caller show on both sides.
        /// </summary>
        private BelmeTroFile[] _endorsedFiles;

        /// <summary>
        /// Returns the page count passed to the constructor; nothing here checks it against the
        /// endorsed files.
        /// </summary>
        public int NubmerOfPages
        {
            get {
                return _numberOfPages;
            }
        }

        public DateTime RecordedDate
        {
            get
            {
                return _recordedDate;
            }
        }

        public string County
        {
            get {
                return _recordedCounty;
            }
        }

        public string State
        {
            get
            {
                return _recordedState;
            }
        }

        public string ClerkNumber
        {
            get
            {
                return _clerkNumber;
            }
        }

        public string BookType
        {
            get {
                return _bookType;
            }
        }

        public string BookNumber
        {
            get {
                return _bookNumber;
            }
        }

        public string PageNumber
        {
            get {
                return _pageNumber;
            }
        }

        public Decimal Fees
        {
            get { 
                return _recordingFees;
            }
        }

        public BelmeTroFile[] EndorsedFiles
        {
            get
            {
                return this._endorsedFiles;
            }
        }

        public string PaymentType
        {
            get {
                return _paymentType;
            }
        }

        public string ReceiptNumber
        {
            get {
                return _receiptNumber;
            }
        }

        public string RawData
        {
            get
            {
                return _rawData;
            }
            set
            {
                _rawData = value;
            }
        }

        /// <summary>
        /// Arguments are stored without checks, so a null string replaces the string.Empty default
        /// and the matching property returns null.
        /// </summary>
        public BelmeTroEndorsement(int pageCount, DateTime recordDate, string recordedCounty, string recordedState, string clerkNum, string recordedBookType, string book, string page, decimal recordFees, BelmeTroFile[] files, string typeOfPayment, string transId, string receiptNum)
        {
            _numberOfPages = pageCount;
            _recordedDate = recordDate;
            _recordedCounty = recordedCounty;
            _recordedState = recordedState;
            _clerkNumber = clerkNum;
            _bookType = recordedBookType;
            _bookNumber = book;
            _pageNumber = page;
            _recordingFees = recordFees;
            _endorsedFiles = files;
            _paymentType = typeOfPayment;
            _transactionId = transId;
            _receiptNumber = receiptNum;
        }
    }
}
