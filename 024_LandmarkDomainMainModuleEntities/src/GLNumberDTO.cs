/*
 * Carries a GLNumber record and its DocumentFeeDisbursement children as a plain serializable
 * object, and converts in both directions between it and the GLNumber domain entity.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO copy each of the twenty scalar properties one
 * by one and rebuild the child list with freshly created objects, so the two sides never share
 * child instances. ToXML, SaveToXML, LoadXML and LoadXMLFromFile pass the object through the
 * shared Serializer, so text from ToXML or a file written by SaveToXML is what the loaders take
 * back in. No method keeps state beyond the instance's own properties.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Property names match those of GLNumber one for one, so each mapping line pairs the same name
    /// on both sides; a new property has to be added here, in both mapping methods, and on the
    /// entity for it to survive a round trip.
    /// </summary>
    public class GLNumberDTO
    {
        /// <summary>
        /// The child list starts empty rather than null, which GetDTOFromDomainEntity relies on
        /// because it calls Add on it directly, and which lets callers iterate a fresh DTO without
        /// a null check.
        /// </summary>
        public GLNumberDTO()
        {
            DocumentFeeDisbursements = new List<DocumentFeeDisbursementDTO>();
        }    
    
        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string GLNumber1 { get; set; }
        public Nullable<long> DebitGLId { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string ReportCategory { get; set; }
        public Nullable<long> AgentId { get; set; }
        public string AccountNumber { get; set; }
        public string FundNumber { get; set; }
        public string CostCenter { get; set; }
        public string Bars { get; set; }
        public string Location { get; set; }
        public string RefNumber1 { get; set; }
        public string RefNumber2 { get; set; }
        public string RefNumber3 { get; set; }
        public string RefNumber4 { get; set; }

        /// <summary>
        /// The setter is public, so the list can be replaced or set to null after construction;
        /// GetDomainEntityFromDTO iterates it without a check, so a null here makes that call throw
        /// NullReferenceException.
        /// </summary>
        public List<DocumentFeeDisbursementDTO> DocumentFeeDisbursements { get; set; }
        /// <summary>
        /// Builds a new DTO from the entity; item and item.DocumentFeeDisbursements must both be
        /// non-null, or the property reads or the foreach throw NullReferenceException. An entity
        /// with no children yields a DTO whose list is empty, not null.
        /// </summary>
        public static GLNumberDTO GetDTOFromDomainEntity(GLNumber item)
        {
            GLNumberDTO DTOObject = new GLNumberDTO();
            DTOObject.Id = item.Id;
            DTOObject.Code = item.Code;
            DTOObject.Description = item.Description;
            DTOObject.GLNumber1 = item.GLNumber1;
            DTOObject.DebitGLId = item.DebitGLId;
            DTOObject.CreateByUserId = item.CreateByUserId;
            DTOObject.CreateDate = item.CreateDate;
            DTOObject.ModifyByUserId = item.ModifyByUserId;
            DTOObject.ModifyDate = item.ModifyDate;
            DTOObject.ReportCategory = item.ReportCategory;
            DTOObject.AgentId = item.AgentId;
            DTOObject.AccountNumber = item.AccountNumber;
            DTOObject.FundNumber = item.FundNumber;
            DTOObject.CostCenter = item.CostCenter;
            DTOObject.Bars = item.Bars;
            DTOObject.Location = item.Location;
            DTOObject.RefNumber1 = item.RefNumber1;
            DTOObject.RefNumber2 = item.RefNumber2;
            DTOObject.RefNumber3 = item.RefNumber3;
            DTOObject.RefNumber4 = item.RefNumber4;




            // Declared once outside the loop but assigned a new instance on every pass, so each
            // element added to the list is a distinct object even though the variable is reused.
            DocumentFeeDisbursementDTO documentFeeDisbursementDTOObject;
            // Children are appended in the order the entity's collection enumerates them, so an
            // entity with three disbursements gives a DTO list of three entries in the same
            // sequence.
            foreach (DocumentFeeDisbursement documentFeeDisbursement in item.DocumentFeeDisbursements)
            {
                documentFeeDisbursementDTOObject = new DocumentFeeDisbursementDTO();
                documentFeeDisbursementDTOObject.Id = documentFeeDisbursement.Id;
                documentFeeDisbursementDTOObject.DocumentFeeId = documentFeeDisbursement.DocumentFeeId;
                documentFeeDisbursementDTOObject.FeeDisbursementId = documentFeeDisbursement.FeeDisbursementId;
                // GLNumberId is copied from the child as stored and is not reset to this
                // GLNumber's Id, so a child whose GLNumberId differs from the parent keeps its own
                // value.
                documentFeeDisbursementDTOObject.GLNumberId = documentFeeDisbursement.GLNumberId;
                documentFeeDisbursementDTOObject.TotalDisbursement = documentFeeDisbursement.TotalDisbursement;
                documentFeeDisbursementDTOObject.AmountPaid = documentFeeDisbursement.AmountPaid;
                documentFeeDisbursementDTOObject.AmountOutstanding = documentFeeDisbursement.AmountOutstanding;
                documentFeeDisbursementDTOObject.CreateByUserId = documentFeeDisbursement.CreateByUserId;
                documentFeeDisbursementDTOObject.CreateDate = documentFeeDisbursement.CreateDate;
                documentFeeDisbursementDTOObject.ModifyByUserId = documentFeeDisbursement.ModifyByUserId;
                documentFeeDisbursementDTOObject.ModifyDate = documentFeeDisbursement.ModifyDate;
                documentFeeDisbursementDTOObject.VariableName = documentFeeDisbursement.VariableName;
                documentFeeDisbursementDTOObject.BaseValue = documentFeeDisbursement.BaseValue;
                documentFeeDisbursementDTOObject.DateVariable = documentFeeDisbursement.DateVariable;
                documentFeeDisbursementDTOObject.FormulaFunction = documentFeeDisbursement.FormulaFunction;
                documentFeeDisbursementDTOObject.CalcBasedOn = documentFeeDisbursement.CalcBasedOn;
                documentFeeDisbursementDTOObject.VariableType = documentFeeDisbursement.VariableType;
                documentFeeDisbursementDTOObject.CalculatedAmount = documentFeeDisbursement.CalculatedAmount;
                // The computed amount, the overridden amount and the Overriden flag are all
                // carried across unchanged; no choice between the two amounts is made during
                // mapping.
                documentFeeDisbursementDTOObject.OverridenAmount = documentFeeDisbursement.OverridenAmount;
                documentFeeDisbursementDTOObject.Overriden = documentFeeDisbursement.Overriden;
                documentFeeDisbursementDTOObject.MinAmount = documentFeeDisbursement.MinAmount;
                documentFeeDisbursementDTOObject.MaxAmount = documentFeeDisbursement.MaxAmount;
                documentFeeDisbursementDTOObject.AddToTotal = documentFeeDisbursement.AddToTotal;
                documentFeeDisbursementDTOObject.Disburse = documentFeeDisbursement.Disburse;
                documentFeeDisbursementDTOObject.ShowToUser = documentFeeDisbursement.ShowToUser;
                documentFeeDisbursementDTOObject.DisplayOrder = documentFeeDisbursement.DisplayOrder;
                documentFeeDisbursementDTOObject.CalculationDetail = documentFeeDisbursement.CalculationDetail;
                // The CR amounts are copied next to AmountPaid and AmountOutstanding and are not
                // derived from them, so all four values pass through exactly as the entity holds
                // them.
                documentFeeDisbursementDTOObject.AmountPaidCR = documentFeeDisbursement.AmountPaidCR;
                documentFeeDisbursementDTOObject.AmountOutstandingCR = documentFeeDisbursement.AmountOutstandingCR;

                // Appends to the list created by the constructor; the new DTO holds the only
                // references to these child objects.
                DTOObject.DocumentFeeDisbursements.Add(documentFeeDisbursementDTOObject);
            }

            return DTOObject;
        }

        /// <summary>
        /// Builds a fresh GLNumber from the DTO, the reverse of GetDTOFromDomainEntity; item and
        /// its DocumentFeeDisbursements list must be non-null. Because Id, CreateByUserId and
        /// CreateDate are copied like every other property, the result carries the DTO's identity
        /// and audit values rather than new ones.
        /// </summary>
        public static GLNumber GetDomainEntityFromDTO(GLNumberDTO item)
        {
            GLNumber domainObject = new GLNumber();



            domainObject.Id = item.Id;
            domainObject.Code = item.Code;
            domainObject.Description = item.Description;
            domainObject.GLNumber1 = item.GLNumber1;
            domainObject.DebitGLId = item.DebitGLId;
            domainObject.CreateByUserId = item.CreateByUserId;
            domainObject.CreateDate = item.CreateDate;
            domainObject.ModifyByUserId = item.ModifyByUserId;
            domainObject.ModifyDate = item.ModifyDate;
            domainObject.ReportCategory = item.ReportCategory;
            domainObject.AgentId = item.AgentId;
            domainObject.AccountNumber = item.AccountNumber;
            domainObject.FundNumber = item.FundNumber;
            domainObject.CostCenter = item.CostCenter;
            domainObject.Bars = item.Bars;
            domainObject.Location = item.Location;
            domainObject.RefNumber1 = item.RefNumber1;
            domainObject.RefNumber2 = item.RefNumber2;
            domainObject.RefNumber3 = item.RefNumber3;
            domainObject.RefNumber4 = item.RefNumber4;




            DocumentFeeDisbursement documentFeeDisbursementObject;
            // Each DTO child becomes a new DocumentFeeDisbursement with the same fields as the
            // forward mapping copies, so going entity to DTO to entity reproduces every one of
            // these values.
            foreach (DocumentFeeDisbursementDTO documentFeeDisbursement in item.DocumentFeeDisbursements)
            {
                documentFeeDisbursementObject = new DocumentFeeDisbursement();

                documentFeeDisbursementObject.Id = documentFeeDisbursement.Id;
                documentFeeDisbursementObject.DocumentFeeId = documentFeeDisbursement.DocumentFeeId;
                documentFeeDisbursementObject.FeeDisbursementId = documentFeeDisbursement.FeeDisbursementId;
                documentFeeDisbursementObject.GLNumberId = documentFeeDisbursement.GLNumberId;
                documentFeeDisbursementObject.TotalDisbursement = documentFeeDisbursement.TotalDisbursement;
                documentFeeDisbursementObject.AmountPaid = documentFeeDisbursement.AmountPaid;
                documentFeeDisbursementObject.AmountOutstanding = documentFeeDisbursement.AmountOutstanding;
                documentFeeDisbursementObject.CreateByUserId = documentFeeDisbursement.CreateByUserId;
                documentFeeDisbursementObject.CreateDate = documentFeeDisbursement.CreateDate;
                documentFeeDisbursementObject.ModifyByUserId = documentFeeDisbursement.ModifyByUserId;
                documentFeeDisbursementObject.ModifyDate = documentFeeDisbursement.ModifyDate;
                documentFeeDisbursementObject.VariableName = documentFeeDisbursement.VariableName;
                documentFeeDisbursementObject.BaseValue = documentFeeDisbursement.BaseValue;
                documentFeeDisbursementObject.DateVariable = documentFeeDisbursement.DateVariable;
                documentFeeDisbursementObject.FormulaFunction = documentFeeDisbursement.FormulaFunction;
                documentFeeDisbursementObject.CalcBasedOn = documentFeeDisbursement.CalcBasedOn;
                documentFeeDisbursementObject.VariableType = documentFeeDisbursement.VariableType;
                documentFeeDisbursementObject.CalculatedAmount = documentFeeDisbursement.CalculatedAmount;
                documentFeeDisbursementObject.OverridenAmount = documentFeeDisbursement.OverridenAmount;
                documentFeeDisbursementObject.Overriden = documentFeeDisbursement.Overriden;
                documentFeeDisbursementObject.MinAmount = documentFeeDisbursement.MinAmount;
                documentFeeDisbursementObject.MaxAmount = documentFeeDisbursement.MaxAmount;
                documentFeeDisbursementObject.AddToTotal = documentFeeDisbursement.AddToTotal;
                documentFeeDisbursementObject.Disburse = documentFeeDisbursement.Disburse;
                documentFeeDisbursementObject.ShowToUser = documentFeeDisbursement.ShowToUser;
                documentFeeDisbursementObject.DisplayOrder = documentFeeDisbursement.DisplayOrder;
                documentFeeDisbursementObject.CalculationDetail = documentFeeDisbursement.CalculationDetail;
                documentFeeDisbursementObject.AmountPaidCR = documentFeeDisbursement.AmountPaidCR;
                documentFeeDisbursementObject.AmountOutstandingCR = documentFeeDisbursement.AmountOutstandingCR;
                // Adds into the collection the new GLNumber exposes, so that collection must
                // already be non-null right after construction or this line throws.
                domainObject.DocumentFeeDisbursements.Add(documentFeeDisbursementObject);
            }
            return domainObject;
        }
        /// <summary>
        /// Passes the runtime type from GetType rather than a fixed typeof(GLNumberDTO), so the
        /// serializer is given the instance's actual type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// The XML goes to a randomly named temp file first and is moved to the target only after
        /// the write completes. If the write fails, the target path is left untouched. On .NET
        /// Framework, File.Move throws IOException if the target already exists, so an existing
        /// target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            // Serializing happens before any file is touched, so an exception from the serializer
            // leaves both the temp folder and the target file as they were.
            string xmlObject = ToXML();

            // GetRandomFileName only produces a name that is unlikely to clash in the shared temp
            // folder; it creates no file, and WriteAllText below creates it.
            string savePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(savePath, xmlObject);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(savePath, file);
            File.Delete(savePath);
        }

        /// <summary>
        /// Parses XML text, such as the output of ToXML, into a new GLNumberDTO through the shared
        /// Serializer.
        /// </summary>
        public static GLNumberDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<GLNumberDTO>(xml, "");
        }

        /// <summary>
        /// Reads the whole file into memory and parses it the same way LoadXML does; a missing file
        /// makes File.ReadAllText throw FileNotFoundException before any parsing starts.
        /// </summary>
        public static GLNumberDTO LoadXMLFromFile(string file)
        {
            string xml = File.ReadAllText(file);

            return Serializer.DeserializeResponse<GLNumberDTO>(xml, "");
        }
    }
}
