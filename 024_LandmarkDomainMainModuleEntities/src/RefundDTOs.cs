/*
 * Wraps a list of RefundDTO so that a batch of refunds can be converted to and from domain
 * entities with RefundDTO's per-item mappers, and saved or loaded as one serialized object.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RefundDTOs Class
	public class RefundDTOs
	{
		#region Constructors
		public RefundDTOs()
		{
			// Items begins empty, so an empty input gives zero items and never a null list.
			Items = new System.Collections.Generic.List<RefundDTO>();
		}
		#endregion

		#region Properties
		public System.Collections.Generic.List<RefundDTO> Items { set; get; }

		#endregion

		#region Methods
		public static RefundDTOs GetDTOsFromDomainEntities(IEnumerable<Refund> Refunds)
		{
			var dtos = new RefundDTOs();
			RefundDTO dto = null;
			// Each refund is mapped together with its approvals by
			// RefundDTO.GetDTOFromDomainEntity, and the output order follows the enumeration order
			// of Refunds.
			foreach (var item in Refunds)
			{
				dto = RefundDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}

		public List<Refund> GetDomainEntitiesFromDTOs(RefundDTOs dtos)
		{
			var Refunds = new System.Collections.Generic.List<Refund>();
			Refund Refund = null;
			// Only the Items of the argument are read, and a null dtos throws here.
			foreach (var dto in dtos.Items)
			{
				Refund = RefundDTO.GetDomainEntityFromDTO(dto);
				Refunds.Add(Refund);
			}
			return Refunds;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a random temp file, then copies it onto the target path, replacing any
		/// existing file, and deletes the temp file.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = this.ToXML();
			var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(path, xml);
			File.Copy(path, file, true);
			File.Delete(path);
		}

		public static RefundDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RefundDTOs>(xml);
		}

		public static RefundDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RefundDTOs>(xml);
		}

		#endregion
	}
	#endregion
}
