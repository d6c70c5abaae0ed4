/*
 * Holds one TaxDistrict with its contact and address details plus its TaxDistrictMillage rows, and
 * converts it to and from the domain entity. Both converters copy the seventeen scalar fields one
 * to one and then build a new child object for each millage row, copying thirteen fields inline
 * rather than calling TaxDistrictMillageDTO's converters. The DTO is the unit that ToXML passes to
 * the shared Serializer, that SaveToXML writes to disk, and that LoadXML and LoadXMLFromFile read
 * back.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class TaxDistrictDTO
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public TaxDistrictDTO()
        {
            // TaxDistrictMillages starts empty so GetDTOFromDomainEntity can add rows to it
            // directly.
            TaxDistrictMillages = new List<TaxDistrictMillageDTO>();
        }
        #endregion
        #region Properties
        public Int64 Id { get; set; }
        /// <summary>
        /// TaxDistrictCode is a nullable int, separate from the Int64 Id; a missing code stays null
        /// through both converters.
        /// </summary>
        public int? TaxDistrictCode { get; set; }
        public string DistrictName { get; set; }
        public string ContactName { get; set; }
        public string ContactEmail { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Phone { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Incorporated is a nullable bool, so it has three states: true, false, or null when not
        /// set.
        /// </summary>
        public bool? Incorporated { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public List<TaxDistrictMillageDTO> TaxDistrictMillages { get; set; }


        /// <summary>
        /// item and item.TaxDistrictMillages must be non-null: the scalar copy reads item.Id first,
        /// and the loop then enumerates the collection.
        /// </summary>
        public static TaxDistrictDTO GetDTOFromDomainEntity(TaxDistrict item)
        {
            var dto = new TaxDistrictDTO();
            dto.Id = item.Id;
            dto.TaxDistrictCode = item.TaxDistrictCode;
            dto.DistrictName = item.DistrictName;
            dto.ContactName = item.ContactName;
            dto.ContactEmail = item.ContactEmail;
            dto.Address1 = item.Address1;
            dto.Address2 = item.Address2;
            dto.City = item.City;
            dto.State = item.State;
            dto.Zip = item.Zip;
            dto.Phone = item.Phone;
            dto.Description = item.Description;
            dto.Incorporated = item.Incorporated;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;

            // This loop copies the same thirteen fields as
            // TaxDistrictMillageDTO.GetDTOFromDomainEntity, so a field added there must be added
            // here and in the reverse loop too. Each row keeps its own TaxDistrictId and is not
            // set from dto.Id; a row holding 5 still holds 5 even under a parent whose Id is 7.
            foreach (var taxdistrictmillage in item.TaxDistrictMillages)
            {
                var insttaxdistrictmillage = new TaxDistrictMillageDTO();
                insttaxdistrictmillage.Id = taxdistrictmillage.Id;
                insttaxdistrictmillage.TaxDistrictId = taxdistrictmillage.TaxDistrictId;
                insttaxdistrictmillage.Year = taxdistrictmillage.Year;
                insttaxdistrictmillage.EntityName = taxdistrictmillage.EntityName;
                // Decimal values are copied exactly, with no rounding or scaling of the millage,
                // commission, factor or report figures.
                insttaxdistrictmillage.MilllageAmount = taxdistrictmillage.MilllageAmount;
                insttaxdistrictmillage.CommissionPercent = taxdistrictmillage.CommissionPercent;
                insttaxdistrictmillage.PayeeName = taxdistrictmillage.PayeeName;
                insttaxdistrictmillage.Factor = taxdistrictmillage.Factor;
                insttaxdistrictmillage.ReportCalc = taxdistrictmillage.ReportCalc;
                insttaxdistrictmillage.CreateByUserId = taxdistrictmillage.CreateByUserId;
                insttaxdistrictmillage.CreateDate = taxdistrictmillage.CreateDate;
                insttaxdistrictmillage.ModifyByUserId = taxdistrictmillage.ModifyByUserId;
                insttaxdistrictmillage.ModifyDate = taxdistrictmillage.ModifyDate;

                dto.TaxDistrictMillages.Add(insttaxdistrictmillage);
            }

            return dto;
        }
        public static TaxDistrict GetDomainEntityFromDTO(TaxDistrictDTO item)
        {
            // Relies on a new TaxDistrict having a non-null TaxDistrictMillages collection, since
            // the loop below adds to it without creating it.
            var taxdistrict = new TaxDistrict();
            taxdistrict.Id = item.Id;
            taxdistrict.TaxDistrictCode = item.TaxDistrictCode;
            taxdistrict.DistrictName = item.DistrictName;
            taxdistrict.ContactName = item.ContactName;
            taxdistrict.ContactEmail = item.ContactEmail;
            taxdistrict.Address1 = item.Address1;
            taxdistrict.Address2 = item.Address2;
            taxdistrict.City = item.City;
            taxdistrict.State = item.State;
            taxdistrict.Zip = item.Zip;
            taxdistrict.Phone = item.Phone;
            taxdistrict.Description = item.Description;
            taxdistrict.Incorporated = item.Incorporated;
            taxdistrict.CreateByUserId = item.CreateByUserId;
            taxdistrict.CreateDate = item.CreateDate;
            taxdistrict.ModifyByUserId = item.ModifyByUserId;
            taxdistrict.ModifyDate = item.ModifyDate;

            // Rows are appended in the DTO's order; an empty list adds none.
            foreach (var taxdistrictmillagedto in item.TaxDistrictMillages)
            {
                var insttaxdistrictmillage = new TaxDistrictMillage();
                insttaxdistrictmillage.Id = taxdistrictmillagedto.Id;
                insttaxdistrictmillage.TaxDistrictId = taxdistrictmillagedto.TaxDistrictId;
                insttaxdistrictmillage.Year = taxdistrictmillagedto.Year;
                insttaxdistrictmillage.EntityName = taxdistrictmillagedto.EntityName;
                insttaxdistrictmillage.MilllageAmount = taxdistrictmillagedto.MilllageAmount;
                insttaxdistrictmillage.CommissionPercent = taxdistrictmillagedto.CommissionPercent;
                insttaxdistrictmillage.PayeeName = taxdistrictmillagedto.PayeeName;
                insttaxdistrictmillage.Factor = taxdistrictmillagedto.Factor;
                insttaxdistrictmillage.ReportCalc = taxdistrictmillagedto.ReportCalc;
                insttaxdistrictmillage.CreateByUserId = taxdistrictmillagedto.CreateByUserId;
                insttaxdistrictmillage.CreateDate = taxdistrictmillagedto.CreateDate;
                insttaxdistrictmillage.ModifyByUserId = taxdistrictmillagedto.ModifyByUserId;
                insttaxdistrictmillage.ModifyDate = taxdistrictmillagedto.ModifyDate;

                taxdistrict.TaxDistrictMillages.Add(insttaxdistrictmillage);
            }

            return taxdistrict;
        }
        public string ToXML()
        {
            // Passes the runtime type from GetType() as the type argument the serializer works
            // from.
            return Serializer.SerializeResponse(this, GetType(),false);
        }

        /// <summary>
        /// An existing destination is deleted first, because File.Move throws IOException if it
        /// exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // write to temp file, then move to final destination
            var temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(temp, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp, file);
            File.Delete(temp);
        }
        public static TaxDistrictDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TaxDistrictDTO>(xml);
        }
        public static TaxDistrictDTO LoadXMLFromFile(string file)
        {
            // The whole file is read into a string first; a missing path throws
            // FileNotFoundException.
            return Serializer.DeserializeResponse<TaxDistrictDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
