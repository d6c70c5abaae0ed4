/*
 * Moves a right and its role-right links between the Right domain entity and a serializable DTO,
 * and saves or loads the DTO as text through the shared Serializer. Both mapping methods copy the
 * seven scalar fields and then rebuild each role-right link field by field in order. The links
 * therefore carry only ids and audit data, not the roles themselves.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RightDTO Class
	public class RightDTO
	{
		#region Constructors
		public RightDTO()
		{
			// RoleRights is created here, so a new DTO never has a null list to add to.
			RoleRights = new System.Collections.Generic.List<RoleRightDTO>();
		}
		#endregion

		#region Properties
		public long Id { set; get; }
		public string RightName { set; get; }
		public string RightDescription { set; get; }
		public long CreateByUserId { set; get; }
		public System.DateTime CreateDate { set; get; }
		public long? ModifyByUserId { set; get; }
		public System.DateTime? ModifyDate { set; get; }
		public System.Collections.Generic.List<RoleRightDTO> RoleRights { set; get; }

		#endregion

		#region Methods
		public static RightDTO GetDTOFromDomainEntity(Right item)
		{
			var dto = new RightDTO();
			{
				dto.Id = item.Id;
				dto.RightName = item.RightName;
				dto.RightDescription = item.RightDescription;
				dto.CreateByUserId = item.CreateByUserId;
				dto.CreateDate = item.CreateDate;
				dto.ModifyByUserId = item.ModifyByUserId;
				dto.ModifyDate = item.ModifyDate;
			}
			// Each link keeps its own RightId as copied rather than having it set from item.Id. A
			// right with four links gives four RoleRightDTO entries in the same order.
			foreach (var item2 in item.RoleRights)
			{
				var dto2 = new RoleRightDTO();
				dto2.Id = item2.Id;
				dto2.RoleId = item2.RoleId;
				dto2.RightId = item2.RightId;
				dto2.CreateByUserId = item2.CreateByUserId;
				dto2.CreateDate = item2.CreateDate;
				dto2.ModifyByUserId = item2.ModifyByUserId;
				dto2.ModifyDate = item2.ModifyDate;
				dto.RoleRights.Add(dto2);
			}
			return dto;
		}

		/// <summary>
		/// Fails with a NullReferenceException on a null item or a null RoleRights list, and relies
		/// on new Right() providing a RoleRights collection for Add.
		/// </summary>
		public static Right GetDomainEntityFromDTO(RightDTO item)
		{
			var Right = new Right();
			{
				Right.Id = item.Id;
				Right.RightName = item.RightName;
				Right.RightDescription = item.RightDescription;
				Right.CreateByUserId = item.CreateByUserId;
				Right.CreateDate = item.CreateDate;
				Right.ModifyByUserId = item.ModifyByUserId;
				Right.ModifyDate = item.ModifyDate;
			}
			foreach (var item2 in item.RoleRights)
			{
				var RoleRight = new RoleRight();
				RoleRight.Id = item2.Id;
				RoleRight.RoleId = item2.RoleId;
				RoleRight.RightId = item2.RightId;
				RoleRight.CreateByUserId = item2.CreateByUserId;
				RoleRight.CreateDate = item2.CreateDate;
				RoleRight.ModifyByUserId = item2.ModifyByUserId;
				RoleRight.ModifyDate = item2.ModifyDate;
				Right.RoleRights.Add(RoleRight);
			}
			return Right;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a random temp file and then moves it to the target. File.Move throws if the
		/// target file already exists, so an existing one is deleted first.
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

		public static RightDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RightDTO>(xml);
		}

		/// <summary>
		/// Reads the file into one string and deserializes it as LoadXML does; File.ReadAllText
		/// throws if the file is missing.
		/// </summary>
		public static RightDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RightDTO>(xml);
		}

		#endregion
	}
	#endregion
}
