/*
 * Keeps a list of RightDTO and converts whole batches of rights to and from domain entities, one
 * item at a time through RightDTO's mappers. The batch can also be saved to and loaded from
 * serialized text.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
	#region RightDTOs Class
	public class RightDTOs
	{
		#region Constructors
		public RightDTOs()
		{
			// Starting with an empty list lets the static builder add to Items at once, and an
			// empty input comes out as zero items.
			Items = new System.Collections.Generic.List<RightDTO>();
		}
		#endregion

		#region Properties
		public System.Collections.Generic.List<RightDTO> Items { set; get; }

		#endregion

		#region Methods
		public static RightDTOs GetDTOsFromDomainEntities(IEnumerable<Right> Rights)
		{
			var dtos = new RightDTOs();
			RightDTO dto = null;
			// The output order matches the enumeration order of Rights, and each right brings its
			// role-right links with it.
			foreach (var item in Rights)
			{
				dto = RightDTO.GetDTOFromDomainEntity(item);
				dtos.Items.Add(dto);
			}
			return dtos;
		}

		public List<Right> GetDomainEntitiesFromDTOs(RightDTOs dtos)
		{
			var Rights = new System.Collections.Generic.List<Right>();
			Right Right = null;
			// Only the dtos argument is read. A null argument or a null Items list throws at this
			// foreach.
			foreach (var dto in dtos.Items)
			{
				Right = RightDTO.GetDomainEntityFromDTO(dto);
				Rights.Add(Right);
			}
			return Rights;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a random temp file and then moves it onto the target path. File.Move throws if
		/// the target exists, so an existing target is deleted first.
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

		public static RightDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<RightDTOs>(xml);
		}

		public static RightDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);
			return Serializer.DeserializeResponse<RightDTOs>(xml);
		}

		#endregion
	}
	#endregion
}
