/*
 * Maps a role, together with its role-right links and its user-role links, between the Role domain
 * entity and a serializable DTO, and saves or loads the DTO as text through the shared Serializer.
 * Each mapping copies the eight scalar fields first and then fills the two child lists in turn,
 * RoleRights before UserRoles, copying every child field by field in source order. The links carry
 * only ids and audit fields, so no right or user objects are copied.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RoleDTO Class
	public class RoleDTO
	{
		#region Constructors
		public RoleDTO()
		{
			// Both child lists are created here, so a new DTO has two empty lists and a role with
			// no links maps to empty lists rather than null.
			RoleRights = new System.Collections.Generic.List<RoleRightDTO>();
			UserRoles = new System.Collections.Generic.List<UserRoleDTO>();
		}
		#endregion

		#region Properties
		public long Id { set; get; }
		public string RoleName { set; get; }
		public string RoleDescription { set; get; }
		/// <summary>
		/// Active is nullable, so a role with no Active value stays null through both mappings
		/// instead of becoming false.
		/// </summary>
		public bool? Active { set; get; }
		public long CreateByUserId { set; get; }
		public System.DateTime CreateDate { set; get; }
		public long? ModifyByUserId { set; get; }
		public System.DateTime? ModifyDate { set; get; }
		public System.Collections.Generic.List<RoleRightDTO> RoleRights { set; get; }
		public System.Collections.Generic.List<UserRoleDTO> UserRoles { set; get; }

		#endregion

		#region Methods
		public static RoleDTO GetDTOFromDomainEntity(Role item)
		{
			var dto = new RoleDTO();
			{
				dto.Id = item.Id;
				dto.RoleName = item.RoleName;
				dto.RoleDescription = item.RoleDescription;
				dto.Active = item.Active;
				dto.CreateByUserId = item.CreateByUserId;
				dto.CreateDate = item.CreateDate;
				dto.ModifyByUserId = item.ModifyByUserId;
				dto.ModifyDate = item.ModifyDate;
			}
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
			// The two loops are independent. A role with two rights and three users gives two
			// RoleRightDTO and three UserRoleDTO entries, and a null UserRoles throws only after
			// RoleRights has already been copied.
			foreach (var item2 in item.UserRoles)
			{
				var dto2 = new UserRoleDTO();
				dto2.Id = item2.Id;
				dto2.UserId = item2.UserId;
				dto2.RoleId = item2.RoleId;
				dto2.CreateByUserId = item2.CreateByUserId;
				dto2.CreateDate = item2.CreateDate;
				dto2.ModifyByUserId = item2.ModifyByUserId;
				dto2.ModifyDate = item2.ModifyDate;
				dto.UserRoles.Add(dto2);
			}
			return dto;
		}

		/// <summary>
		/// Needs new Role() to supply both the RoleRights and UserRoles collections, because the
		/// loops below call Add on them directly.
		/// </summary>
		public static Role GetDomainEntityFromDTO(RoleDTO item)
		{
			var Role = new Role();
			{
				Role.Id = item.Id;
				Role.RoleName = item.RoleName;
				Role.RoleDescription = item.RoleDescription;
				Role.Active = item.Active;
				Role.CreateByUserId = item.CreateByUserId;
				Role.CreateDate = item.CreateDate;
				Role.ModifyByUserId = item.ModifyByUserId;
				Role.ModifyDate = item.ModifyDate;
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
				Role.RoleRights.Add(RoleRight);
			}
			foreach (var item2 in item.UserRoles)
			{
				var UserRole = new UserRole();
				UserRole.Id = item2.Id;
				UserRole.UserId = item2.UserId;
				UserRole.RoleId = item2.RoleId;
				UserRole.CreateByUserId = item2.CreateByUserId;
				UserRole.CreateDate = item2.CreateDate;
				UserRole.ModifyByUserId = item2.ModifyByUserId;
				UserRole.ModifyDate = item2.ModifyDate;
				Role.UserRoles.Add(UserRole);
			}
			return Role;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a random temp file and then moves it to the target path. File.Move throws if
		/// the target file already exists, so an existing one is deleted first.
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

		public static RoleDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RoleDTO>(xml);
		}

		/// <summary>
		/// Reads the entire file into memory before deserializing, so a missing or unreadable file
		/// fails in File.ReadAllText.
		/// </summary>
		public static RoleDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RoleDTO>(xml);
		}

		#endregion
	}
	#endregion
}
