/*
 * Carries one Setting record, a key and value with category, description and audit fields, as a
 * flat object, and converts it to and from the Setting entity by copying each property. The XML
 * methods go through the shared Serializer, and SaveToXML stores that XML through a temp file.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SettingDTO
    {
        public SettingDTO()
        {
        }

        public long Id { get; set; }
        public string SettingKey { get; set; }
        public string SettingValue { get; set; }
        /// <summary>
        /// Not nullable, so a DTO that never set CreateByUserId or CreateDate passes 0 and
        /// DateTime.MinValue to the entity.
        /// </summary>
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
    
        /// <summary>
        /// Copies all nine properties in one object initializer, and a null item throws
        /// NullReferenceException. Strings are shared between the two objects but cannot be changed
        /// in place.
        /// </summary>
        public static SettingDTO GetDTOFromDomainEntity(Setting item)
        {
            return new SettingDTO() {Id=item.Id,SettingKey=item.SettingKey,SettingValue=item.SettingValue,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate,Category=item.Category,Description=item.Description};
        }
        
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity. Anything on Setting other than these nine properties
        /// keeps its constructor default.
        /// </summary>
        public static Setting GetDomainEntityFromDTO(SettingDTO item)
        {
            return new Setting() { Id=item.Id,SettingKey=item.SettingKey,SettingValue=item.SettingValue,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate,Category=item.Category,Description=item.Description};
        }
        
        public string ToXML()
        {
            // The runtime type of the instance is what the serializer receives.
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// Writes through a random temp file and then moves it into place. File.Move requires that
        /// the target does not exist yet, so an existing target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The temp file is complete before the target is deleted, so a failed write leaves the
            // old file as it was.
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static SettingDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SettingDTO>(xml,"");
        }
        
        public static SettingDTO LoadXMLFromFile(string file)
        {
            // A missing file throws FileNotFoundException before any parsing starts.
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SettingDTO>(x,"");
        }
    }
}
