using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.Collections.Generic;
using System;
namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Transfer form of a single disbursement line of a document fee. The public parameterless
    /// constructor and settable properties are what XML deserialization needs to rebuild it.
    /// </summary>
    public class DocumentFeeDisbursementDTO
    {
        public DocumentFeeDisbursementDTO() { }
        
        public long Id { get; set; }
        public long? DocumentFeeId { get; set; }
        public long? FeeDisbursementId { get; set; }
        public long? GLNumberId { get; set; }
        public decimal TotalDisbursement { get; set; }
        public decimal AmountPaid { get; set; }
        public decimal AmountOutstanding { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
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
        public decimal? AmountPaidCR { get; set; }
        public decimal? AmountOutstandingCR { get; set; }

        /// <summary>
        /// Maps Domain Entity To DTO
        /// </summary>
        /// <param name="item">Domain Entity</param>
        public static DocumentFeeDisbursementDTO GetDTOFromDomainEntity(DocumentFeeDisbursement item)
        {
            // A null item throws NullReferenceException. Every field is copied one for one with no
            // checks, so for example a line with MinAmount 10 and MaxAmount 5 passes through
            // unchanged. The CR amounts stay null when null.
            return new DocumentFeeDisbursementDTO() { Id = item.Id, DocumentFeeId = item.DocumentFeeId, FeeDisbursementId = item.FeeDisbursementId, GLNumberId = item.GLNumberId, TotalDisbursement = item.TotalDisbursement, AmountPaid = item.AmountPaid, AmountOutstanding = item.AmountOutstanding, CreateByUserId = item.CreateByUserId, CreateDate = item.CreateDate, ModifyByUserId = item.ModifyByUserId, ModifyDate = item.ModifyDate, VariableName = item.VariableName, BaseValue = item.BaseValue, DateVariable = item.DateVariable, FormulaFunction = item.FormulaFunction, CalcBasedOn = item.CalcBasedOn, VariableType = item.VariableType, CalculatedAmount = item.CalculatedAmount, OverridenAmount = item.OverridenAmount, Overriden = item.Overriden, MinAmount = item.MinAmount, MaxAmount = item.MaxAmount, AddToTotal = item.AddToTotal, Disburse = item.Disburse, ShowToUser = item.ShowToUser, DisplayOrder = item.DisplayOrder, CalculationDetail = item.CalculationDetail, AmountPaidCR = item.AmountPaidCR, AmountOutstandingCR = item.AmountOutstandingCR };
        }
        /// <summary>
        /// Maps DTO to Domain Entity
        /// </summary>
        /// <param name="item">DTO Object</param>
        public static DocumentFeeDisbursement GetDomainEntityFromDTO(DocumentFeeDisbursementDTO item)
        {

                // Mirrors GetDTOFromDomainEntity exactly. Both initializers must list the same
                // fields, or a value is lost on the round trip from entity to DTO and back.
                return new DocumentFeeDisbursement() { Id = item.Id, DocumentFeeId = item.DocumentFeeId, FeeDisbursementId = item.FeeDisbursementId, GLNumberId = item.GLNumberId, TotalDisbursement = item.TotalDisbursement, AmountPaid = item.AmountPaid, AmountOutstanding = item.AmountOutstanding, CreateByUserId = item.CreateByUserId, CreateDate = item.CreateDate, ModifyByUserId = item.ModifyByUserId, ModifyDate = item.ModifyDate, VariableName = item.VariableName, BaseValue = item.BaseValue, DateVariable = item.DateVariable, FormulaFunction = item.FormulaFunction, CalcBasedOn = item.CalcBasedOn, VariableType = item.VariableType, CalculatedAmount = item.CalculatedAmount, OverridenAmount = item.OverridenAmount, Overriden = item.Overriden, MinAmount = item.MinAmount, MaxAmount = item.MaxAmount, AddToTotal = item.AddToTotal, Disburse = item.Disburse, ShowToUser = item.ShowToUser, DisplayOrder = item.DisplayOrder, CalculationDetail = item.CalculationDetail, AmountPaidCR = item.AmountPaidCR, AmountOutstandingCR = item.AmountOutstandingCR };
        
        }

#region Additional Functionality

		/// <summary>
		/// Serializes the object to XML
		/// </summary>
		public string ToXML()
		{
			// The XML holds the public properties of this object, so renaming a property changes
			// the element names and breaks files saved earlier.
			return Serializer.SerializeResponse(this, this.GetType(), false, "");
		}
		/// <summary>
		/// Serializes the object to XML to the specified file
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			//Write to Temp file and Move so as to prevent corruption
			var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(tempFile, xml);
			// File.Move throws if the target file already exists, so an existing file is removed
			// first.
			if (File.Exists(file))
				File.Delete(file);
			File.Move(tempFile, file);
			File.Delete(tempFile);
		}

		/// <summary>
		/// Deserializes the specified xml to an object
		/// </summary>
		public static DocumentFeeDisbursementDTO LoadXML(string xml)
		{
			// The empty string passed here must match the one ToXML passes, or the round trip may
			// not read back.
			var response =  Serializer.DeserializeResponse<DocumentFeeDisbursementDTO>(xml, "");

			return response;
			
		}
		/// <summary>
		/// Deserializes the specified file to an object
		/// </summary>
		public static DocumentFeeDisbursementDTO LoadXMLFromFile(string file)
		{
			// File.ReadAllText detects the encoding from the byte order mark and falls back to
			// UTF-8. It throws if the file is missing.
			return LoadXML(File.ReadAllText(file));
		}
#endregion
    }
    
    /// <summary>
    /// Wrapper so a list of disbursement lines can be serialized as a single XML root. Items is
    /// never null after construction.
    /// </summary>
    public class DocumentFeeDisbursementDTOs
    {
        public DocumentFeeDisbursementDTOs()
        {
             Items = new List<DocumentFeeDisbursementDTO>();
        }
        
        public List<DocumentFeeDisbursementDTO> Items { get; set; }
        
        /// <summary>
        /// Maps Domain Entity To DTO
        /// </summary>
        /// <param name="DocumentFeeDisbursements">DocumentFeeDisbursements as Domain Entities List</param>
        public static DocumentFeeDisbursementDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentFeeDisbursement> DocumentFeeDisbursements)
        {

            DocumentFeeDisbursementDTOs dtos = new DocumentFeeDisbursementDTOs();
            DocumentFeeDisbursementDTO dto = null;
            // Output order follows the input enumeration. An empty input gives an empty Items
            // list, while a null input throws.
            foreach(DocumentFeeDisbursement item in DocumentFeeDisbursements) 
            {
                dto = DocumentFeeDisbursementDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }
            
            return dtos;
        }
        /// <summary>
        /// Maps DocumentFeeDisbursements DTOs To Domain Entities
        /// </summary>
        /// <param name="dtos">DTO Object</param>
        public List<DocumentFeeDisbursement> GetDomainEntitiesFromDTOs(DocumentFeeDisbursementDTOs dtos)
        {
            List<DocumentFeeDisbursement> items = new List<DocumentFeeDisbursement>();
            DocumentFeeDisbursement entity = null;
            // Only the dtos argument is read; the instance the method is called on is not used. A
            // null dtos or a null Items list throws.
            foreach (DocumentFeeDisbursementDTO dto in dtos.Items)
            {
                entity = DocumentFeeDisbursementDTO.GetDomainEntityFromDTO(dto);

                items.Add(entity);
            }
            return items;
        }
        
#region Additional Functionality

		/// <summary>
		/// Serializes the object to XML
		/// </summary>
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false, "");
		}
		/// <summary>
		/// Serializes the object to XML to the specified file
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();
			//Write to Temp file and Move so as to prevent corruption
			var tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(tempFile, xml);
			// File.Move throws if the target file already exists, so repeated saves to one path
			// remove the old file first.
			if (File.Exists(file))
				File.Delete(file);
			File.Move(tempFile, file);
			File.Delete(tempFile);
		}

		/// <summary>
		/// Deserializes the specified xml to an object
		/// </summary>
		public static DocumentFeeDisbursementDTOs LoadXML(string xml)
		{
			var response =  Serializer.DeserializeResponse<DocumentFeeDisbursementDTOs>(xml, "");

			return response;
			
		}
		/// <summary>
		/// Deserializes the specified file to an object
		/// </summary>
		public static DocumentFeeDisbursementDTOs LoadXMLFromFile(string file)
		{
			return LoadXML(File.ReadAllText(file));
		}
#endregion
    }
}
