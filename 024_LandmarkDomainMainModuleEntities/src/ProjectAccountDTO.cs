/*
 * Maps project-account records between the ProjectAccount domain entity and a serializable DTO.
 * Each record holds an account number and name plus project, organization, expenditure, task and
 * award strings. The static methods copy all twelve DTO fields by object initializer in each
 * direction, and ProjectAccountDTOs applies them to whole sequences one element at a time. Both
 * classes serialize to XML through the shared Serializer and load back from a string or a file,
 * and saves are staged in a temp file first.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
	public class ProjectAccountDTO
	{
		public ProjectAccountDTO()
		{
		}
		public long Id { get; set; }
		/// <summary>
		/// The account descriptors are strings copied as-is; neither mapping trims, parses or
		/// validates them, so an empty or null value passes straight through.
		/// </summary>
		public System.String AccountNumber { get; set; }
		public System.String AccountName { get; set; }
		public System.String Project { get; set; }
		public System.String Organization { get; set; }
		public System.String Expenditure { get; set; }
		public System.String Task { get; set; }
		public System.String Award { get; set; }
		/// <summary>
		/// CreateDate and CreateByUserId always hold values, while ModifyDate and ModifyByUserId
		/// may be null and are copied as null.
		/// </summary>
		public System.DateTime CreateDate { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }

		/// <summary>
		/// Returns a new DTO with all twelve fields taken from item; a null item throws
		/// NullReferenceException.
		/// </summary>
		public static ProjectAccountDTO GetDTOFromDomainEntity(ProjectAccount item)
		{
			ProjectAccountDTO ProjectAccountDTO = new ProjectAccountDTO
			{
				Id = item.Id,
				AccountNumber = item.AccountNumber,
				AccountName = item.AccountName,
				Project = item.Project,
				Organization = item.Organization,
				Expenditure = item.Expenditure,
				Task = item.Task,
				Award = item.Award,
				CreateDate = item.CreateDate,
				CreateByUserId = item.CreateByUserId,
				ModifyDate = item.ModifyDate,
				ModifyByUserId = item.ModifyByUserId,
			};
			return ProjectAccountDTO;
		}

		/// <summary>
		/// Reverse mapping over the same twelve fields, giving a new ProjectAccount whose values
		/// equal the DTO's.
		/// </summary>
		public static ProjectAccount GetDomainEntityFromDTO(ProjectAccountDTO item)
		{
			ProjectAccount ProjectAccount = new ProjectAccount
			{
				Id = item.Id,
				AccountNumber = item.AccountNumber,
				AccountName = item.AccountName,
				Project = item.Project,
				Organization = item.Organization,
				Expenditure = item.Expenditure,
				Task = item.Task,
				Award = item.Award,
				CreateDate = item.CreateDate,
				CreateByUserId = item.CreateByUserId,
				ModifyDate = item.ModifyDate,
				ModifyByUserId = item.ModifyByUserId,
			};
			return ProjectAccount;
		}

		/// <summary>
		/// Passes GetType(), so it is the runtime type of this instance that gets serialized.
		/// </summary>
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// XML goes to a random temp file first and is then moved to the target path. File.Move
		/// throws if the target already exists, so an existing target is deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static ProjectAccountDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<ProjectAccountDTO>(xml);
		}

		public static ProjectAccountDTO LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<ProjectAccountDTO>(xml);
		}
	}
	public class ProjectAccountDTOs
	{
		public ProjectAccountDTOs()
		{
			this.Items = new List<ProjectAccountDTO>();
		}
		public List<ProjectAccountDTO> Items { get; set; }

		/// <summary>
		/// Builds Items in input order with one DTO per entity; a null sequence throws when it is
		/// enumerated.
		/// </summary>
		public static ProjectAccountDTOs GetDTOsFromDomainEntities(IEnumerable<ProjectAccount> ProjectAccounts)
		{
			ProjectAccountDTOs ProjectAccountDTOs = new ProjectAccountDTOs();
			ProjectAccountDTO ProjectAccountDTO = null;
			foreach (var ProjectAccount in ProjectAccounts)
			{
				// The local shares the type's name, but this still calls the static method on
				// ProjectAccountDTO.
				ProjectAccountDTO = ProjectAccountDTO.GetDTOFromDomainEntity(ProjectAccount);
				ProjectAccountDTOs.Items.Add(ProjectAccountDTO);
			}
			return ProjectAccountDTOs;
		}

		/// <summary>
		/// Works from the dtos parameter only; an empty Items list yields an empty result.
		/// </summary>
		public List<ProjectAccount> GetDomainEntitiesFromDTOs(ProjectAccountDTOs dtos)
		{
			List<ProjectAccount> ProjectAccounts = new List<ProjectAccount>();
			ProjectAccount ProjectAccount = null;
			foreach (var item in dtos.Items)
			{
				ProjectAccount = ProjectAccountDTO.GetDomainEntityFromDTO(item);
				ProjectAccounts.Add(ProjectAccount);
			}
			return ProjectAccounts;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Temp-then-move write, which deletes an existing target first.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static ProjectAccountDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<ProjectAccountDTOs>(xml);
		}

		/// <summary>
		/// ReadAllText loads the whole file, and the text is then deserialized exactly as LoadXML
		/// does.
		/// </summary>
		public static ProjectAccountDTOs LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<ProjectAccountDTOs>(xml);
		}
	}
}
