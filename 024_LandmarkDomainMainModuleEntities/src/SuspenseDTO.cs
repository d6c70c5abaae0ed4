/*
 * Mirrors a single Suspense entity as a serializable object with fourteen properties and copies
 * them one to one in both directions. SuspenseCodeDTO repeats the same field list when it builds
 * its child records inline instead of calling these converters, so both places must change
 * together. XML output goes through the shared Serializer, and SaveToXML stages the text in the
 * temp folder before moving it into place.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
    public class SuspenseDTO
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SuspenseDTO()
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Id and SuspenseCodeId are plain Int64, so they are 0 when never set, while the nullable
        /// properties are null.
        /// </summary>
        public Int64 Id { get; set; }
        public Int64? OrderId { get; set; }
        public Int64? SuspendByUserId { get; set; }
        /// <summary>
        /// The suspend and unsuspend pairs are each nullable, so a record may hold either pair,
        /// both or neither; the converters copy them without checking how they relate.
        /// </summary>
        public DateTime? SuspendDate { get; set; }
        public string Reason { get; set; }
        public Int64? UnsuspendByUserId { get; set; }
        public DateTime? UnsuspendDate { get; set; }
        public Int64 CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Int64? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }
        public Int64 SuspenseCodeId { get; set; }
        public Int64? DocumentId { get; set; }
        public string Location { get; set; }

        #endregion
        #region Behaviors
        /// <summary>
        /// Convert a Suspense domain entity into a SuspenseDTO.
        /// </summary>
        public static SuspenseDTO GetDTOFromDomainEntity(Suspense item)
        {
            // item must not be null, since item.Id is read first. String values such as Reason and
            // Location are shared with the source, which is harmless because strings are
            // immutable.
            var dto = new SuspenseDTO();
            dto.Id = item.Id;
            dto.OrderId = item.OrderId;
            dto.SuspendByUserId = item.SuspendByUserId;
            dto.SuspendDate = item.SuspendDate;
            dto.Reason = item.Reason;
            dto.UnsuspendByUserId = item.UnsuspendByUserId;
            dto.UnsuspendDate = item.UnsuspendDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.SuspenseCodeId = item.SuspenseCodeId;
            dto.DocumentId = item.DocumentId;
            dto.Location = item.Location;
            return dto;
        }

        public static Suspense GetDomainEntityFromDTO(SuspenseDTO item)
        {
            // Values are copied field for field with no checks, so a null Reason or Location stays
            // null on the new entity.
            var dto = new Suspense();
            dto.Id = item.Id;
            dto.OrderId = item.OrderId;
            dto.SuspendByUserId = item.SuspendByUserId;
            dto.SuspendDate = item.SuspendDate;
            dto.Reason = item.Reason;
            dto.UnsuspendByUserId = item.UnsuspendByUserId;
            dto.UnsuspendDate = item.UnsuspendDate;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;
            dto.SuspenseCodeId = item.SuspenseCodeId;
            dto.DocumentId = item.DocumentId;
            dto.Location = item.Location;
            return dto;
        }
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType(), false);
        }

        /// <summary>
        /// The file is written to the temp folder first and then moved. An existing destination is
        /// deleted first, because File.Move throws if it exists.
        /// </summary>
        public void SaveToXML(string file)
        {
            var xml = ToXML();
            // write to temp file, then move to final destination
            var temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(temp, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp, file);
            File.Delete(temp);
        }
        public static SuspenseDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<SuspenseDTO>(xml);
        }
        public static SuspenseDTO LoadXMLFromFile(string file)
        {
            // Throws FileNotFoundException for a missing path before the serializer runs.
            return Serializer.DeserializeResponse<SuspenseDTO>(File.ReadAllText(file));
        }
        #endregion

        #region Operators
        #endregion

        #region Methods
        #endregion

        #region Private Methods
        #endregion
    }
}
