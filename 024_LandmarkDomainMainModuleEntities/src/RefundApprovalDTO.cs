/*
 * Holds one refund approval as a plain transfer object, maps it to and from the RefundApproval
 * entity by copying its nine fields one to one, and reads and writes it as XML through the shared
 * Serializer. The Load methods parse what ToXML and SaveToXML produce, and each returns a new
 * instance.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class RefundApprovalDTO
    {
        /// <summary>
        /// With no setup, a new instance has zero Id and CreateByUserId, DateTime.MinValue as
        /// CreateDate, and null in every nullable and string field.
        /// </summary>
        public RefundApprovalDTO()
        {
        }

		public long Id { get; set; }

		public System.DateTime CreateDate { get; set; }

		public long CreateByUserId { get; set; }

		public Nullable<System.DateTime> ModifyDate { get; set; }

		public Nullable<long> ModifyByUserId { get; set; }
		
		/// <summary>
		/// RefundId and RefundApprovalLevelId are nullable, so an approval can be copied with
		/// neither set; both conversions keep null as null.
		/// </summary>
		public Nullable<long> RefundId { get; set; }

		/// <summary>
		/// Status and Comment are free strings, copied without checking their values.
		/// </summary>
		public string Status { get; set; }

		public string Comment { get; set; }

		public Nullable<long> RefundApprovalLevelId { get; set; }


        /// <summary>
        /// A null item throws at the first field read; otherwise every field is copied as is.
        /// </summary>
        public static RefundApprovalDTO GetDTOFromDomainEntity(RefundApproval item)
        {
            RefundApprovalDTO dto = new RefundApprovalDTO
            {
				Id = item.Id, 
				CreateDate = item.CreateDate, 
				CreateByUserId = item.CreateByUserId, 
				ModifyDate = item.ModifyDate, 
				ModifyByUserId = item.ModifyByUserId, 
				RefundId = item.RefundId, 
				Status = item.Status, 
				Comment = item.Comment, 
				RefundApprovalLevelId = item.RefundApprovalLevelId
            };
            return dto;
        }

        /// <summary>
        /// Exact mirror of GetDTOFromDomainEntity, so an entity taken through both methods keeps
        /// all nine field values.
        /// </summary>
        public static RefundApproval GetDomainEntityFromDTO(RefundApprovalDTO item)
        {
            RefundApproval recitem = new RefundApproval
            {
				Id = item.Id, 
				CreateDate = item.CreateDate, 
				CreateByUserId = item.CreateByUserId, 
				ModifyDate = item.ModifyDate, 
				ModifyByUserId = item.ModifyByUserId, 
				RefundId = item.RefundId, 
				Status = item.Status, 
				Comment = item.Comment, 
				RefundApprovalLevelId = item.RefundApprovalLevelId
            };

            return recitem;
        }
		
		public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(),false,"");
        }
        /// <summary>
        /// Writes to a random temp file and then moves it into place. An existing file is deleted
        /// first, as the move throws if it exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            string txt = ToXML();
            string temp_path = Path.GetTempPath();
            string temp_file = Path.Combine(temp_path, Path.GetRandomFileName());
            File.WriteAllText(temp_file, txt);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp_file, file);
            File.Delete(temp_file);
        }
        public static RefundApprovalDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RefundApprovalDTO>(xml,"");
        }
        public static RefundApprovalDTO LoadXMLFromFile(string file)
        {
            // Reads the whole file into a string and parses it as LoadXML does.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.DeserializeResponse<RefundApprovalDTO>(File.ReadAllText(file),"");
        }
     }
}
