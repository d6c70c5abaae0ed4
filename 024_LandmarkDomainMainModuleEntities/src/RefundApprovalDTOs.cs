using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RefundApprovalDTOs Class
	/// <summary>
	/// Wrapper that holds a list of RefundApprovalDTO so the whole set can be turned into one XML
	/// document and read back as one.
	/// </summary>
	public class RefundApprovalDTOs
	{
		#region Constructors
		/// <summary>
		/// Items starts as an empty list, so callers can add to it at once without a null check.
		/// </summary>
		public RefundApprovalDTOs()
		{
			Items = new System.Collections.Generic.List<RefundApprovalDTO>();
		}
		#endregion

		#region Properties
		public System.Collections.Generic.List<RefundApprovalDTO> Items { set; get; }

		#endregion

		#region Methods
		/// <summary>
		/// Builds one DTO per entity, in the order the sequence yields them. An empty sequence
		/// gives an empty Items list. A null sequence throws.
		/// </summary>
		public static RefundApprovalDTOs GetDTOsFromDomainEntities(IEnumerable<RefundApproval> RefundApprovals)
		{
			var dtos = new RefundApprovalDTOs();
			RefundApprovalDTO dto = null;
			foreach (var item in RefundApprovals)
			{
				dto = RefundApprovalDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}

        /// <summary>
        /// Works only on the dtos argument, not on this instance's Items. The result keeps the same
        /// order and count as dtos.Items.
        /// </summary>
        public List<RefundApproval> GetDomainEntitiesFromDTOs(RefundApprovalDTOs dtos)
		{
			var RefundApprovals = new System.Collections.Generic.List<RefundApproval>();
			RefundApproval RefundApproval = null;
			foreach (var dto in dtos.Items)
			{
				RefundApproval = RefundApprovalDTO.GetDomainEntityFromDTO(dto);
				RefundApprovals.Add(RefundApproval);
			}
			return RefundApprovals;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// The XML is first written in full to a randomly named file in the temp folder and then
		/// moved to the target, so the target is never seen half written. File.Move throws if the
		/// target already exists, so an existing target is deleted first.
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

		public static RefundApprovalDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RefundApprovalDTOs>(xml);
		}

		public static RefundApprovalDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RefundApprovalDTOs>(xml);
		}

		#endregion
	}
	#endregion
}
