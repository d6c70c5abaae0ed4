using System;
using System.Collections.Generic;

namespace Landmark.Wpf.Client.Models
{
    /// <summary>
    /// The case search's settings, read from the ExternalDocumentSearchSettings JSON setting.
    /// </summary>
    public class ExternalSearchDocumentSettings
    {
        public string DataEndpoint { get; set; }
        public string ImageEndpoint { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string grant_type { get; set; }
        public string client_id { get; set; }
        /// <summary>
        /// Name of the lookup list holding the court types.
        /// </summary>
        public string CourtTypes { get; set; }
        public string DocumentType { get; set; }
    }

    /// <summary>
    /// What the user fills in for a case search; sent as the search's query parameters.
    /// </summary>
    public class ShowCaseSearchCriteria
    {
        public string LastName { get; set; }
        public string CaseNumber { get; set; }

        public void Clear()
        {
            LastName = null;
            CaseNumber = null;
        }
    }

    /// <summary>
    /// A party of a case.
    /// </summary>
    public class ShowCasePartyItem
    {
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public DateTime? DOB { get; set; }
        public string FullAddress { get; set; }
        public string SSN { get; set; }
        public string Sex { get; set; }
        public string Race { get; set; }
        public string PartyType { get; set; }
        public string DLNumber { get; set; }
        public List<string> AKAs { get; set; }
    }

    /// <summary>
    /// A docket entry of a case; its images are fetched by DocketID.
    /// </summary>
    public class ShowCaseDocketItem
    {
        public long DocketID { get; set; }
        public int DocketNumber { get; set; }
        public int DocketCount { get; set; }
        public int SeqPos { get; set; }
        public string Description { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }
        public bool Sealed { get; set; }
        public bool HasImages { get; set; }
    }
}
