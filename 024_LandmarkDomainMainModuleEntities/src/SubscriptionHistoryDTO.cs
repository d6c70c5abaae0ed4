/*
 * Carries one SubscriptionHistory entry, with master user, prior paid-to date, prior subscription
 * bank and audit fields, as a flat object, and converts it to and from the SubscriptionHistory
 * entity by copying all eight properties. XML goes through the shared Serializer, and SaveToXML
 * copies a temp file over the target.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class SubscriptionHistoryDTO
    {
        public SubscriptionHistoryDTO()
        {
        }

        public long Id { get; set; }
        /// <summary>
        /// MasterUserId, PriorPaidToDate and PriorSubscriptionBank are nullable, and a null value
        /// passes through both converters unchanged.
        /// </summary>
        public Nullable<long> MasterUserId { get; set; }
        public Nullable<System.DateTime> PriorPaidToDate { get; set; }
        public Nullable<int> PriorSubscriptionBank { get; set; }
        public long CreateByUserId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<System.DateTime> ModifyDate { get; set; }
    
        /// <summary>
        /// Copies all eight properties in one initializer, and a null item throws
        /// NullReferenceException.
        /// </summary>
        public static SubscriptionHistoryDTO GetDTOFromDomainEntity(SubscriptionHistory item)
        {
            return new SubscriptionHistoryDTO() {Id=item.Id,MasterUserId=item.MasterUserId,PriorPaidToDate=item.PriorPaidToDate,PriorSubscriptionBank=item.PriorSubscriptionBank,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate};
        }
        
        /// <summary>
        /// Mirror of GetDTOFromDomainEntity. Any other property of SubscriptionHistory keeps its
        /// constructor default.
        /// </summary>
        public static SubscriptionHistory GetDomainEntityFromDTO(SubscriptionHistoryDTO item)
        {
            return new SubscriptionHistory() { Id=item.Id,MasterUserId=item.MasterUserId,PriorPaidToDate=item.PriorPaidToDate,PriorSubscriptionBank=item.PriorSubscriptionBank,CreateByUserId=item.CreateByUserId,CreateDate=item.CreateDate,ModifyByUserId=item.ModifyByUserId,ModifyDate=item.ModifyDate};
        }
        
        public string ToXML()
        {
            // The serializer receives the runtime type of the instance.
            return Serializer.SerializeResponse(this,
                this.GetType(), false,"");
        }
        
        /// <summary>
        /// Temp file first, then a copy over the target, overwriting any existing file. The temp
        /// file is removed afterwards.
        /// </summary>
        public void SaveToXML(string file)
        {
            var s = ToXML();
            var tempfile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            // The temp file is written in full before the target is touched, so a failed write
            // keeps the old file.
            System.IO.File.WriteAllText(tempfile, s);
            // If Copy throws, for example because the target's folder is missing, the delete below
            // is skipped and the temp file remains.
            System.IO.File.Copy(tempfile, file, true);
            System.IO.File.Delete(tempfile);
        }
        
        public static SubscriptionHistoryDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SubscriptionHistoryDTO>(xml,"");
        }
        
        public static SubscriptionHistoryDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file first, so a missing file throws FileNotFoundException before
            // any parsing.
            var x = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<SubscriptionHistoryDTO>(x,"");
        }
    }
}
