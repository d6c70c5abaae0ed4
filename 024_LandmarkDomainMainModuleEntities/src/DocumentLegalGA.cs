/*
 * Adds legal-description calculation to the change-tracked DocumentLegalGA entity.
 * GetLegalIndexField copies Id and every string legal and address field into a new
 * IndexLegalField, and CalculateLegalDocDescription has that copy build the description from a
 * template and an empty-legal rule. The result is then written back to DocLegal.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Linq;

    public partial class DocumentLegalGA : Domain.MainModule.Entities.IDocumentLegalGA
    {
        public void CalculateLegalDocDescription(string template, Domain.MainModule.Entities.Business.EmptyLegalRule emptyLegalRule)
        {
            string _template = template.NullSafeTrim();
            // The copy already holds the current DocLegal, so the calculation starts from the
            // entity's present value.
            var indexField = this.GetLegalIndexField();
            indexField.CalculateLegalDocDescription(_template, emptyLegalRule);
            // Writing through the setter records the old value and marks the entity Modified, but
            // only when the text actually changed.
            this.DocLegal = indexField.DocLegal;
        }


        public Domain.MainModule.Entities.Business.IndexLegalField GetLegalIndexField()
        {
            // Each call builds a new object, so edits to it never reach this entity. DocumentId,
            // GADocumentId and the create and modify fields are not copied.
            return new Domain.MainModule.Entities.Business.IndexLegalField
            {
                Id = this.Id,
                Description = this.Description,
                Legal = this.Legal,
                DocLegal = this.DocLegal,

                CaseNumber = this.CaseNumber,
                ParcelId = this.ParcelId,
                Comment = this.Comment,
                Section = this.Section,
                Township = this.Township,
                Range = this.Range,
                AddressLine1 = this.AddressLine1,
                AddressLine2 = this.AddressLine2,
                StreetNumber = this.StreetNumber,
                StreetName = this.StreetName,
                StreetSuffix = this.StreetSuffix,
                StreetDirection = this.StreetDirection,
                City = this.City,
                State = this.State,
                Zip = this.Zip,
                PlatBook = this.PlatBook,
                PlatPage = this.PlatPage,
                FolioNumber = this.FolioNumber,
                FolioType = this.FolioType,
                Lot = this.Lot,
                Block = this.Block,
                Unit = this.Unit,
                Building = this.Building,
                Subdivision = this.Subdivision,
                Period = this.Period,
                Week = this.Week,
                Apt = this.Apt,
                Tract = this.Tract,
                Phase = this.Phase,
                LandLot = this.LandLot,
                District = this.District,
                PropertySection = this.PropertySection,
                Condo = this.Condo,
                SUBID = this.SUBID,
            };
        }

    }
}
