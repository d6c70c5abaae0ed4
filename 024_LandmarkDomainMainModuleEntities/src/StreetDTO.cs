/*
 * Carries one Street record, with tax district code, street, subdivision, map and audit fields, as
 * a flat object, and converts it to and from the Street entity property by property. The XML
 * methods use the shared Serializer. SaveToXML writes a temp file and copies it over the target
 * rather than moving it.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class StreetDTO
    {
        public StreetDTO()
        {
        }

        public long Id { get; set; }
        /// <summary>
        /// Nullable int, so a street without a code carries null through both converters.
        /// </summary>
        public Nullable<int> TaxDistrictCode { get; set; }
        public string Street1 { get; set; }
        public string Subdivision { get; set; }
        public string Map { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
    
        /// <summary>
        /// Copies all nine properties in one initializer, and a null item throws
        /// NullReferenceException.
        /// </summary>
        public static StreetDTO GetDTOFromDomainEntity(Street item)
        {
            return new StreetDTO() {Id=item.Id,TaxDistrictCode=item.TaxDistrictCode,Street1=item.Street1,Subdivision=item.Subdivision,Map=item.Map,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate};
        }
        
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity. The new Street gets exactly these nine values.
        /// </summary>
        public static Street GetDomainEntityFromDTO(StreetDTO item)
        {
            return new Street() { Id=item.Id,TaxDistrictCode=item.TaxDistrictCode,Street1=item.Street1,Subdivision=item.Subdivision,Map=item.Map,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate};
        }
        
        public string ToXML()
        {
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// Writes to a random temp file, then copies it over the target, replacing any existing
        /// file.
        /// </summary>
        public void SaveToXML(string file)
        {
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The temp file is complete before the target is touched, so a failed write leaves any
            // existing target as it was.
            System.IO.File.WriteAllText(tempfile, s);
            // Overwrite set to true lets Copy replace an existing target in a single call, so no
            // Exists check is needed. The target's folder must exist, or Copy throws and the temp
            // file remains.
            System.IO.File.Copy(tempfile, file, true);
            // The temp file is no longer needed after the copy.
            System.IO.File.Delete(tempfile);
        }
        
        public static StreetDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<StreetDTO>(xml,"");
        }
        
        public static StreetDTO LoadXMLFromFile(string file)
        {
            // A missing file throws FileNotFoundException. Otherwise the text is parsed as in
            // LoadXML.
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<StreetDTO>(x,"");
        }
    }
}
