/*
 * Carries one report parameter's settings and audit fields as a flat DTO and copies them field by
 * field to and from the QueryParameter domain entity. The only renamed field is the report link,
 * called ReportId here and QueryId on the entity. It serializes to XML through the shared
 * Serializer, saves through a temporary file, and loads back from text or from a file.
 */
using System;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReportParameterDTO
    {
        public ReportParameterDTO()
        {

        }

        #region Properties

        public long Id { get; set; }
        /// <summary>
        /// Nullable, so a parameter may have no report link. It is copied directly to and from
        /// QueryId.
        /// </summary>
        public long? ReportId { get; set; }
        public string Parameter { get; set; }
        public string Prompt { get; set; }
        public string ParameterType { get; set; }
        /// <summary>
        /// A null Required value stays null through both conversions rather than becoming false.
        /// </summary>
        public bool? Required { get; set; }
        public string ComboListValue { get; set; }
        public string DefaultValue { get; set; }
        /// <summary>
        /// The creator id and date cannot be null, while the modifier id and date below may be
        /// null.
        /// </summary>
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        #endregion

        #region Conversion Methods

        /// <summary>
        /// Builds a new DTO by copying each entity value. A null item throws because its members
        /// are read, and reference values such as strings are shared rather than cloned.
        /// </summary>
        public static ReportParameterDTO GetDTOFromDomainEntity(QueryParameter item)
        {
            return new ReportParameterDTO
            {
                Id = item.Id,
                ReportId = item.QueryId,
                Parameter = item.Parameter,
                Prompt = item.Prompt,
                ParameterType = item.ParameterType,
                Required = item.Required,
                ComboListValue = item.ComboListValue,
                DefaultValue = item.DefaultValue,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };
        }

        /// <summary>
        /// Exact reverse of GetDTOFromDomainEntity, so converting an entity to a DTO and back
        /// yields the same field values.
        /// </summary>
        public static QueryParameter GetDomainEntityFromDTO(ReportParameterDTO item)
        {
            return new QueryParameter
            {
                Id = item.Id,
                QueryId = item.ReportId,
                Parameter = item.Parameter,
                Prompt = item.Prompt,
                ParameterType = item.ParameterType,
                Required = item.Required,
                ComboListValue = item.ComboListValue,
                DefaultValue = item.DefaultValue,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate
            };
        }

        #endregion

        #region Persistence Methods
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, GetType());
        }

        /// <summary>
        /// The text is written to a temp file first and then moved, so a partly written file never
        /// sits at the target path. File.Move throws if the target already exists, so an existing
        /// target is deleted first.
        /// </summary>
        public void SaveToXML(string file)
        {
            string encryptedInDbClaims = ToXML();
            var tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            System.IO.File.WriteAllText(tempPath, encryptedInDbClaims);
            if (System.IO.File.Exists(file))
                System.IO.File.Delete(file);
            System.IO.File.Move(tempPath, file);
            System.IO.File.Delete(tempPath);
        }

        /// <summary>
        /// Parses XML text in the form ToXML produces. LoadXMLFromFile reads the whole file into a
        /// string and then deserializes it the same way.
        /// </summary>
        public static ReportParameterDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReportParameterDTO>(xml);
        }

        public static ReportParameterDTO LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ReportParameterDTO>(System.IO.File.ReadAllText(file));
        }
        #endregion
    }
}
