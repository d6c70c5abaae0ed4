/*
 * Moves a refund approval level, with its refund approvals, between the RefundApprovalLevel domain
 * entity and a serializable DTO, and saves or loads the DTO as text through the shared Serializer.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO mirror each other: each copies the eleven
 * scalar fields, then walks the child approvals in order and copies each child field by field into
 * a new object. The save and load methods work only on the DTO form, so an entity is first mapped
 * to a DTO before ToXML or SaveToXML, and is rebuilt with GetDomainEntityFromDTO after LoadXML.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RefundApprovalLevelDTO Class
	public class RefundApprovalLevelDTO
	{
		#region Constructors
		public RefundApprovalLevelDTO()
		{
			// The list is created here, so a new DTO never has a null RefundApprovals and the
			// mapping loop can add to it straight away.
			RefundApprovals = new System.Collections.Generic.List<RefundApprovalDTO>();
		}
		#endregion

		#region Properties
		public long Id { set; get; }
		public System.DateTime CreateDate { set; get; }
		public long CreateByUserId { set; get; }
		public System.DateTime? ModifyDate { set; get; }
		public long? ModifyByUserId { set; get; }
		/// <summary>
		/// ApprovalRank and MaxAmount are nullable, so an unset rank or amount stays null through
		/// both mappings rather than becoming 0.
		/// </summary>
		public int? ApprovalRank { set; get; }
		public decimal? MaxAmount { set; get; }
		public string Code { set; get; }
		public string Description { set; get; }
		public string RightName { set; get; }
		public string CheckType { set; get; }
		public System.Collections.Generic.List<RefundApprovalDTO> RefundApprovals { set; get; }

		#endregion

		#region Methods
		public static RefundApprovalLevelDTO GetDTOFromDomainEntity(RefundApprovalLevel item)
		{
			// The braces that follow form a plain statement block, not an object initializer, so
			// the assignments run one after another on the DTO that has already been built.
			var dto = new RefundApprovalLevelDTO();
			{
				dto.Id = item.Id;
				dto.CreateDate = item.CreateDate;
				dto.CreateByUserId = item.CreateByUserId;
				dto.ModifyDate = item.ModifyDate;
				dto.ModifyByUserId = item.ModifyByUserId;
				dto.ApprovalRank = item.ApprovalRank;
				dto.MaxAmount = item.MaxAmount;
				dto.Code = item.Code;
				dto.Description = item.Description;
				dto.RightName = item.RightName;
				dto.CheckType = item.CheckType;
			}
			// Each child is copied inline rather than through
			// RefundApprovalDTO.GetDTOFromDomainEntity, and only its Id, audit fields, RefundId,
			// Status, Comment and RefundApprovalLevelId are read. A null item.RefundApprovals
			// makes the foreach throw, and three approvals give three child DTOs in the same
			// order.
			foreach (var item2 in item.RefundApprovals)
			{
				var dto2 = new RefundApprovalDTO();
				dto2.Id = item2.Id;
				dto2.CreateDate = item2.CreateDate;
				dto2.CreateByUserId = item2.CreateByUserId;
				dto2.ModifyDate = item2.ModifyDate;
				dto2.ModifyByUserId = item2.ModifyByUserId;
				dto2.RefundId = item2.RefundId;
				dto2.Status = item2.Status;
				dto2.Comment = item2.Comment;
				dto2.RefundApprovalLevelId = item2.RefundApprovalLevelId;
				dto.RefundApprovals.Add(dto2);
			}
			return dto;
		}

		public static RefundApprovalLevel GetDomainEntityFromDTO(RefundApprovalLevelDTO item)
		{
			var RefundApprovalLevel = new RefundApprovalLevel();
			{
				RefundApprovalLevel.Id = item.Id;
				RefundApprovalLevel.CreateDate = item.CreateDate;
				RefundApprovalLevel.CreateByUserId = item.CreateByUserId;
				RefundApprovalLevel.ModifyDate = item.ModifyDate;
				RefundApprovalLevel.ModifyByUserId = item.ModifyByUserId;
				RefundApprovalLevel.ApprovalRank = item.ApprovalRank;
				RefundApprovalLevel.MaxAmount = item.MaxAmount;
				RefundApprovalLevel.Code = item.Code;
				RefundApprovalLevel.Description = item.Description;
				RefundApprovalLevel.RightName = item.RightName;
				RefundApprovalLevel.CheckType = item.CheckType;
			}
			foreach (var item2 in item.RefundApprovals)
			{
				// Adding to RefundApprovalLevel.RefundApprovals assumes the new entity's
				// constructor has already created that collection.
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
				RefundApprovalLevel.RefundApprovals.Add(RefundApproval);
			}
			return RefundApprovalLevel;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML is written to a random temp file and then moved onto the target path. File.Move
		/// throws if the target file already exists, so an existing one is deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(path, xml);
			if (File.Exists(file))
				File.Delete(file);
			File.Move(path, file);
			File.Delete(path);
		}

		public static RefundApprovalLevelDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RefundApprovalLevelDTO>(xml);
		}

		/// <summary>
		/// Reads the whole file into one string and hands it to the same deserializer as LoadXML,
		/// so a missing file throws from File.ReadAllText before deserializing starts.
		/// </summary>
		public static RefundApprovalLevelDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RefundApprovalLevelDTO>(xml);
		}

		#endregion
	}
	#endregion
}
