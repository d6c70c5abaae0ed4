/*
 * Holds a parcel lookup result: jurisdiction and legal description fields, appraised values kept
 * as strings, a not-found flag, and an error list that AddError creates on first use.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Assessor
{
    public class ParcelLookupResponse
    {
        public DateTime EffectiveDate { get; set; }

        public List<string> Errors { get; set; }

        public string NewJurisdiction { get; set; }

        public string OldJurisdiction { get; set; }

        public string Jurisdiction { get; set; }

        public string Block { get; set; }

        public string Lot { get; set; }

        public string Quarter { get; set; }

        public string Range { get; set; }

        public string Section { get; set; }

        public string Township { get; set; }

        public string Subdivision { get; set; }

        public bool ParcelNotFound { get; set; }

        public string ApprLandVal { get; set; }

        public string ApprImpsVal { get; set; }

        public decimal AssessedValue
        {
            get
            {
                decimal assessedValue = 0;
                decimal parsed;
                // Each part counts only if it parses, using the current culture. Land "1000" with
                // improvements "abc" or null gives 1000, and both failing gives 0.
                if (decimal.TryParse(ApprLandVal, out parsed))
                {
                    assessedValue += parsed;
                }

                if (decimal.TryParse(ApprImpsVal, out parsed))
                {
                    assessedValue += parsed;
                }

                return assessedValue;
            }
        }

        public bool HasError
        {
            get
            {
                // A null Errors list makes the comparison false, so a response that never had
                // errors and one with an empty list both report no error.
                return Errors?.Count > 0;
            }
        }

        public void AddError(string error)
        {
            // Creates the list lazily so callers need not set Errors before adding.
            if (this.Errors == null)
            {
                this.Errors = new List<string>();
            }

            this.Errors.Add(error);
        }
    }
}
