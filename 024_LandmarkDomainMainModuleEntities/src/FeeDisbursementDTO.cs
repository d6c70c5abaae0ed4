/*
 * Holds fee disbursement data as a flat set of public settable properties and moves it between the
 * FeeDisbursement domain entity and XML. GetDTOFromDomainEntity and GetDomainEntityFromDTO assign
 * the same 31 properties in opposite directions, so a property added to the DTO or entity must be
 * added to both initializers or it silently drops out of every round trip. ToXML and LoadXML go
 * through the shared Serializer with the same empty-string argument, and SaveToXML and
 * LoadXMLFromFile wrap them with file access.
 */
using System;
using System.IO;

using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.Domain.MainModule.Entities;
using System.Linq.Expressions;

namespace Landmark.Domain.MainModule.Entities
{
    public class FeeDisbursementDTO
    {
        /// <summary>
        /// The mapping methods build instances through this parameterless constructor with object
        /// initializers; every property stays at its default until assigned.
        /// </summary>
        public FeeDisbursementDTO()
        {
        }  
      
        public long Id { get; set; }
        public long? FeeId { get; set; }
        public long? GLNumberId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// Unlike the create fields, the modify user and date are nullable, and both mappings pass
        /// a null through unchanged.
        /// </summary>
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string VariableName { get; set; }
        public decimal BaseValue { get; set; }
        public DateTime DateVariable { get; set; }
        public string FormulaFunction { get; set; }
        public string CalcBasedOn { get; set; }
        public int VariableType { get; set; }
        public decimal CalculatedAmount { get; set; }
        public decimal OverridenAmount { get; set; }
        public bool Overriden { get; set; }
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public bool AddToTotal { get; set; }
        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public int DisplayOrder { get; set; }
        public string CalculationDetail { get; set; }
        public string ReportCategory { get; set; }
        public bool? CanDefer { get; set; }
        public int? GLReMap { get; set; }
        public string GroupText { get; set; }
        public int? GroupCol { get; set; }
        public int? GroupSequence { get; set; }

        /// <summary>
        /// Builds a new DTO by assigning each property from the same-named entity property; strings
        /// and other reference values are assigned, not cloned, so the DTO and entity share them.
        /// </summary>
        public static FeeDisbursementDTO GetDTOFromDomainEntity(FeeDisbursement item)
        {
            FeeDisbursementDTO dto = new FeeDisbursementDTO
            {
                Id = item.Id,
                FeeId = item.FeeId,
                GLNumberId = item.GLNumberId,
                StartDate = item.StartDate,
                EndDate = item.EndDate,
                CreateByUserId = item.CreateByUserId,
                CreateDate= item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                VariableName = item.VariableName,
                BaseValue = item.BaseValue,
                DateVariable = item.DateVariable,
                FormulaFunction = item.FormulaFunction,
                CalcBasedOn = item.CalcBasedOn,
                VariableType = item.VariableType,
                CalculatedAmount = item.CalculatedAmount,
                OverridenAmount = item.OverridenAmount,
                Overriden = item.Overriden,
                MinAmount = item.MinAmount,
                MaxAmount = item.MaxAmount,
                AddToTotal = item.AddToTotal,
                Disburse = item.Disburse,
                ShowToUser = item.ShowToUser,
                DisplayOrder = item.DisplayOrder,
                CalculationDetail = item.CalculationDetail,
                ReportCategory = item.ReportCategory,
                CanDefer = item.CanDefer,
                GLReMap = item.GLReMap,
                GroupText = item.GroupText,
                GroupCol = item.GroupCol,
                GroupSequence = item.GroupSequence

            };
            return dto;
        }
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity: a round trip from entity to DTO and back yields a new
        /// entity with the same 31 property values, while any entity member not listed here is left
        /// at its default.
        /// </summary>
        public static FeeDisbursement GetDomainEntityFromDTO(FeeDisbursementDTO item)
        {
            FeeDisbursement ent = new FeeDisbursement
            {
                Id = item.Id,
                FeeId = item.FeeId,
                GLNumberId = item.GLNumberId,
                StartDate = item.StartDate,
                EndDate = item.EndDate,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                VariableName = item.VariableName,
                BaseValue = item.BaseValue,
                DateVariable = item.DateVariable,
                FormulaFunction = item.FormulaFunction,
                CalcBasedOn = item.CalcBasedOn,
                VariableType = item.VariableType,
                CalculatedAmount = item.CalculatedAmount,
                OverridenAmount = item.OverridenAmount,
                Overriden = item.Overriden,
                MinAmount = item.MinAmount,
                MaxAmount = item.MaxAmount,
                AddToTotal = item.AddToTotal,
                Disburse = item.Disburse,
                ShowToUser = item.ShowToUser,
                DisplayOrder = item.DisplayOrder,
                CalculationDetail = item.CalculationDetail,
                ReportCategory = item.ReportCategory,
                CanDefer = item.CanDefer,
                GLReMap = item.GLReMap,
                GroupText = item.GroupText,
                GroupCol = item.GroupCol,
                GroupSequence = item.GroupSequence

            };

            return ent;
        }


        #region XML
        /// <summary>
        /// Passes the runtime type from GetType, so a derived instance is serialized as its own
        /// type; the false and empty-string arguments go to Serializer unchanged.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(
                this,
                GetType(),
                false,
                string.Empty);
        }
        /// <summary>
        /// ToXML runs before any file is touched, so a serialization failure leaves the target as
        /// it was; File.Copy with overwrite true replaces an existing target. If the write or copy
        /// throws, the Delete step is not reached and the temp file remains.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // save safely -- write to a temp file first, then copy that to the
            // real file.
            string tmpfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(tmpfile, xml);
            File.Copy(tmpfile, file, true);// copy the file into place
            File.Delete(tmpfile);   // Don't leave garbage lying around
        }


        public static FeeDisbursementDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTO>(xml, string.Empty);
        }

        /// <summary>
        /// Reads the whole file as text and then parses it exactly as LoadXML does;
        /// File.ReadAllText throws if the file is missing, so no DTO is returned in that case.
        /// </summary>
        public static FeeDisbursementDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<FeeDisbursementDTO>(
                File.ReadAllText(file),
                string.Empty);
        }


        #endregion

    }
}
