/*
 * Maps query-parameter records between the QueryParameter domain entity and a serializable DTO;
 * each record ties a named parameter to a query by QueryId, along with its prompt, type, default
 * value and grouping. Both static methods copy the thirteen fields by object initializer, and
 * QueryParameterDTOs runs them over whole sequences in order. XML goes through the shared
 * Serializer, and SaveToXML here copies the staged temp file over the target instead of moving it.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
	public class QueryParameterDTO
	{
		public QueryParameterDTO()
		{
		}
		public long Id { get; set; }
		/// <summary>
		/// Nullable link to the owning query; a null QueryId is carried across unchanged rather
		/// than becoming 0.
		/// </summary>
		public System.Nullable<System.Int64> QueryId { get; set; }
		public System.String Parameter { get; set; }
		public System.String Prompt { get; set; }
		public System.String ParameterType { get; set; }
		/// <summary>
		/// Required is a nullable bool, so all three states (true, false and null) survive both
		/// mappings.
		/// </summary>
		public System.Nullable<System.Boolean> Required { get; set; }
		/// <summary>
		/// ComboListValue and DefaultValue are plain strings copied verbatim; the mappings neither
		/// split nor parse them.
		/// </summary>
		public System.String ComboListValue { get; set; }
		public System.String DefaultValue { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		public System.String GroupName { get; set; }

		/// <summary>
		/// Returns a new DTO with all thirteen fields from item; a null item throws
		/// NullReferenceException on the first read.
		/// </summary>
		public static QueryParameterDTO GetDTOFromDomainEntity(QueryParameter item)
		{
			QueryParameterDTO QueryParameterDTO = new QueryParameterDTO
			{
				Id = item.Id,
				QueryId = item.QueryId,
				Parameter = item.Parameter,
				Prompt = item.Prompt,
				ParameterType = item.ParameterType,
				Required = item.Required,
				ComboListValue = item.ComboListValue,
				DefaultValue = item.DefaultValue,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				GroupName = item.GroupName,
			};
			return QueryParameterDTO;
		}

		/// <summary>
		/// Reverse of the mapping above over the same thirteen fields, so a trip from DTO to entity
		/// and back keeps every DTO value.
		/// </summary>
		public static QueryParameter GetDomainEntityFromDTO(QueryParameterDTO item)
		{
			QueryParameter QueryParameter = new QueryParameter
			{
				Id = item.Id,
				QueryId = item.QueryId,
				Parameter = item.Parameter,
				Prompt = item.Prompt,
				ParameterType = item.ParameterType,
				Required = item.Required,
				ComboListValue = item.ComboListValue,
				DefaultValue = item.DefaultValue,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				GroupName = item.GroupName,
			};
			return QueryParameter;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes the XML to a random temp file, then copies it to the target. An existing target
		/// file is overwritten.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(tempFile, xml);
			// Copy leaves its source in place, so the temp file still exists afterwards and is
			// removed on the next line.
			System.IO.File.Copy(tempFile, file, true);
			System.IO.File.Delete(tempFile);
		}

		public static QueryParameterDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<QueryParameterDTO>(xml);
		}

		public static QueryParameterDTO LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<QueryParameterDTO>(xml);
		}
	}
	public class QueryParameterDTOs
	{
		public QueryParameterDTOs()
		{
			this.Items = new List<QueryParameterDTO>();
		}
		public List<QueryParameterDTO> Items { get; set; }

		/// <summary>
		/// Produces one DTO per parameter in input order; an empty sequence gives an empty Items
		/// list.
		/// </summary>
		public static QueryParameterDTOs GetDTOsFromDomainEntities(IEnumerable<QueryParameter> QueryParameters)
		{
			QueryParameterDTOs QueryParameterDTOs = new QueryParameterDTOs();
			QueryParameterDTO QueryParameterDTO = null;
			foreach (var QueryParameter in QueryParameters)
			{
				// Resolves to the static method on the QueryParameterDTO type, not to a call
				// through the null local that shares its name.
				QueryParameterDTO = QueryParameterDTO.GetDTOFromDomainEntity(QueryParameter);
				QueryParameterDTOs.Items.Add(QueryParameterDTO);
			}
			return QueryParameterDTOs;
		}

		/// <summary>
		/// Reads only the Items of the dtos argument and returns a new list of entities in that
		/// order.
		/// </summary>
		public List<QueryParameter> GetDomainEntitiesFromDTOs(QueryParameterDTOs dtos)
		{
			List<QueryParameter> QueryParameters = new List<QueryParameter>();
			QueryParameter QueryParameter = null;
			foreach (var item in dtos.Items)
			{
				QueryParameter = QueryParameterDTO.GetDomainEntityFromDTO(item);
				QueryParameters.Add(QueryParameter);
			}
			return QueryParameters;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same temp-then-copy write; an existing target file is overwritten.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			System.IO.File.WriteAllText(tempFile, xml);
			System.IO.File.Copy(tempFile, file, true);
			System.IO.File.Delete(tempFile);
		}

		public static QueryParameterDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<QueryParameterDTOs>(xml);
		}

		/// <summary>
		/// Loads the whole file text and then deserializes it as LoadXML does; a missing file makes
		/// ReadAllText throw.
		/// </summary>
		public static QueryParameterDTOs LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<QueryParameterDTOs>(xml);
		}
	}
}
