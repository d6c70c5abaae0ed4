/*
 * Holds a list of refund approval level DTOs and converts whole collections between domain
 * entities and DTOs by calling RefundApprovalLevelDTO's per-item mappers in order, so each level
 * keeps its nested approvals. The whole list can be saved to or loaded from serialized text as one
 * object.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RefundApprovalLevelDTOs Class
	public class RefundApprovalLevelDTOs
	{
		#region Constructors
		public RefundApprovalLevelDTOs()
		{
			// Items starts empty, so converting an empty sequence yields a container with zero
			// items rather than null.
			Items = new System.Collections.Generic.List<RefundApprovalLevelDTO>();
		}
		#endregion

		#region Properties
		public System.Collections.Generic.List<RefundApprovalLevelDTO> Items { set; get; }

		#endregion

		#region Methods
		public static RefundApprovalLevelDTOs GetDTOsFromDomainEntities(IEnumerable<RefundApprovalLevel> RefundApprovalLevels)
		{
			var dtos = new RefundApprovalLevelDTOs();
			RefundApprovalLevelDTO dto = null;
			// The input sequence is enumerated once. A null element is passed on to
			// GetDTOFromDomainEntity and throws there on the first field read.
			foreach (var item in RefundApprovalLevels)
			{
				dto = RefundApprovalLevelDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}

		/// <summary>
		/// Reads only the Items of the dtos argument, so a container holding two DTOs gives a list
		/// of two entities in the same order.
		/// </summary>
		public List<RefundApprovalLevel> GetDomainEntitiesFromDTOs(RefundApprovalLevelDTOs dtos)
		{
			var RefundApprovalLevels = new System.Collections.Generic.List<RefundApprovalLevel>();
			RefundApprovalLevel RefundApprovalLevel = null;
			foreach (var dto in dtos.Items)
			{
				RefundApprovalLevel = RefundApprovalLevelDTO.GetDomainEntityFromDTO(dto);
				RefundApprovalLevels.Add(RefundApprovalLevel);
			}
			return RefundApprovalLevels;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML goes to a random temp file first and is then moved to the target, so no partial
		/// file appears at the target. File.Move throws if the target is already there, so an
		/// existing target is deleted first.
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

		public static RefundApprovalLevelDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RefundApprovalLevelDTOs>(xml);
		}

		public static RefundApprovalLevelDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RefundApprovalLevelDTOs>(xml);
		}

		#endregion
	}
	#endregion
}
