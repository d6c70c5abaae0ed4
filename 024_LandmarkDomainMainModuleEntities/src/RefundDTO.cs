/*
 * Carries a refund record and its refund approvals in a flat, serializable form, and converts it
 * to and from the Refund domain entity. GetDTOFromDomainEntity copies every scalar field one for
 * one and then builds a RefundApprovalDTO for each child approval. GetDomainEntityFromDTO does the
 * same in reverse, so a round trip keeps all the listed fields and the order of the children. No
 * field is checked, rounded or defaulted during mapping. ToXML, SaveToXML, LoadXML and
 * LoadXMLFromFile move the DTO to and from text through the shared Serializer.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RefundDTO Class
	public class RefundDTO
	{
		#region Constructors
		public RefundDTO()
		{
			// Creating RefundApprovals here means a DTO built with new always has a list that
			// GetDTOFromDomainEntity can add to, and an entity with no approvals maps to an empty
			// list, not null.
			RefundApprovals = new System.Collections.Generic.List<RefundApprovalDTO>();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Of the audit fields, CreateDate and CreateByUserId are non-nullable, so an unset source
		/// gives DateTime.MinValue and 0, while ModifyDate and ModifyByUserId stay null until they
		/// are set.
		/// </summary>
		public long Id { set; get; }
		public System.DateTime CreateDate { set; get; }
		public long CreateByUserId { set; get; }
		public System.DateTime? ModifyDate { set; get; }
		public long? ModifyByUserId { set; get; }
		public long? ReceiptId { set; get; }
		public System.DateTime? VoidDate { set; get; }
		public long? VoidByUserId { set; get; }
		public string RefundReason { set; get; }
		public string CheckName { set; get; }
		public string Address1 { set; get; }
		public string Address2 { set; get; }
		public string City { set; get; }
		public string State { set; get; }
		public string Zip { set; get; }
		public string PhoneNumber { set; get; }
		public long? CheckNumber { set; get; }
		public string BatchNumber { set; get; }
		/// <summary>
		/// The money fields are decimal?, so null and 0 are distinct states and both survive the
		/// mappings; an amount of 12.50 comes back as exactly 12.50.
		/// </summary>
		public decimal? RefundAmount { set; get; }
		public System.DateTime? ExportDate { set; get; }
		public long? ExportByUserId { set; get; }
		public long? CombineToRefundId { set; get; }
		public System.DateTime? CheckPrintDate { set; get; }
		public long? OrderId { set; get; }
		/// <summary>
		/// Approved and Denied are separate nullable flags. No code here ties them to each other or
		/// to ApprovedDate and DeniedDate, so every combination, including both flags true, is
		/// copied as it is.
		/// </summary>
		public bool? Approved { set; get; }
		public string CheckNameLine2 { set; get; }
		public string CheckNameLine3 { set; get; }
		public string CheckNameLine4 { set; get; }
		public string CheckNameCareOf { set; get; }
		public string Note { set; get; }
		public string CheckType { set; get; }
		public long? CheckRequestId { set; get; }
		public bool? Denied { set; get; }
		public System.DateTime? ValidDate { set; get; }
		/// <summary>
		/// ByPassValidDate is a separate flag from ValidDate and is copied on its own; this class
		/// acts on neither.
		/// </summary>
		public bool? ByPassValidDate { set; get; }
		public System.DateTime? ApprovedDate { set; get; }
		public System.DateTime? DeniedDate { set; get; }
		public long? DocumentId { set; get; }
		public int? DocumentSequence { set; get; }
		/// <summary>
		/// Each Cip amount field has a GlId field with the same prefix. The two are copied
		/// independently, so one of a pair can be null while the other holds a value.
		/// </summary>
		public decimal? Cip1Amount { set; get; }
		public long? Cip1GlId { set; get; }
		public decimal? Cip2Amount { set; get; }
		public long? Cip2GlId { set; get; }
		public decimal? Cip1InterestAmount { set; get; }
		public long? Cip1InterestGlId { set; get; }
		public decimal? Cip2InterestAmount { set; get; }
		public long? Cip2InterestGlId { set; get; }
		public decimal? AccruedInterest { set; get; }
		public System.Collections.Generic.List<RefundApprovalDTO> RefundApprovals { set; get; }

		#endregion

		#region Methods
		/// <summary>
		/// Expects a non-null item whose RefundApprovals is also non-null. A null item throws a
		/// NullReferenceException at item.Id, and a null list throws at the foreach.
		/// </summary>
		public static RefundDTO GetDTOFromDomainEntity(Refund item)
		{
			var dto = new RefundDTO();
			{
				dto.Id = item.Id;
				dto.CreateDate = item.CreateDate;
				dto.CreateByUserId = item.CreateByUserId;
				dto.ModifyDate = item.ModifyDate;
				dto.ModifyByUserId = item.ModifyByUserId;
				dto.ReceiptId = item.ReceiptId;
				dto.VoidDate = item.VoidDate;
				dto.VoidByUserId = item.VoidByUserId;
				dto.RefundReason = item.RefundReason;
				dto.CheckName = item.CheckName;
				dto.Address1 = item.Address1;
				dto.Address2 = item.Address2;
				dto.City = item.City;
				dto.State = item.State;
				dto.Zip = item.Zip;
				dto.PhoneNumber = item.PhoneNumber;
				dto.CheckNumber = item.CheckNumber;
				dto.BatchNumber = item.BatchNumber;
				dto.RefundAmount = item.RefundAmount;
				dto.ExportDate = item.ExportDate;
				dto.ExportByUserId = item.ExportByUserId;
				dto.CombineToRefundId = item.CombineToRefundId;
				dto.CheckPrintDate = item.CheckPrintDate;
				dto.OrderId = item.OrderId;
				dto.Approved = item.Approved;
				dto.CheckNameLine2 = item.CheckNameLine2;
				dto.CheckNameLine3 = item.CheckNameLine3;
				dto.CheckNameLine4 = item.CheckNameLine4;
				dto.CheckNameCareOf = item.CheckNameCareOf;
				dto.Note = item.Note;
				dto.CheckType = item.CheckType;
				dto.CheckRequestId = item.CheckRequestId;
				dto.Denied = item.Denied;
				dto.ValidDate = item.ValidDate;
				dto.ByPassValidDate = item.ByPassValidDate;
				dto.ApprovedDate = item.ApprovedDate;
				dto.DeniedDate = item.DeniedDate;
				dto.DocumentId = item.DocumentId;
				dto.DocumentSequence = item.DocumentSequence;
				dto.Cip1Amount = item.Cip1Amount;
				dto.Cip1GlId = item.Cip1GlId;
				dto.Cip2Amount = item.Cip2Amount;
				dto.Cip2GlId = item.Cip2GlId;
				dto.Cip1InterestAmount = item.Cip1InterestAmount;
				dto.Cip1InterestGlId = item.Cip1InterestGlId;
				dto.Cip2InterestAmount = item.Cip2InterestAmount;
				dto.Cip2InterestGlId = item.Cip2InterestGlId;
				dto.AccruedInterest = item.AccruedInterest;
			}
			// Children are copied inline, not through RefundApprovalDTO.GetDTOFromDomainEntity,
			// and only nine fields are taken from each. A refund with two approvals gives a DTO
			// whose RefundApprovals holds two entries in the same order.
			foreach (var item2 in item.RefundApprovals)
			{
				var dto2 = new RefundApprovalDTO();
				dto2.Id = item2.Id;
				dto2.CreateDate = item2.CreateDate;
				dto2.CreateByUserId = item2.CreateByUserId;
				dto2.ModifyDate = item2.ModifyDate;
				dto2.ModifyByUserId = item2.ModifyByUserId;
				// RefundId is copied from the child itself and is not set from the parent's Id, so
				// a child whose RefundId differs from item.Id keeps its own value.
				dto2.RefundId = item2.RefundId;
				dto2.Status = item2.Status;
				dto2.Comment = item2.Comment;
				dto2.RefundApprovalLevelId = item2.RefundApprovalLevelId;
				dto.RefundApprovals.Add(dto2);
			}
			return dto;
		}

		/// <summary>
		/// Builds a fresh Refund from the DTO. A DTO whose RefundApprovals has been set to null
		/// makes the loop below throw.
		/// </summary>
		public static Refund GetDomainEntityFromDTO(RefundDTO item)
		{
			var Refund = new Refund();
			{
				Refund.Id = item.Id;
				Refund.CreateDate = item.CreateDate;
				Refund.CreateByUserId = item.CreateByUserId;
				Refund.ModifyDate = item.ModifyDate;
				Refund.ModifyByUserId = item.ModifyByUserId;
				Refund.ReceiptId = item.ReceiptId;
				Refund.VoidDate = item.VoidDate;
				Refund.VoidByUserId = item.VoidByUserId;
				Refund.RefundReason = item.RefundReason;
				Refund.CheckName = item.CheckName;
				Refund.Address1 = item.Address1;
				Refund.Address2 = item.Address2;
				Refund.City = item.City;
				Refund.State = item.State;
				Refund.Zip = item.Zip;
				Refund.PhoneNumber = item.PhoneNumber;
				Refund.CheckNumber = item.CheckNumber;
				Refund.BatchNumber = item.BatchNumber;
				Refund.RefundAmount = item.RefundAmount;
				Refund.ExportDate = item.ExportDate;
				Refund.ExportByUserId = item.ExportByUserId;
				Refund.CombineToRefundId = item.CombineToRefundId;
				Refund.CheckPrintDate = item.CheckPrintDate;
				Refund.OrderId = item.OrderId;
				Refund.Approved = item.Approved;
				Refund.CheckNameLine2 = item.CheckNameLine2;
				Refund.CheckNameLine3 = item.CheckNameLine3;
				Refund.CheckNameLine4 = item.CheckNameLine4;
				Refund.CheckNameCareOf = item.CheckNameCareOf;
				Refund.Note = item.Note;
				Refund.CheckType = item.CheckType;
				Refund.CheckRequestId = item.CheckRequestId;
				Refund.Denied = item.Denied;
				Refund.ValidDate = item.ValidDate;
				Refund.ByPassValidDate = item.ByPassValidDate;
				Refund.ApprovedDate = item.ApprovedDate;
				Refund.DeniedDate = item.DeniedDate;
				Refund.DocumentId = item.DocumentId;
				Refund.DocumentSequence = item.DocumentSequence;
				Refund.Cip1Amount = item.Cip1Amount;
				Refund.Cip1GlId = item.Cip1GlId;
				Refund.Cip2Amount = item.Cip2Amount;
				Refund.Cip2GlId = item.Cip2GlId;
				Refund.Cip1InterestAmount = item.Cip1InterestAmount;
				Refund.Cip1InterestGlId = item.Cip1InterestGlId;
				Refund.Cip2InterestAmount = item.Cip2InterestAmount;
				Refund.Cip2InterestGlId = item.Cip2InterestGlId;
				Refund.AccruedInterest = item.AccruedInterest;
			}
			foreach (var item2 in item.RefundApprovals)
			{
				var RefundApproval = new RefundApproval();
				RefundApproval.Id = item2.Id;
				RefundApproval.CreateDate = item2.CreateDate;
				RefundApproval.CreateByUserId = item2.CreateByUserId;
				RefundApproval.ModifyDate = item2.ModifyDate;
				RefundApproval.ModifyByUserId = item2.ModifyByUserId;
				RefundApproval.RefundId = item2.RefundId;
				RefundApproval.Status = item2.Status;
				RefundApproval.Comment = item2.Comment;
				RefundApproval.RefundApprovalLevelId = item2.RefundApprovalLevelId;
				// Relies on new Refund() leaving RefundApprovals as a collection that accepts Add.
				Refund.RefundApprovals.Add(RefundApproval);
			}
			return Refund;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML is written to a random temp file, copied to the target path and the temp file
		/// is deleted. An existing target file is overwritten.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			// Path.GetRandomFileName only builds a name; the file itself is created by
			// WriteAllText on the next line.
			var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(path, xml);
			File.Copy(path, file, true);
			File.Delete(path);
		}

		public static RefundDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RefundDTO>(xml);
		}

		public static RefundDTO LoadXMLFromFile(string file)
		{
			// The whole file is read as one string before deserializing, so a missing file throws
			// from File.ReadAllText before the Serializer is called.
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RefundDTO>(xml);
		}

		#endregion
	}
	#endregion
}
