/*
 * These are the data shapes exchanged as JSON with the sales endpoint. A Sale carries its list of
 * SaleDocument records, SalesToDo is the envelope that is fetched and put, and ValidationError is
 * the body read from failed responses. Sale and each SaleDocument carry their own EntityState,
 * which the submitter sets to New when it builds a fresh sale. No list is created by these
 * classes, so code that builds a Sale must assign SalesDocuments before adding to it.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Application.Services.Assessor.RealWareAssessor.Entities
{
    /// <summary>
    /// One sale keyed by its reception number. It is either read back from the endpoint or built
    /// from a submit request, and it is always sent wrapped in a SalesToDo.
    /// </summary>
    public class Sale
    {
        public long Verstart { get; set; } 
        public long Verend { get; set; } 
        public string ReceptionNo { get; set; } 
        public string Book { get; set; } 
        public string PAge { get; set; } 
        public string Grantor { get; set; } 
        public string Grantee { get; set; } 
        /// <summary>
        /// Nullable, unlike SaleDate; a newly built sale fills both with the request's record date.
        /// </summary>
        public DateTime? DocumentDate { get; set; } 
        public DateTime SaleDate { get; set; } 
        public decimal DocumentFee { get; set; } 
        public string DeedCode { get; set; } 
        public int PenAltyFlag { get; set; } 
        public DateTime? PenAltyDate { get; set; } 
        public decimal Saleprice { get; set; } 
        public decimal PPAdjAmount { get; set; } 
        public decimal GoodwillAdjAmount { get; set; } 
        public decimal OtherAdjAmount { get; set; } 
        /// <summary>
        /// A newly built sale sends 1 here.
        /// </summary>
        public decimal TimeAdj { get; set; } 
        public decimal DownPaymentAmount { get; set; } 
        public decimal DownPaymentPct { get; set; } 
        public decimal NoteAmount { get; set; } 
        public decimal InterestRatePct { get; set; } 
        public decimal Loanterm { get; set; } 
        public decimal? PointsPaid { get; set; } 
        public string PointsPaidBy { get; set; } 
        public string LoanInstitution { get; set; } 
        public decimal MktRatePct { get; set; } 
        public decimal PaymentAmount { get; set; } 
        public int RecoUrseFlag { get; set; } 
        public string Tenant { get; set; } 
        public int ValID1Flag { get; set; } 
        public int ValID2Flag { get; set; } 
        public int ConfirmedFlag { get; set; } 
        public string ExcludeCode1 { get; set; } 
        public string ExcludeCode2 { get; set; } 
        public int ImprovedFlag { get; set; } 
        public string ConfirmBy { get; set; } 
        public string ConfirmMethod { get; set; } 
        public DateTime? ConfirmDate { get; set; } 
        public string Comments { get; set; } 
        public int NonSaleFlag { get; set; } 
        public decimal? Saleon0 { get; set; } 
        public decimal? Saleon1 { get; set; } 
        public decimal? Saleon2 { get; set; } 
        public DateTime? Saleod0 { get; set; } 
        public DateTime? Saleod1 { get; set; } 
        public string Saleom0 { get; set; } 
        public string Saleom1 { get; set; } 
        public string Saleot0 { get; set; } 
        public string Saleot1 { get; set; } 
        public long JurisdictionID { get; set; } 
        public DateTime? WriteDate { get; set; } 
        public int? BalloonPaymentYear { get; set; } 
        public int TransferDeclarationFlag { get; set; } 
        public DateTime? TransferDeclarationDate { get; set; } 
        public DateTime? QuestionnairEmailDate { get; set; } 
        public DateTime? QuestionnaireretUrnDate { get; set; } 
        public long SeqID { get; set; } 
        /// <summary>
        /// Kept as text; a newly built sale sends "1".
        /// </summary>
        public string DocumentStatus { get; set; }
        /// <summary>
        /// Status of the sale row itself, separate from the status each attached document carries.
        /// </summary>
        public EntityState EntityState { get; set; }

        /// <summary>
        /// Stays null unless assigned. A fetched sale gets whatever list the JSON holds, while a
        /// new one receives an empty list before its single document is added.
        /// </summary>
        public List<SaleDocument> SalesDocuments { get; set; }
    }

    public class SaleDocument
    {
        /// <summary>
        /// Repeats the parent sale's reception number, the request's clerk file number.
        /// </summary>
        public string ReceptionNo { get; set; }
        /// <summary>
        /// Kept as text; it is filled from the request's DocumentId through ToString.
        /// </summary>
        public string DocumentID { get; set; }
        public string Title { get; set; }
        public string DocumentCode { get; set; }
        public DateTime LastUpdated { get; set; }
        /// <summary>
        /// Taken from the settings' ServiceId via Convert.ToInt64.
        /// </summary>
        public long JurisdictionID { get; set; }

        public EntityState EntityState { get; set; }
    }
  

    /// <summary>
    /// Envelope around a single Sale. The GET lookup returns one, and the PUT sends an array of
    /// them.
    /// </summary>
    public class SalesToDo
    {
        public Sale Sale { get; set; }

        public SalesToDo()
        {
        }
    }



    /// <summary>
    /// Shape of a failed response's body, parsed in ProcessErrorResponse.
    /// </summary>
    public class ValidationError
    {
        public string Message { get; set; }
        /// <summary>
        /// Maps a key to its messages. Each entry is appended on its own line as the key, a dash
        /// and the comma-joined messages; for example, Grantor with "required" and "too long"
        /// becomes "     Grantor - required,too long".
        /// </summary>
        public Dictionary<string, List<string>> ModelState { get; set; } 
    }
}
