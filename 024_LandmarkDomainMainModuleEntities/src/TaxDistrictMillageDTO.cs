/*
 * Represents one TaxDistrictMillage row as a serializable object and copies its thirteen fields
 * one to one to and from the domain entity. TaxDistrictDTO copies the same fields inline for its
 * child rows instead of calling these methods, so both places need the same change when a field is
 * added. ToXML passes the object to the shared Serializer, and SaveToXML, LoadXML and
 * LoadXMLFromFile move that text to and from disk or a string.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class TaxDistrictMillageDTO
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public TaxDistrictMillageDTO()
        {
        }
        #endregion
        #region Properties
        public Int64 Id { get; set; }
        /// <summary>
        /// TaxDistrictId is a non-nullable Int64, so a row where it is never set carries 0 rather
        /// than null.
        /// </summary>
        public Int64 TaxDistrictId { get; set; }
        public int? Year { get; set; }
        public string EntityName { get; set; }
        /// <summary>
        /// The decimal fields are nullable; the converters copy nulls and numbers alike without
        /// rounding, so 12.3456 stays 12.3456.
        /// </summary>
        public decimal? MilllageAmount { get; set; }
        public decimal? CommissionPercent { get; set; }
        public string PayeeName { get; set; }
        public decimal? Factor { get; set; }
        public decimal? ReportCalc { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        #endregion
        #region Behaviors

        /// <summary>
        /// Convert a TaxDistrictMillage domain entity into a TaxDistrictMillageDTO.
        /// </summary>
        public static TaxDistrictMillageDTO GetDTOFromDomainEntity(TaxDistrictMillage item)
        {
            // item must not be null, since item.Id is read first.
            var dto = new TaxDistrictMillageDTO();
            dto.Id = item.Id;
            dto.TaxDistrictId = item.TaxDistrictId;
            dto.Year = item.Year;
            dto.EntityName = item.EntityName;
            dto.MilllageAmount = item.MilllageAmount;
            dto.CommissionPercent = item.CommissionPercent;
            dto.PayeeName = item.PayeeName;
            dto.Factor = item.Factor;
            dto.ReportCalc = item.ReportCalc;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;

            return dto;
        }

        public static TaxDistrictMillage GetDomainEntityFromDTO(TaxDistrictMillageDTO item)
        {
            // Builds a new entity on each call; nothing here checks that TaxDistrictId refers to
            // an existing district.
            var dto = new TaxDistrictMillage();
            dto.Id = item.Id;
            dto.TaxDistrictId = item.TaxDistrictId;
            dto.Year = item.Year;
            dto.EntityName = item.EntityName;
            dto.MilllageAmount = item.MilllageAmount;
            dto.CommissionPercent = item.CommissionPercent;
            dto.PayeeName = item.PayeeName;
            dto.Factor = item.Factor;
            dto.ReportCalc = item.ReportCalc;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            return dto;
        }
        public string ToXML()
        {
            // Uses the runtime type from GetType() as the serializer's type argument.
            return Serializer.SerializeResponse(this, GetType(),false);
        }

        /// <summary>
        /// An existing target file is deleted first, because File.Move will not overwrite it.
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
        public static TaxDistrictMillageDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<TaxDistrictMillageDTO>(xml);
        }
        public static TaxDistrictMillageDTO LoadXMLFromFile(string file)
        {
            // File.ReadAllText throws FileNotFoundException for a missing path before the
            // serializer runs.
            return Serializer.DeserializeResponse<TaxDistrictMillageDTO>(File.ReadAllText(file));
        }
        #endregion
    }
}
