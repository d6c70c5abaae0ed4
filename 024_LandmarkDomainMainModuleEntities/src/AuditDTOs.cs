/*
 * Wraps a list of AuditDTO records so that a batch of Audit entities can be converted in either
 * direction with the single-record mappers, and written to or read from XML the same way as a
 * single record.
 */
using System.IO;
using System.Collections.Generic;

using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
	public class AuditDTOs
	{
		public AuditDTOs()
		{
			// Items starts as an empty list so that callers and the conversion loop can add
			// records without a null check.
			Items = new List<AuditDTO>();
		}

		public List<AuditDTO> Items { get; set; }
		
		public static AuditDTOs GetDTOsFromDomainEntities( IEnumerable<Audit> Audits )
		{
			AuditDTOs dtos = new AuditDTOs();

			AuditDTO dto = null;
			
			// The output order follows the enumeration of Audits, and an empty sequence yields an
			// AuditDTOs whose Items list is empty rather than null.
			foreach ( Audit item in Audits )
         {
         	dto = AuditDTO.GetDTOFromDomainEntity( item );
						
				dtos.Items.Add( dto );
			}
			
			return dtos;
		}
		
		public List<Audit> GetDomainEntitiesFromDTOs( AuditDTOs dtos )
		{
			List<Audit> domainEntities = new List<Audit>();
			
			Audit domainEntity = null;
			
			// The loop reads the dtos argument, not this instance's Items, so the result depends
			// only on what is passed in.
			foreach ( AuditDTO item in dtos.Items )
         {
         	domainEntity = AuditDTO.GetDomainEntityFromDTO( item );
						
				domainEntities.Add( domainEntity );
			}
			
			return domainEntities;
		}

		#region Simple Serialization
		
		public string ToXML()
		{
			var xml = Serializer.SerializeResponse( this, this.GetType(), false, "" );

			return xml;
		}
		
		/// <summary>
		/// Same as the single record: an existing target file is deleted first, as File.Move throws.
		/// </summary>
		public void SaveToXML(string file)
		{
			var xml = ToXML();

			string tempFileName = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
			File.WriteAllText( tempFileName, xml );
			if ( File.Exists( file ) )
				File.Delete( file );
			File.Move( tempFileName, file );
         File.Delete( tempFileName );
		}
		
		public static AuditDTOs LoadXML( string xml )
		{
			AuditDTOs dto = Serializer.DeserializeResponse<AuditDTOs>( xml, "" );
			return dto;
		}
		
		public static AuditDTOs LoadXMLFromFile(string file)
		{
			var xml = File.ReadAllText( file );
			AuditDTOs dto = Serializer.DeserializeResponse<AuditDTOs>( xml, "" );
			return dto;
		}
		
		#endregion
		
	}

}
