/*
 * Maps print-history records between the PrintHistory domain entity and a serializable DTO, and
 * stores one record or a list of them as XML. The single-item methods copy nine fields with object
 * initializers, and PrintHistoryDTOs converts whole sequences by calling them once per element, in
 * order. XML goes through the shared Serializer in both directions, and SaveToXML stages the text
 * in a temp file before placing it at the target path.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
	public class PrintHistoryDTO
	{
		/// <summary>
		/// There is no child collection on this DTO, so the constructor has nothing to initialize.
		/// </summary>
		public PrintHistoryDTO()
		{
		}
		public long Id { get; set; }
		/// <summary>
		/// MasterUserId and UserId are separate nullable ids, and each is copied on its own;
		/// neither is derived from the other.
		/// </summary>
		public System.Nullable<System.Int64> MasterUserId { get; set; }
		public System.Nullable<System.Int64> DocumentId { get; set; }
		public System.Nullable<System.DateTime> PrintDate { get; set; }
		public System.Int64 CreateByUserId { get; set; }
		public System.DateTime CreateDate { get; set; }
		public System.Nullable<System.Int64> ModifyByUserId { get; set; }
		public System.Nullable<System.DateTime> ModifyDate { get; set; }
		public System.Nullable<System.Int64> UserId { get; set; }

		/// <summary>
		/// Copies the nine fields into a new DTO; nullable values such as a missing PrintDate stay
		/// null. A null item throws NullReferenceException.
		/// </summary>
		public static PrintHistoryDTO GetDTOFromDomainEntity(PrintHistory item)
		{
			PrintHistoryDTO PrintHistoryDTO = new PrintHistoryDTO
			{
				Id = item.Id,
				MasterUserId = item.MasterUserId,
				DocumentId = item.DocumentId,
				PrintDate = item.PrintDate,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				UserId = item.UserId,
			};
			return PrintHistoryDTO;
		}

		/// <summary>
		/// Reverse of GetDTOFromDomainEntity over the same nine fields, so an entity converted to a
		/// DTO and back carries equal values in those fields.
		/// </summary>
		public static PrintHistory GetDomainEntityFromDTO(PrintHistoryDTO item)
		{
			PrintHistory PrintHistory = new PrintHistory
			{
				Id = item.Id,
				MasterUserId = item.MasterUserId,
				DocumentId = item.DocumentId,
				PrintDate = item.PrintDate,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				UserId = item.UserId,
			};
			return PrintHistory;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Writes to a temp file, then moves it to the target. The move throws if the target
		/// already exists, so an existing target is deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = ToXML();
			string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			// Nothing touches the target until the XML has been fully written to the temp file.
			System.IO.File.WriteAllText(tempFile, xml);
			if (System.IO.File.Exists(file))
				System.IO.File.Delete(file);
			System.IO.File.Move(tempFile, file);
			System.IO.File.Delete(tempFile);
		}

		public static PrintHistoryDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<PrintHistoryDTO>(xml);
		}

		public static PrintHistoryDTO LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<PrintHistoryDTO>(xml);
		}
	}
	public class PrintHistoryDTOs
	{
		public PrintHistoryDTOs()
		{
			this.Items = new List<PrintHistoryDTO>();
		}
		public List<PrintHistoryDTO> Items { get; set; }

		/// <summary>
		/// Produces one DTO per entity in enumeration order; an empty input yields an empty Items
		/// list.
		/// </summary>
		public static PrintHistoryDTOs GetDTOsFromDomainEntities(IEnumerable<PrintHistory> PrintHistorys)
		{
			PrintHistoryDTOs PrintHistoryDTOs = new PrintHistoryDTOs();
			PrintHistoryDTO PrintHistoryDTO = null;
			foreach (var PrintHistory in PrintHistorys)
			{
				// Resolves to the static method on the PrintHistoryDTO type, not to a call through
				// the null local of the same name.
				PrintHistoryDTO = PrintHistoryDTO.GetDTOFromDomainEntity(PrintHistory);
				PrintHistoryDTOs.Items.Add(PrintHistoryDTO);
			}
			return PrintHistoryDTOs;
		}

		/// <summary>
		/// Uses the Items of the dtos argument rather than this instance's, and the output order
		/// follows that list.
		/// </summary>
		public List<PrintHistory> GetDomainEntitiesFromDTOs(PrintHistoryDTOs dtos)
		{
			List<PrintHistory> PrintHistorys = new List<PrintHistory>();
			PrintHistory PrintHistory = null;
			foreach (var item in dtos.Items)
			{
				PrintHistory = PrintHistoryDTO.GetDomainEntityFromDTO(item);
				PrintHistorys.Add(PrintHistory);
			}
			return PrintHistorys;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType());
		}

		/// <summary>
		/// Same temp-then-move write, which deletes an existing file first.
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

		public static PrintHistoryDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<PrintHistoryDTOs>(xml);
		}

		public static PrintHistoryDTOs LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return Serializer.DeserializeResponse<PrintHistoryDTOs>(xml);
		}
	}
}
