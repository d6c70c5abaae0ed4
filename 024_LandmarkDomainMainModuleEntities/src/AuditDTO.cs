/*
 * Carries an audit record's fields as a flat object with settable properties, maps them to and
 * from the Audit domain entity one field at a time, and turns the object into XML text or a file
 * and back through the shared Serializer. The two static mappers copy the same eleven properties
 * in both directions, so a field added on one side must be added to both mappers to survive a
 * round trip.
 */
using System;
using System.IO;

using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
	public class AuditDTO
	{
		public AuditDTO()
		{
		}

		public long Id { get; set; }
		public string TableName { get; set; }
		/// <summary>
		/// TableId and the two Modify fields are nullable, so a record that was never modified
		/// keeps null here, and the mappers carry that null across unchanged.
		/// </summary>
		public long? TableId { get; set; }
		public string FieldName { get; set; }
		public string Action { get; set; }
		public string OldValue { get; set; }
		public string NewValue { get; set; }
		public long CreateByUserId { get; set; }
		public DateTime CreateDate { get; set; }
		public long? ModifyByUserId { get; set; }
		public DateTime? ModifyDate { get; set; }
		
		//-------------------------------------------------
		//Additional static Methods
		//-------------------------------------------------
		public static AuditDTO GetDTOFromDomainEntity( Audit item )
		{
			// Copies each property into a new object, and string values are shared references
			// rather than copied text. A null item throws NullReferenceException on the first
			// property read.
			AuditDTO dto = 
				new AuditDTO() 
				{ 
					Id = item.Id, 
					TableName = item.TableName, 
					TableId = item.TableId, 
					FieldName = item.FieldName, 
					Action = item.Action, 
					OldValue = item.OldValue, 
					NewValue = item.NewValue, 
					CreateByUserId = item.CreateByUserId, 
					CreateDate = item.CreateDate, 
					ModifyByUserId = item.ModifyByUserId, 
					ModifyDate = item.ModifyDate
				};
						
			return dto;
		}
		
		public static Audit GetDomainEntityFromDTO ( AuditDTO item )
		{
			Audit domainEntity = 
				new Audit() 
				{ 
					Id = item.Id, 
					TableName = item.TableName, 
					TableId = item.TableId, 
					FieldName = item.FieldName, 
					Action = item.Action, 
					OldValue = item.OldValue, 
					NewValue = item.NewValue, 
					CreateByUserId = item.CreateByUserId, 
					CreateDate = item.CreateDate, 
					ModifyByUserId = item.ModifyByUserId, 
					ModifyDate = item.ModifyDate
				};
						
			return domainEntity;
		}
		
		#region Simple Serialization
		
		public string ToXML()
		{
			var xml = Serializer.SerializeResponse( this, this.GetType(), false, "" );

			return xml;
		}
		
		/// <summary>
		/// The text is written to a random file in the temp folder and then moved onto the target.
		/// File.Move throws IOException if the target file already exists, so an existing target is
		/// deleted first.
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
		
		public static AuditDTO LoadXML( string xml )
		{
			AuditDTO dto = Serializer.DeserializeResponse<AuditDTO>( xml, "" );
			return dto;
		}
		
		public static AuditDTO LoadXMLFromFile(string file)
		{
			// Reads the whole file into memory before parsing, so a missing file throws from
			// File.ReadAllText before the serializer is reached.
			var xml = File.ReadAllText( file );
			AuditDTO dto = Serializer.DeserializeResponse<AuditDTO>( xml, "" );
			return dto;
		}
		
		#endregion
		
	}

}
