/*
 * Subclasses implement each transport step: submitting, retrieving, checking status, listing
 * document types and required fields, fetching the county certificate and building the
 * endorsement. The constructor creates the Package from the given SaveFormat. The credential,
 * address, status and payment values are plain strings that callers set before calling those
 * methods. The static helpers translate between MIME strings, file types and file extensions.
 */
using System;
using System.Data;
using System.Xml;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.PriaClasses.Pria;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    /// <summary>
    /// The base class for provider-specific belmeTro submission. It holds the Package and the
    /// credential and payment fields, and each subclass supplies the transport.
    /// </summary>
    public abstract class BelmeTroPackage
    {
        private Package _package;
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _errors = string.Empty;
        private string _url = string.Empty;
        private string _status = string.Empty;
        private string _reference = string.Empty;

        /// <summary>
        /// Payment defaults are plain strings and are not parsed or checked here.
        /// </summary>
        private string _paymentType = "ACH";
        private string _maxAmount = "0";
        private string _minAmount = "10000.00";
        private string _referenceNum = string.Empty;
        private string _caseNumber = string.Empty;

        public Package Transaction
        {
            // The setter lets callers swap in a different Package after construction.
            get { return _package; }
            set { _package = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        public string Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string PaymentType
        {
            get { return _paymentType; }
            set { _paymentType = value; }
        }

        public string MinAmount
        {
            get { return _minAmount; }
            set { _minAmount = value; }
        }

        public string MaxAmount
        {
            get { return _maxAmount; }
            set { _maxAmount = value; }
        }

        public string PaymentReferenceNumber
        {
            get { return _referenceNum; }
            set { _referenceNum = value; }
        }

        public string CaseNumber
        {
            get { return _caseNumber; }
            set { _caseNumber = value; }
        }

        public abstract XmlNode PackageNode { get; set; }

        /// <summary>
        /// Protected, so a Package exists only through a subclass, built with the subclass's chosen
        /// SaveFormat.
        /// </summary>
        protected BelmeTroPackage(SaveFormat saveFormat)
        {
            _package = new Package(saveFormat);
        }

        /// <summary>
        /// The Submit overloads are all abstract; each subclass decides what wait, the document,
        /// the Guid and the URL do, and what the bool result means.
        /// </summary>
        public abstract bool Submit();

        public abstract bool Submit(bool wait);

        public abstract bool Submit(XmlDocument document);

        public abstract bool Submit(XmlDocument document, string Guid);

        public abstract bool Submit(XmlDocument document, string Guid, string sUrl);

        public abstract bool Retrieve(object referenceNumber);

        /// <summary>
        /// dateStamp is passed by ref, so an implementation can send a new value back to the
        /// caller.
        /// </summary>
        public abstract string DocumentTypes(ref string dateStamp);

        public abstract DataSet RequiredFields(string documentType);

        public abstract string Version();

        /// <summary>
        /// The certificate array is passed by ref so an implementation can replace it with the
        /// county's certificate bytes.
        /// </summary>
        public abstract bool CountyCertificate(ref byte[] certificate);

        /// <summary>
        /// Abstract override makes every subclass supply its own ToString.
        /// </summary>
        public abstract override string ToString();

        public abstract string GetStatus(object referenceNumber);

        /// <summary>
        /// Converts MIME string recognized by belmeTro implementations into a eFileType enum
        /// </summary>
        /// <param name="type">The MIME string to convert into an eFileType</param>
        /// <returns>The eFileType the string represents</returns>
        public static BelmeTroEnums.eFileType MIMEStringToFileType(string type)
        {
            // Any string not matched below, such as "text/html", returns Tiff.
            BelmeTroEnums.eFileType returned = BelmeTroEnums.eFileType.Tiff;
            // Lower-casing makes the match case-insensitive, so "Application/PDF" gives PDF. A
            // null type throws NullReferenceException.
            switch (type.ToLower())
            {
                case "image/tiff":
                    returned = BelmeTroEnums.eFileType.Tiff;
                    break;
                case "application/pdf":
                    returned = BelmeTroEnums.eFileType.PDF;
                    break;
                case "application/msword":
                    returned = BelmeTroEnums.eFileType.Word;
                    break;
                case "image/bmp":
                    returned = BelmeTroEnums.eFileType.Bitmap;
                    break;
            }
            return returned;
        }


        public static string eFileTypeToFileExtension(BelmeTroEnums.eFileType eType)
        {
            // Unlike BelmeTroFile.MimeType, this mapping covers Html. A type not listed returns an
            // empty string.
            string extension = string.Empty;
            switch (eType)
            {
                case BelmeTroEnums.eFileType.Bitmap:
                    extension = ".bmp";
                    break;
                case BelmeTroEnums.eFileType.Html:
                    extension = ".html";
                    break;
                case BelmeTroEnums.eFileType.PDF:
                    extension = ".pdf";
                    break;
                case BelmeTroEnums.eFileType.Tiff:
                    extension = ".tif";
                    break;
                case BelmeTroEnums.eFileType.Word:
                    extension = ".doc";
                    break;
            }

            return extension;
        }

        /// <summary>
        /// Implementations turn a provider response object and its raw text into a
        /// BelmeTroEndorsement.
        /// </summary>
        public abstract BelmeTroEndorsement CreateEndorsement(object obj, string rawData);
    }
}
