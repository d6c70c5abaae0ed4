/*
 * Defines plain data-transfer classes for jurisdictions, jurisdiction rates and log entries, each
 * paired with a list wrapper. They copy values to and from the matching domain entities and
 * round-trip through XML. Each single-item class maps property by property in both directions with
 * static methods, and each wrapper loops over its items calling those same methods. XML text comes
 * from the shared Serializer utility; loading reads text from a string or a file and hands it to
 * the serializer's generic deserialize for the concrete type. The classes hold no shared state,
 * and each call works only on its arguments or its own instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
	#region Jurisdiction Classe(s)

	/// <summary>
	/// Plain auto-property mirror of a Jurisdiction. Its properties only store values, so the
	/// serializer and the mapping methods can set them in any order without side effects.
	/// </summary>
	public class JurisdictionDTO
	{
		#region Constructor(s)
		public JurisdictionDTO()
		{
		}
		#endregion Constructor(s)

		public long Id { get; set; }
		public string Code { get; set; }
		public string Description { get; set; }
		/// <summary>
		/// The six CIP account ids are nullable, so a null on either side is copied through as null
		/// rather than turned into zero.
		/// </summary>
		public Nullable<long> CIP1FundAccountId { get; set; }
		public Nullable<long> CIP1InterestAccountId { get; set; }
		public Nullable<long> CIP1PenaltyAccountId { get; set; }
		public Nullable<long> CIP2FundAccountId { get; set; }
		public Nullable<long> CIP2InterestAccountId { get; set; }
		public Nullable<long> CIP2PenaltyAccountId { get; set; }
		/// <summary>
		/// On a freshly constructed DTO, CreateByUserId is 0 and CreateDate is DateTime.MinValue,
		/// because both are non-nullable value types, while the modifier id and date start as null.
		/// </summary>
		public long CreateByUserId { get; set; }
		public DateTime CreateDate { get; set; }
		public Nullable<long> ModifyByUserId { get; set; }
		public Nullable<DateTime> ModifyDate { get; set; }
		public string LocationCode { get; set; }
		public string County { get; set; }

		/// <summary>
		/// Copies every property one to one into a new DTO. The values are whatever the entity's
		/// getters return, so any getter logic on the entity shapes the DTO, and a null item throws
		/// NullReferenceException on the first read.
		/// </summary>
		public static JurisdictionDTO GetDTOFromDomainEntity(Jurisdiction item)
		{
			return new JurisdictionDTO
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				CIP1FundAccountId = item.CIP1FundAccountId,
				CIP1InterestAccountId = item.CIP1InterestAccountId,
				CIP1PenaltyAccountId = item.CIP1PenaltyAccountId,
				CIP2FundAccountId = item.CIP2FundAccountId,
				CIP2InterestAccountId = item.CIP2InterestAccountId,
				CIP2PenaltyAccountId = item.CIP2PenaltyAccountId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				LocationCode = item.LocationCode,
				County = item.County

			};
		}

		/// <summary>
		/// Inverse of GetDTOFromDomainEntity. It builds a new Jurisdiction through its property
		/// setters in the order listed, so any logic in those setters runs once per assignment.
		/// </summary>
		public static Jurisdiction GetDomainEntityFromDTO(JurisdictionDTO item)
		{
			return new Jurisdiction
			{
				Id = item.Id,
				Code = item.Code,
				Description = item.Description,
				CIP1FundAccountId = item.CIP1FundAccountId,
				CIP1InterestAccountId = item.CIP1InterestAccountId,
				CIP1PenaltyAccountId = item.CIP1PenaltyAccountId,
				CIP2FundAccountId = item.CIP2FundAccountId,
				CIP2InterestAccountId = item.CIP2InterestAccountId,
				CIP2PenaltyAccountId = item.CIP2PenaltyAccountId,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate,
				LocationCode = item.LocationCode,
				County = item.County
			};

		}


		/// <summary>
		/// Passes this.GetType() rather than a fixed type, so the runtime type of the instance is
		/// what gets serialized.
		/// </summary>
		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);
		}

		/// <summary>
		/// Serializes to a file in the temp folder, then moves it onto the target path. On .NET
		/// Framework 4.8, File.Move has no overwrite option, so an existing target file is deleted
		/// first.
		/// </summary>
		public void SaveToXML(string file)
		{

			// The XML is produced before any file is touched, so a serialization failure leaves
			// the target file as it was.
			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			// GetRandomFileName gives a fresh name in the temp folder, so the full text is written
			// there first and the target path never holds half-written content.
			File.WriteAllText(newtempfile, xml);

			// If the move below throws, the old target has already been deleted at this point and
			// the new XML remains only in the temp file.
			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);



		}

		/// <summary>
		/// Deserializes from XML already in memory; LoadXMLFromFile makes the same call after
		/// reading the file.
		/// </summary>
		public static JurisdictionDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionDTO>(xml);
		}

		public static JurisdictionDTO LoadXMLFromFile(string file)
		{
			// ReadAllText loads the whole file at once and throws if it is missing, so nothing
			// reaches the serializer in that case.
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<JurisdictionDTO>(xml);
		}
	}

	/// <summary>
	/// Wrapper holding a list of JurisdictionDTO so a whole set can be serialized as one XML
	/// document.
	/// </summary>
	public class JurisdictionDTOs
	{
		#region Constructor(s)
		public JurisdictionDTOs()
		{
			// Items starts as an empty list, so a new wrapper never has a null list and the
			// mapping loop can add straight away. The public setter still allows replacing it,
			// including with null.
			Items = new List<JurisdictionDTO>();
		}
		#endregion Constructor(s)


		public List<JurisdictionDTO> Items { get; set; }

		/// <summary>
		/// Maps each entity to a DTO in enumeration order and appends it. For example, three
		/// entities give Items.Count of 3 in the same order. An empty sequence yields a wrapper
		/// with an empty Items list, and a null sequence throws when foreach starts.
		/// </summary>
		public static JurisdictionDTOs GetDTOsFromDomainEntities(IEnumerable<Jurisdiction> Jurisdictions)
		{
			var response = new JurisdictionDTOs();
			JurisdictionDTO tempinstance = null;
			foreach (var item in Jurisdictions)
			{
				tempinstance = JurisdictionDTO.GetDTOFromDomainEntity(item);
				response.Items.Add(tempinstance);
			}
			return response;
		}
		/// <summary>
		/// Reads only the dtos argument, not this instance's Items, and returns a new list in the
		/// same order. A null dtos or a null dtos.Items throws when the loop starts.
		/// </summary>
		public List<Jurisdiction> GetDomainEntitiesFromDTOs(JurisdictionDTOs dtos)
		{
			var response = new List<Jurisdiction>();
			Jurisdiction tempinstance = null;
			foreach (var item in dtos.Items)
			{
				tempinstance = JurisdictionDTO.GetDomainEntityFromDTO(item);
				response.Add(tempinstance);
			}
			return response;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);

		}

		/// <summary>
		/// Same temp-file-then-move sequence as JurisdictionDTO.SaveToXML; an existing target file is
		/// deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);

		}

		public static JurisdictionDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionDTOs>(xml);
		}

		public static JurisdictionDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<JurisdictionDTOs>(xml);
		}

	}

	#endregion Jurisdiction Classe(s)


	#region JurisdictionRate Classe(s)

	/// <summary>
	/// Same pattern as JurisdictionDTO, applied to a rate row: a plain copy of JurisdictionRate
	/// with static mapping in both directions and XML load and save.
	/// </summary>
	public class JurisdictionRateDTO
	{
		#region Constructor(s)
		public JurisdictionRateDTO()
		{
		}
		#endregion Constructor(s)

		public long Id { get; set; }
		/// <summary>
		/// JurisdictionID is a nullable id copied as is; nothing here checks it against any
		/// JurisdictionDTO.Id.
		/// </summary>
		public Nullable<long> JurisdictionID { get; set; }
		/// <summary>
		/// The effective-date window is two nullable dates. The mapping checks no ordering between
		/// them, so a start later than the end passes through unchanged.
		/// </summary>
		public Nullable<DateTime> StartEffectiveDate { get; set; }
		public Nullable<DateTime> EndEffectiveDate { get; set; }
		/// <summary>
		/// Both rate values are nullable decimals, copied exactly with no rounding or scaling by
		/// these methods.
		/// </summary>
		public Nullable<decimal> RateValue1 { get; set; }
		public Nullable<decimal> RateValue2 { get; set; }
		public long CreateByUserId { get; set; }
		public DateTime CreateDate { get; set; }
		public Nullable<long> ModifyByUserId { get; set; }
		public Nullable<DateTime> ModifyDate { get; set; }

		public static JurisdictionRateDTO GetDTOFromDomainEntity(JurisdictionRate item)
		{
			return new JurisdictionRateDTO
			{
				Id = item.Id,
				JurisdictionID = item.JurisdictionID,
				StartEffectiveDate = item.StartEffectiveDate,
				EndEffectiveDate = item.EndEffectiveDate,
				RateValue1 = item.RateValue1,
				RateValue2 = item.RateValue2,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate

			};
		}

		/// <summary>
		/// Builds a new JurisdictionRate through its setters; no date or rate validation happens
		/// here.
		/// </summary>
		public static JurisdictionRate GetDomainEntityFromDTO(JurisdictionRateDTO item)
		{
			return new JurisdictionRate
			{
				Id = item.Id,
				JurisdictionID = item.JurisdictionID,
				StartEffectiveDate = item.StartEffectiveDate,
				EndEffectiveDate = item.EndEffectiveDate,
				RateValue1 = item.RateValue1,
				RateValue2 = item.RateValue2,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};

		}


		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);
		}

		/// <summary>
		/// Same temp-file-then-move sequence as JurisdictionDTO.SaveToXML; an existing target file is
		/// deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);



		}

		public static JurisdictionRateDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionRateDTO>(xml);
		}

		public static JurisdictionRateDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<JurisdictionRateDTO>(xml);
		}
	}

	public class JurisdictionRateDTOs
	{
		#region Constructor(s)
		public JurisdictionRateDTOs()
		{
			Items = new List<JurisdictionRateDTO>();
		}
		#endregion Constructor(s)


		public List<JurisdictionRateDTO> Items { get; set; }

		/// <summary>
		/// Same loop as JurisdictionDTOs.GetDTOsFromDomainEntities: order is preserved, and empty
		/// input gives an empty Items list.
		/// </summary>
		public static JurisdictionRateDTOs GetDTOsFromDomainEntities(IEnumerable<JurisdictionRate> JurisdictionRates)
		{
			var response = new JurisdictionRateDTOs();
			JurisdictionRateDTO tempinstance = null;
			foreach (var item in JurisdictionRates)
			{
				tempinstance = JurisdictionRateDTO.GetDTOFromDomainEntity(item);
				response.Items.Add(tempinstance);
			}
			return response;
		}
		/// <summary>
		/// Like JurisdictionDTOs.GetDomainEntitiesFromDTOs, this reads the dtos argument rather
		/// than the instance it is called on.
		/// </summary>
		public List<JurisdictionRate> GetDomainEntitiesFromDTOs(JurisdictionRateDTOs dtos)
		{
			var response = new List<JurisdictionRate>();
			JurisdictionRate tempinstance = null;
			foreach (var item in dtos.Items)
			{
				tempinstance = JurisdictionRateDTO.GetDomainEntityFromDTO(item);
				response.Add(tempinstance);
			}
			return response;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);

		}

		/// <summary>
		/// Same temp-file-then-move sequence as JurisdictionDTO.SaveToXML; an existing target file is
		/// deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);

		}

		public static JurisdictionRateDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<JurisdictionRateDTOs>(xml);
		}

		public static JurisdictionRateDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<JurisdictionRateDTOs>(xml);
		}

	}

	#endregion JurisdictionRate Classe(s)


	#region LogInfo Classe(s)

	/// <summary>
	/// Log entry DTO following the same copy and XML pattern. Its text fields are strings that may
	/// be null and are passed through as they are.
	/// </summary>
	public class LogInfoDTO
	{
		#region Constructor(s)
		public LogInfoDTO()
		{
		}
		#endregion Constructor(s)

		public long Id { get; set; }
		/// <summary>
		/// LogTime is nullable while CreateDate is not; each is copied independently of the other.
		/// </summary>
		public Nullable<DateTime> LogTime { get; set; }
		public string LogCategory { get; set; }
		public string LogMessage { get; set; }
		public string LogType { get; set; }
		public string LogStack { get; set; }
		public string LogSource { get; set; }
		public long CreateByUserId { get; set; }
		public DateTime CreateDate { get; set; }
		public Nullable<long> ModifyByUserId { get; set; }
		public Nullable<DateTime> ModifyDate { get; set; }

		/// <summary>
		/// A null item throws on the first property read. Otherwise, strings such as LogStack are
		/// shared by reference, which has no effect on either object because strings are immutable.
		/// </summary>
		public static LogInfoDTO GetDTOFromDomainEntity(LogInfo item)
		{
			return new LogInfoDTO
			{
				Id = item.Id,
				LogTime = item.LogTime,
				LogCategory = item.LogCategory,
				LogMessage = item.LogMessage,
				LogType = item.LogType,
				LogStack = item.LogStack,
				LogSource = item.LogSource,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate

			};
		}

		public static LogInfo GetDomainEntityFromDTO(LogInfoDTO item)
		{
			return new LogInfo
			{
				Id = item.Id,
				LogTime = item.LogTime,
				LogCategory = item.LogCategory,
				LogMessage = item.LogMessage,
				LogType = item.LogType,
				LogStack = item.LogStack,
				LogSource = item.LogSource,
				CreateByUserId = item.CreateByUserId,
				CreateDate = item.CreateDate,
				ModifyByUserId = item.ModifyByUserId,
				ModifyDate = item.ModifyDate
			};

		}


		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);
		}

		/// <summary>
		/// Same temp-file-then-move sequence as JurisdictionDTO.SaveToXML; an existing target file is
		/// deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);



		}

		public static LogInfoDTO LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<LogInfoDTO>(xml);
		}

		public static LogInfoDTO LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<LogInfoDTO>(xml);
		}
	}

	/// <summary>
	/// List wrapper for LogInfoDTO, built and serialized the same way as the other wrappers.
	/// </summary>
	public class LogInfoDTOs
	{
		#region Constructor(s)
		public LogInfoDTOs()
		{
			Items = new List<LogInfoDTO>();
		}
		#endregion Constructor(s)


		public List<LogInfoDTO> Items { get; set; }

		/// <summary>
		/// Enumerates LogInfos exactly once, so a lazily evaluated query runs at this point. An
		/// exception from it stops the loop, and no wrapper is returned.
		/// </summary>
		public static LogInfoDTOs GetDTOsFromDomainEntities(IEnumerable<LogInfo> LogInfos)
		{
			var response = new LogInfoDTOs();
			LogInfoDTO tempinstance = null;
			foreach (var item in LogInfos)
			{
				tempinstance = LogInfoDTO.GetDTOFromDomainEntity(item);
				response.Items.Add(tempinstance);
			}
			return response;
		}
		public List<LogInfo> GetDomainEntitiesFromDTOs(LogInfoDTOs dtos)
		{
			var response = new List<LogInfo>();
			LogInfo tempinstance = null;
			foreach (var item in dtos.Items)
			{
				tempinstance = LogInfoDTO.GetDomainEntityFromDTO(item);
				response.Add(tempinstance);
			}
			return response;
		}

		public string ToXML()
		{
			return Serializer.SerializeResponse(this, this.GetType(), false);

		}

		/// <summary>
		/// Same temp-file-then-move sequence as JurisdictionDTO.SaveToXML; an existing target file is
		/// deleted first.
		/// </summary>
		public void SaveToXML(string file)
		{

			var xml = this.ToXML();
			// Write to temporary file
			string newtempfile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(newtempfile, xml);

			if (File.Exists(file))
				File.Delete(file);
			// Move the temporary file to file
			File.Move(newtempfile, file);
			File.Delete(newtempfile);

		}

		public static LogInfoDTOs LoadXML(string xml)
		{
			return Serializer.DeserializeResponse<LogInfoDTOs>(xml);
		}

		/// <summary>
		/// The file read and the deserialization happen with no exception handling here, so any
		/// exception from either reaches the caller unchanged.
		/// </summary>
		public static LogInfoDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText(file);

			return Serializer.DeserializeResponse<LogInfoDTOs>(xml);
		}

	}

	#endregion LogInfo Classe(s)

}
