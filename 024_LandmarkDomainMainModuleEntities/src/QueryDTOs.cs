/*
 * Wraps a list of QueryDTO items so a set of queries can be converted to and from Query domain
 * entities and stored as one XML document. Each element is converted by QueryDTO's static mapping
 * methods, XML passes through the shared Serializer, and saves are staged in a temp file.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
	public class QueryDTOs
	{
		public QueryDTOs()
		{
			this.Items = new List<QueryDTO>();
		}
		public List<QueryDTO> Items { get; set; }

		public static QueryDTOs GetDTOsFromDomainEntities(IEnumerable<Query> Querys)
		{
			QueryDTOs QueryDTOs = new QueryDTOs();
			QueryDTO QueryDTO = null;
			foreach (var Query in Querys)
			{
				// Calls the static QueryDTO.GetDTOFromDomainEntity on the type, not on the null
				// local of the same name; one DTO is added per query, so the output count and
				// order match the input.
				QueryDTO = QueryDTO.GetDTOFromDomainEntity(Query);
				QueryDTOs.Items.Add(QueryDTO);
			}
			return QueryDTOs;
		}

		public List<Query> GetDomainEntitiesFromDTOs(QueryDTOs dtos)
		{
			List<Query> Querys = new List<Query>();
			Query Query = null;
			foreach (var item in dtos.Items)
			{
				Query = QueryDTO.GetDomainEntityFromDTO(item);
				Querys.Add(Query);
			}
			return Querys;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Temp file first, then a move; an existing target is deleted first, as the move throws.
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

		public static QueryDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<QueryDTOs>(xml);
		}

		public static QueryDTOs LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<QueryDTOs>(xml);
		}
	}
}
