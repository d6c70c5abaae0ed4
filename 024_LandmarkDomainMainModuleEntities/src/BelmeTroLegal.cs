/*
 * Holds the case number, parcel id and legal description for a document. CreateNewFromXML creates
 * a single instance per order and sets only CaseNumber, from TRANSACTION_INFO; the other two stay
 * null.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroLegal : IBelmeTroLegal
    {
        private string _caseNumber;
        private string _parcelId;
        private string _legalDescription;
        
        public string CaseNumber
        {
            get { return _caseNumber; }
            set { _caseNumber = value; }
        }
        public string ParcelId
        {
            get { return _parcelId; }
            set { _parcelId = value; }
        }
        public string LegalDescription
        {
            get { return _legalDescription; }
            set { _legalDescription = value; }
        }
    }
}
