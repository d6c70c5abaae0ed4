/*
 * Carries one fee and its disbursement rows between the Fee entity and XML text.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO copy every scalar field one to one and rebuild
 * the child list as new objects of the target type, so the two sides share no disbursement
 * instances. ToXML hands this object to the shared Serializer, SaveToXML writes that text to a
 * file by way of a temporary file, and LoadXML and LoadXMLFromFile run the reverse path from a
 * string or a file. The mapping and XML halves share no state, so an entity is mapped to a DTO
 * first and the DTO is then serialized.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class FeeDTO
    {
        /// <summary>
        /// Starts with an empty list so the mapper below can Add without a null check, and a fee
        /// with no disbursements maps to an empty list rather than null.
        /// </summary>
        public FeeDTO()
        {
            FeeDisbursements = new List<FeeDisbursementDTO>();
        }
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string FeeBasedOn { get; set; }
        public int RoundToNearest { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string CalcLog { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal DisburseAmount { get; set; }
        public decimal ReceiptAmount { get; set; }
        public string ProgramControl { get; set; }
        public Nullable<bool> AgentWaive { get; set; }
        public Nullable<bool> RbelmeTroWaive { get; set; }
        public Nullable<long> FeeSequenceId { get; set; }
        public Nullable<bool> Mandatory { get; set; }
        public Nullable<bool> Active { get; set; }
        public string ReportCategory { get; set; }
        /// <summary>
        /// Replaceable through the setter; if it is set to null, GetDomainEntityFromDTO throws
        /// NullReferenceException at its foreach.
        /// </summary>
        public List<FeeDisbursementDTO> FeeDisbursements { get; set; }
      
        /// <summary>
        /// Copies each scalar field unchanged, including Id and the audit fields, then appends one
        /// new FeeDisbursementDTO per entity disbursement. A null item, or a null
        /// item.FeeDisbursements, throws NullReferenceException; an empty collection leaves
        /// FeeDisbursements empty.
        /// </summary>
        public static FeeDTO GetDTOFromDomainEntity(Fee item)
        {
            var dto = new FeeDTO();
            dto.Id = item.Id;
            dto.Code = item.Code;
            dto.Description = item.Description;
            dto.FeeBasedOn = item.FeeBasedOn;
            dto.RoundToNearest = item.RoundToNearest;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.CalcLog = item.CalcLog;
            dto.TotalAmount = item.TotalAmount;
            dto.DisburseAmount = item.DisburseAmount;
            dto.ReceiptAmount = item.ReceiptAmount;
            dto.ProgramControl = item.ProgramControl;
            dto.AgentWaive = item.AgentWaive;
            dto.RbelmeTroWaive = item.RbelmeTroWaive;
            dto.FeeSequenceId = item.FeeSequenceId;
            dto.Mandatory = item.Mandatory;
            dto.Active = item.Active;
            dto.ReportCategory = item.ReportCategory;
            var dtosFeeDisbursements = new FeeDisbursementDTO();
            // Enumeration order is kept: a Fee with Id 7 and disbursements A, B gives a DTO with
            // Id 7 and entries A, B. FeeId is copied as stored rather than set from dto.Id, so
            // each child keeps whatever parent key it already had.
            foreach(var entItem in item.FeeDisbursements)
            {
                // A fresh object per row, so each list entry is distinct and later edits to one
                // DTO row do not touch another.
                dtosFeeDisbursements = new FeeDisbursementDTO();
                dtosFeeDisbursements.Id = entItem.Id;
                dtosFeeDisbursements.FeeId = entItem.FeeId;
                dtosFeeDisbursements.GLNumberId = entItem.GLNumberId;
                dtosFeeDisbursements.StartDate = entItem.StartDate;
                dtosFeeDisbursements.EndDate = entItem.EndDate;
                dtosFeeDisbursements.CreateByUserId = entItem.CreateByUserId;
                dtosFeeDisbursements.CreateDate = entItem.CreateDate;
                dtosFeeDisbursements.ModifyByUserId = entItem.ModifyByUserId;
                dtosFeeDisbursements.ModifyDate = entItem.ModifyDate;
                dtosFeeDisbursements.VariableName = entItem.VariableName;
                dtosFeeDisbursements.BaseValue = entItem.BaseValue;
                dtosFeeDisbursements.DateVariable = entItem.DateVariable;
                dtosFeeDisbursements.FormulaFunction = entItem.FormulaFunction;
                dtosFeeDisbursements.CalcBasedOn = entItem.CalcBasedOn;
                dtosFeeDisbursements.VariableType = entItem.VariableType;
                dtosFeeDisbursements.CalculatedAmount = entItem.CalculatedAmount;
                dtosFeeDisbursements.OverridenAmount = entItem.OverridenAmount;
                dtosFeeDisbursements.Overriden = entItem.Overriden;
                dtosFeeDisbursements.MinAmount = entItem.MinAmount;
                dtosFeeDisbursements.MaxAmount = entItem.MaxAmount;
                dtosFeeDisbursements.AddToTotal = entItem.AddToTotal;
                dtosFeeDisbursements.Disburse = entItem.Disburse;
                dtosFeeDisbursements.ShowToUser = entItem.ShowToUser;
                dtosFeeDisbursements.DisplayOrder = entItem.DisplayOrder;
                dtosFeeDisbursements.CalculationDetail = entItem.CalculationDetail;
                dtosFeeDisbursements.ReportCategory = entItem.ReportCategory;
                dtosFeeDisbursements.CanDefer = entItem.CanDefer;
                dtosFeeDisbursements.GLReMap = entItem.GLReMap;
                dtosFeeDisbursements.GroupText = entItem.GroupText;
                dtosFeeDisbursements.GroupCol = entItem.GroupCol;
                dtosFeeDisbursements.GroupSequence = entItem.GroupSequence;
                dto.FeeDisbursements.Add(dtosFeeDisbursements);
            }
           
            
         
            return dto;
        }

        /// <summary>
        /// Builds a new, detached Fee carrying the DTO's Id; nothing is looked up or checked
        /// against stored data. It needs item.FeeDisbursements to be non-null and a new Fee to
        /// expose a collection it can Add to, since no collection is created here.
        /// </summary>
        public static Fee GetDomainEntityFromDTO(FeeDTO item)
        {

            var ent = new Fee();
            ent.Id = item.Id;
            ent.Code = item.Code;
            ent.Description = item.Description;
            ent.FeeBasedOn = item.FeeBasedOn;
            ent.RoundToNearest = item.RoundToNearest;
            ent.CreateByUserId = item.CreateByUserId;
            ent.CreateDate = item.CreateDate;
            ent.ModifyByUserId = item.ModifyByUserId;
            ent.ModifyDate = item.ModifyDate;
            ent.CalcLog = item.CalcLog;
            ent.TotalAmount = item.TotalAmount;
            ent.DisburseAmount = item.DisburseAmount;
            ent.ReceiptAmount = item.ReceiptAmount;
            ent.ProgramControl = item.ProgramControl;
            ent.AgentWaive = item.AgentWaive;
            ent.RbelmeTroWaive = item.RbelmeTroWaive;
            ent.FeeSequenceId = item.FeeSequenceId;
            ent.Mandatory = item.Mandatory;
            ent.Active = item.Active;
            ent.ReportCategory = item.ReportCategory;

            var entFeeDisbursements = new FeeDisbursement();
            // Mirrors the loop in GetDTOFromDomainEntity field for field, so a DTO round trip
            // gives back the same values and the same child order.
            foreach(var dtoItem in item.FeeDisbursements)
            {
                entFeeDisbursements = new FeeDisbursement();
                entFeeDisbursements.Id = dtoItem.Id;
                entFeeDisbursements.FeeId = dtoItem.FeeId;
                entFeeDisbursements.GLNumberId = dtoItem.GLNumberId;
                entFeeDisbursements.StartDate = dtoItem.StartDate;
                entFeeDisbursements.EndDate = dtoItem.EndDate;
                entFeeDisbursements.CreateByUserId = dtoItem.CreateByUserId;
                entFeeDisbursements.CreateDate = dtoItem.CreateDate;
                entFeeDisbursements.ModifyByUserId = dtoItem.ModifyByUserId;
                entFeeDisbursements.ModifyDate = dtoItem.ModifyDate;
                entFeeDisbursements.VariableName = dtoItem.VariableName;
                entFeeDisbursements.BaseValue = dtoItem.BaseValue;
                entFeeDisbursements.DateVariable = dtoItem.DateVariable;
                entFeeDisbursements.FormulaFunction = dtoItem.FormulaFunction;
                entFeeDisbursements.CalcBasedOn = dtoItem.CalcBasedOn;
                entFeeDisbursements.VariableType = dtoItem.VariableType;
                entFeeDisbursements.CalculatedAmount = dtoItem.CalculatedAmount;
                entFeeDisbursements.OverridenAmount = dtoItem.OverridenAmount;
                entFeeDisbursements.Overriden = dtoItem.Overriden;
                entFeeDisbursements.MinAmount = dtoItem.MinAmount;
                entFeeDisbursements.MaxAmount = dtoItem.MaxAmount;
                entFeeDisbursements.AddToTotal = dtoItem.AddToTotal;
                entFeeDisbursements.Disburse = dtoItem.Disburse;
                entFeeDisbursements.ShowToUser = dtoItem.ShowToUser;
                entFeeDisbursements.DisplayOrder = dtoItem.DisplayOrder;
                entFeeDisbursements.CalculationDetail = dtoItem.CalculationDetail;
                entFeeDisbursements.ReportCategory = dtoItem.ReportCategory;
                entFeeDisbursements.CanDefer = dtoItem.CanDefer;
                entFeeDisbursements.GLReMap = dtoItem.GLReMap;
                entFeeDisbursements.GroupText = dtoItem.GroupText;
                entFeeDisbursements.GroupCol = dtoItem.GroupCol;
                entFeeDisbursements.GroupSequence = dtoItem.GroupSequence;
                ent.FeeDisbursements.Add(entFeeDisbursements);
            }
        
         
            return ent;
        }

        /// <summary>
        /// Passes the runtime type from GetType, so the serializer is given the instance's actual
        /// type rather than a fixed one.
        /// </summary>
        public string ToXML()
        {
            var response = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return response;
        }
        /// <summary>
        /// Serializes first and writes the text to a temporary file before touching the target, so
        /// a failure in serializing or writing leaves any existing target file in place.
        /// </summary>
        public void SaveToXML(string file)
        {
            var data = ToXML();
            // A random file name in the temp folder keeps concurrent saves from writing the same
            // temporary file.
            string path = System.IO.Path.Combine(
             System.IO.Path.GetTempPath(),
            System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(path, data);
            // The two-argument File.Move throws IOException when the destination exists, so the
            // old file is removed first; between this delete and the move the target path briefly
            // does not exist.
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(path, file);
            System.IO.File.Delete(path);
        }
        /// <summary>
        /// The inverse of ToXML for a string already in memory, always read as FeeDTO.
        /// </summary>
        public static FeeDTO LoadXML(string xml)
        {
            var dto = Serializer.DeserializeResponse<FeeDTO>(xml, "");
            return dto;
        }
        /// <summary>
        /// Reads the whole file into memory and then behaves like LoadXML on that text;
        /// File.ReadAllText throws FileNotFoundException if the path does not exist.
        /// </summary>
        public static FeeDTO LoadXMLFromFile(string file)
        {
            string contents = System.IO.File.ReadAllText(file);
            var dto = Serializer.DeserializeResponse<FeeDTO>(contents, "");
            return dto;
        }
    }
}
