using System;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    /// <summary>
    /// Document data submitted to the assessor.
    /// </summary>
    public class SubmitRequest
    {
        public long DocumentId { get; set; }

        public string DocType { get; set; }

        public string[] GranteeNames { get; set; }

        public string[] GrantorNames { get; set; }

        public string ClerkFileNumber { get; set; }

        public DateTime RecordDate { get; set; }

        /// <summary>
        /// Gets or sets the fee amount received from the customer for the 
        /// documents transaction.
        /// </summary>
        public decimal DocumentFee { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }

        public SubmitRequestDocumentImage[] DocumentImages { get; set; }
    }
}
