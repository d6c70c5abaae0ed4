/*
 * Bundles a fraud alert with the document that matched it and that document's details, and reports
 * which alert value matched. Two equality rules are kept. Equals pairs the document Id with the
 * alert Id. The comparer pairs the document Id with the alert's e-mail, ignoring case under the
 * current culture. Under the comparer, two different alerts for one document that share an e-mail
 * address count as equal, so a set built with it keeps one result per document and address.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.FraudAlert
{
    public class FraudAlertEmailResult : IEquatable<FraudAlertEmailResult>
    {
        public Entities.FraudAlert FraudAlert { get; set; }
        public Document Document { get; set; }
        public DocumentType DocumentType { get; set; }
        public IEnumerable<DocumentTypeField> DocumentTypeFields { get; set; }
        public IEnumerable<DocumentName> DocumentNames { get; set; }
        public IEnumerable<DocumentLegal> DocumentLegals { get; set; }
        public IEnumerable<DocumentReference> DocumentReferences { get; set; }
        public FraudAlertMatchType MatchType { get; set; }
        public string MatchValue
        {
            get
            {
                // A missing alert gives "?" and a match type the switch does not handle gives
                // "??", so the two cases stay distinguishable.
                if (this.FraudAlert == null) return "?";

                switch (MatchType)
                {
                    case FraudAlertMatchType.Name:
                        return this.FraudAlert.FullName;
                    case FraudAlertMatchType.ParcelID:
                        return this.FraudAlert.ParcelId;
                    case FraudAlertMatchType.LegalDescription:
                        return this.FraudAlert.LegalDescription;
                    case FraudAlertMatchType.Address:
                        // Parts are joined with single spaces, and a null part becomes empty, so
                        // "12 Oak St" with no city and zip "33101" gives "12 Oak St  33101" with
                        // two spaces.
                        return this.FraudAlert.Address1 + " " + this.FraudAlert.City + " " + this.FraudAlert.Zip;
                    default:
                        return "??";
                }
            }
        }

        public bool Equals(FraudAlertEmailResult other)
        {
            return this.Document.Id == other.Document.Id && this.FraudAlert.Id == other.FraudAlert.Id;
        }
    }
    /// <summary>
    /// Useful for dictionaries and hashsets because it can be overridden
    /// </summary>
    public class FraudAlertEmailResultEqualityComparer : EqualityComparer<FraudAlertEmailResult>
    {
        public override bool Equals(FraudAlertEmailResult f1, FraudAlertEmailResult f2)
        {
            return f1.Document.Id == f2.Document.Id && String.Equals(f1.FraudAlert.EMail, f2.FraudAlert.EMail, StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode(FraudAlertEmailResult f)
        {
            if (f == null) return 0;
            // The two hashes are combined with XOR; results that are equal under Equals have the
            // same document Id and e-mails that are equal ignoring case, so their hashes match.
            int docIDHash = f.Document.Id.GetHashCode();
            int emailHash = StringComparer.CurrentCultureIgnoreCase.GetHashCode(f.FraudAlert.EMail);
            return docIDHash ^ emailHash;
        }
    }
}
