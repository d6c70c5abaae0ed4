using System;

namespace Landmark.Domain.MainModule.Entities
{

    /// <summary>
    /// One ledger posting for a receipt, with the escrow balance before, the amount applied and the
    /// balance after. Most members are nullable, so a posting may carry only the keys that apply to
    /// it.
    /// </summary>
    public class ReceiptGLDTO
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptGLDTO()
        {
        }

        public long Id { get; set; }
        public long? ReceiptId { get; set; }
        public long? DocumentFeeId { get; set; }
        public long? FeeId { get; set; }
        public long? FeeGLId { get; set; }
        public long? ReceiptPaymentId { get; set; }
        public long? PaymentTypeId { get; set; }
        public string PaymentRefNum { get; set; }
        public long? PaymentGLId { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? ReceiptDate { get; set; }
        public long? ReceiptByUserId { get; set; }
        public bool? ReverseEntry { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public long? DocumentID { get; set; }
        public long? DocumentFeeDisbursementId { get; set; }
        public long? OrderId { get; set; }
        public long? DeferredOrderId { get; set; }
        public long? AgentId { get; set; }
        public decimal? EscrowBalanceBefore { get; set; }
        public decimal? EscrowAmountApplied { get; set; }
        public decimal? EscrowBalanceAfter { get; set; }
        public string Location { get; set; }
        public int? ACHHoldStatus { get; set; }
        public DateTime? ACHPrevCashierDate { get; set; }
        public long? ACHPrevCasheirByID { get; set; }
        public long? FeeGLAgentId { get; set; }
        public bool? NSF { get; set; }
        public long? ReverseId { get; set; }

        /// <summary>
        /// Gets or sets the CheckRequest identifier.
        /// </summary>
        /// <value>
        /// The CheckRequest identifier.
        /// </value>
        public long? CheckRequestId { get; set; }

        /// <summary>
        /// Gets or sets the close out id.
        /// </summary>
        /// <value>
        /// The close out id.
        /// </value>
        public long? CloseOutId { get; set; }

        /// <summary>
        /// Gets the  data transfer object from the domain entity.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>ReceiptGLDTO</returns>
        public static ReceiptGLDTO GetDTOFromDomainEntity(ReceiptGL item)
        {
            // A flat copy of every column, field by field. A column added to ReceiptGL must be
            // added here and in GetDomainEntityFromDTO, or it is silently dropped in that
            // direction. A null item throws NullReferenceException.
            return new ReceiptGLDTO()
            {
                 Id = item.Id
                ,ReceiptId = item.ReceiptId
                ,DocumentFeeId = item.DocumentFeeId
                ,FeeId = item.FeeId
                ,FeeGLId = item.FeeGLId
                ,ReceiptPaymentId = item.ReceiptPaymentId
                ,PaymentTypeId = item.PaymentTypeId
                ,PaymentRefNum = item.PaymentRefNum
                ,PaymentGLId = item.PaymentGLId
                ,Amount = item.Amount
                ,ReceiptDate = item.ReceiptDate
                ,ReceiptByUserId = item.ReceiptByUserId
                ,ReverseEntry = item.ReverseEntry
                ,CreateByUserId = item.CreateByUserId
                ,CreateDate = item.CreateDate
                ,ModifyByUserId = item.ModifyByUserId
                ,ModifyDate = item.ModifyDate
                ,DocumentID = item.DocumentID
                ,DocumentFeeDisbursementId = item.DocumentFeeDisbursementId
                ,OrderId = item.OrderId
                ,DeferredOrderId = item.DeferredOrderId
                ,AgentId = item.AgentId
                ,EscrowBalanceBefore = item.EscrowBalanceBefore
                ,EscrowAmountApplied = item.EscrowAmountApplied
                ,EscrowBalanceAfter = item.EscrowBalanceAfter
                ,Location = item.Location
                ,ACHHoldStatus = item.ACHHoldStatus
                ,ACHPrevCashierDate = item.ACHPrevCashierDate
                ,ACHPrevCasheirByID = item.ACHPrevCasheirByID
                ,FeeGLAgentId = item.FeeGLAgentId
                ,NSF = item.NSF
                ,ReverseId = item.ReverseId
                ,CheckRequestId = item.CheckRequestId
                ,CloseOutId = item.CloseOutId
            };
        }

        /// <summary>
        /// Gets the domain entity from DTO.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static ReceiptGL GetDomainEntityFromDTO(ReceiptGLDTO item)
        {
            // This is the mirror of GetDTOFromDomainEntity and must list the same members. Id and
            // CreateByUserId are not nullable, so a DTO that never set them yields 0 and
            // CreateDate yields DateTime.MinValue.
            return new ReceiptGL()
            {
                 Id = item.Id
                ,ReceiptId = item.ReceiptId
                ,DocumentFeeId = item.DocumentFeeId
                ,FeeId = item.FeeId
                ,FeeGLId = item.FeeGLId
                ,ReceiptPaymentId = item.ReceiptPaymentId
                ,PaymentTypeId = item.PaymentTypeId
                ,PaymentRefNum = item.PaymentRefNum
                ,PaymentGLId = item.PaymentGLId
                ,Amount = item.Amount
                ,ReceiptDate = item.ReceiptDate
                ,ReceiptByUserId = item.ReceiptByUserId
                ,ReverseEntry = item.ReverseEntry
                ,CreateByUserId = item.CreateByUserId
                ,CreateDate = item.CreateDate
                ,ModifyByUserId = item.ModifyByUserId
                ,ModifyDate = item.ModifyDate
                ,DocumentID = item.DocumentID
                ,DocumentFeeDisbursementId = item.DocumentFeeDisbursementId
                ,OrderId = item.OrderId
                ,DeferredOrderId = item.DeferredOrderId
                ,AgentId = item.AgentId
                ,EscrowBalanceBefore = item.EscrowBalanceBefore
                ,EscrowAmountApplied = item.EscrowAmountApplied
                ,EscrowBalanceAfter = item.EscrowBalanceAfter
                ,Location = item.Location
                ,ACHHoldStatus = item.ACHHoldStatus
                ,ACHPrevCashierDate = item.ACHPrevCashierDate
                ,ACHPrevCasheirByID = item.ACHPrevCasheirByID
                ,FeeGLAgentId = item.FeeGLAgentId
                ,NSF = item.NSF
                ,ReverseId = item.ReverseId
                ,CheckRequestId = item.CheckRequestId
                ,CloseOutId = item.CloseOutId
            };
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // The serializer is given the runtime type, so a subclass instance is written with its
            // own members rather than only those of ReceiptGLDTO.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            // The XML is written to a randomly named file in the temp folder first and then moved
            // onto the target, so the target path only ever receives a complete file. File.Move
            // throws if the target already exists, so an old file is removed first. If the temp
            // folder is on another volume, the move copies and then deletes.
            string xml = this.ToXML();
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            // After a successful move the temp path no longer exists, and File.Delete does not
            // throw for a missing file.
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptGLDTO LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptGLDTO>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptGLDTO LoadXMLFromFile(string file)
        {
            // The whole file is read into memory before parsing, and a missing file throws from
            // File.ReadAllText before the serializer runs.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptGLDTO>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }

    /// <summary>
    /// Wrapper that gives a list of postings a single root for XML. The constructor sets Items to
    /// an empty list, so an empty container serializes without a null list.
    /// </summary>
    public class ReceiptGLDTOs
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ReceiptGLDTOs()
        {
            Items = new System.Collections.Generic.List<ReceiptGLDTO>();
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public System.Collections.Generic.List<ReceiptGLDTO> Items { get; set; }

        /// <summary>
        /// Gets the ReceiptGLs from domain entities.
        /// </summary>
        /// <param name="ReceiptGLs">The ReceiptGLs.</param>
        /// <returns>ReceiptGLDTOs</returns>
        public static ReceiptGLDTOs GetDTOsFromDomainEntities(System.Collections.Generic.IEnumerable<ReceiptGL> ReceiptGLs) 
        {
            // The result is never null. An empty input gives an empty Items list, while a null
            // input throws when the foreach starts.
            ReceiptGLDTOs Container = new ReceiptGLDTOs();

            ReceiptGLDTO item = null;
            foreach (var domainEntity in ReceiptGLs)
            {
                item = ReceiptGLDTO.GetDTOFromDomainEntity(domainEntity);
                Container.Items.Add(item);
            }
            return Container;
        }

        /// <summary>
        /// Gets the ReceiptGLs from DTOs.
        /// </summary>
        /// <param name="dtos">The dtos.</param>
        /// <returns></returns>
        public System.Collections.Generic.List<ReceiptGL> GetDomainEntitiesFromDTOs(ReceiptGLDTOs dtos)
        {
            // This reads the dtos argument, not this instance's Items. A null dtos or a null Items
            // throws. Output order follows the input order.
            System.Collections.Generic.List<ReceiptGL> entities = new System.Collections.Generic.List<ReceiptGL>();

            ReceiptGL item = null;
            foreach (var dto in dtos.Items)
            {
                item = ReceiptGLDTO.GetDomainEntityFromDTO(dto);
                entities.Add(item);
            }
            return entities;
        }
		
		/// <summary>
        /// To the XML.
        /// </summary>
        /// <returns></returns>
        public string ToXML()
        {
            // The runtime type is passed so that the Items list is written with the concrete
            // element type.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(this, this.GetType(), false, string.Empty);
        }

        /// <summary>
        /// Saves to XML.
        /// </summary>
        /// <param name="file">The file.</param>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // This follows the same write-then-move order as ReceiptGLDTO.SaveToXML, and likewise
            // deletes an existing target file first.
            string tmp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tmp, xml);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tmp, file);
            System.IO.File.Delete(tmp);
        }

        /// <summary>
        /// Loads from XML from string.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns></returns>
        public static ReceiptGLDTOs LoadXML(string xml)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptGLDTOs>(xml, string.Empty);
        }

        /// <summary>
        /// Loads from XML file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns></returns>
        public static ReceiptGLDTOs LoadXMLFromFile(string file)
        {
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<ReceiptGLDTOs>(System.IO.File.ReadAllText(file), string.Empty);
        }
    }
}
