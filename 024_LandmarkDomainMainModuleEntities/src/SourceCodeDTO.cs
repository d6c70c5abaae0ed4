/*
 * Carries one SourceCode record, with code, description, filing date, location and audit fields,
 * as a flat object, and converts it to and from the SourceCode entity property by property. ToXML
 * and the Load methods use the shared Serializer, and SaveToXML writes through a temp file.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SourceCodeDTO
    {
        public SourceCodeDTO()
        {
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
        /// <summary>
        /// Nullable, so a record without a filing date carries null through both converters rather
        /// than DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> FilingDate { get; set; }
        public string Location { get; set; }
    
        /// <summary>
        /// Copies all nine properties, and a null item throws. For example, a SourceCode whose
        /// FilingDate is null gives a DTO whose FilingDate is also null.
        /// </summary>
        public static SourceCodeDTO GetDTOFromDomainEntity(SourceCode item)
        {
            return new SourceCodeDTO() {Id=item.Id,Code=item.Code,Description=item.Description,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate,FilingDate=item.FilingDate,Location=item.Location};
        }
        
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity. The new SourceCode receives exactly these nine values,
        /// and everything else stays at its default.
        /// </summary>
        public static SourceCode GetDomainEntityFromDTO(SourceCodeDTO item)
        {
            return new SourceCode() { Id=item.Id,Code=item.Code,Description=item.Description,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate,FilingDate=item.FilingDate,Location=item.Location};
        }
        
        public string ToXML()
        {
            // The serializer receives the runtime type of the instance.
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// An existing target file is deleted first, because File.Move throws when it exists. The
        /// temp file lives in the user temp folder until the move.
        /// </summary>
        public void SaveToXML(string file)
        {
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The temp write finishes before the target is deleted, so a failed write keeps the
            // old file.
            System.IO.File.WriteAllText(tempfile, s);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempfile, file);
            System.IO.File.Delete(tempfile);
        }
        
        public static SourceCodeDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SourceCodeDTO>(xml,"");
        }
        
        public static SourceCodeDTO LoadXMLFromFile(string file)
        {
            // ReadAllText throws for a missing file. Otherwise the text is parsed as in LoadXML.
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SourceCodeDTO>(x,"");
        }
    }
}
