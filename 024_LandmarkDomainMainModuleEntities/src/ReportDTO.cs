/*
 * Carries a report definition as a plain object that mirrors a Query entity and its
 * QueryParameters, with the Query* fields renamed to Report* names and each parameter held as a
 * ReportParameterDTO. The two static mappers copy field by field in either direction, and the XML
 * methods save or load the whole object through the shared Serializer, so an object built by
 * GetDTOFromDomainEntity can be written with SaveToXML and read back with LoadXMLFromFile. Only
 * Selected raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.IO;
using System.ComponentModel;


namespace Landmark.Domain.MainModule.Entities 
{
    public class ReportDTO : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public byte[] CrystalReport { get; set; }

        /// <summary>
        /// Computed on every read, e.g. Code "R1" and Description "Sales" give "R1 - Sales"; a null
        /// part joins as empty text, so a null Code gives " - Sales". Changing Code or Description
        /// raises no change event for this property.
        /// </summary>
        public string CodeAndDescription
        {
            get { return Code + " - " + Description; }
        }


        private bool _selected;
        public bool Selected
        {
            get { return _selected; }
            // The event fires on every assignment, even when the new value equals the old one.
            set
            {
                _selected = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
                }
            }
        }


        public ReportDTO() 
        {
            // The list starts empty, so GetDTOFromDomainEntity can add parameters without a null
            // check.
            ReportParameters = new List<ReportParameterDTO>();
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string ReportType { get; set; } //QueryType
        public string ReportText { get; set; } //QueryText
        public string ReportGroup { get; set; }
        public string RightName { get; set; }
        public string ProgramControl { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public long? ModifyByUserId { get; set; }
        public DateTime? ModifyDate { get; set; }

        public List<ReportParameterDTO> ReportParameters { get; set; }

        /// <summary>
        /// Copies scalar fields one to one and converts each QueryParameter in enumeration order; a
        /// null item throws NullReferenceException on its first member access.
        /// </summary>
        public static ReportDTO GetDTOFromDomainEntity(Query item)
        {
            ReportDTO dto = new ReportDTO();
            dto.Id = item.Id;
            dto.Code = item.Code;
            dto.Description = item.Description;
            dto.ReportType = item.QueryType;
            dto.ReportText = item.QueryText;
            dto.ReportGroup = item.QueryGroup;
            dto.RightName = item.RightName;
            dto.ProgramControl = item.ProgramControl;
            dto.CreateByUserId = item.CreateByUserId;
            dto.CreateDate = item.CreateDate;
            dto.ModifyByUserId = item.ModifyByUserId;
            dto.ModifyDate = item.ModifyDate;

            foreach (QueryParameter item2 in item.QueryParameters)
            {
                ReportParameterDTO dto2 = new ReportParameterDTO();
                dto2.Id = item2.Id;
                // The parameter keeps its parent link only as the QueryId key copied into
                // ReportId; it holds no reference to this DTO.
                dto2.ReportId = item2.QueryId;
                dto2.Parameter = item2.Parameter;
                dto2.Prompt = item2.Prompt;
                dto2.ParameterType = item2.ParameterType;
                dto2.Required = item2.Required;
                dto2.ComboListValue = item2.ComboListValue;
                dto2.DefaultValue = item2.DefaultValue;
                dto2.CreateByUserId = item2.CreateByUserId;
                dto2.CreateDate = item2.CreateDate;
                dto2.ModifyByUserId = item2.ModifyByUserId;
                dto2.ModifyDate = item2.ModifyDate;

                dto.ReportParameters.Add(dto2);
            }

            return dto;
        }

        /// <summary>
        /// Builds a fresh Query and fresh QueryParameter objects, so changes to the result never
        /// reach the DTO; Ids are copied, so keys match the source.
        /// </summary>
        public static Query GetDomainEntityFromDTO(ReportDTO item)
        {
            Query newitem = new Query();
            newitem.Id = item.Id;
            newitem.Code = item.Code;
            newitem.Description = item.Description;
            newitem.QueryType = item.ReportType;
            newitem.QueryText = item.ReportText;
            newitem.QueryGroup = item.ReportGroup;
            newitem.RightName = item.RightName;
            newitem.ProgramControl = item.ProgramControl;
            newitem.CreateByUserId = item.CreateByUserId;
            newitem.CreateDate = item.CreateDate;
            newitem.ModifyByUserId = item.ModifyByUserId;
            newitem.ModifyDate = item.ModifyDate;

            foreach (ReportParameterDTO item2 in item.ReportParameters)
            {
                QueryParameter queryparameter = new QueryParameter();
                queryparameter.Id = item2.Id;
                queryparameter.QueryId = item2.ReportId;
                queryparameter.Parameter = item2.Parameter;
                queryparameter.Prompt = item2.Prompt;
                queryparameter.ParameterType = item2.ParameterType;
                queryparameter.Required = item2.Required;
                queryparameter.ComboListValue = item2.ComboListValue;
                queryparameter.DefaultValue = item2.DefaultValue;
                queryparameter.CreateByUserId = item2.CreateByUserId;
                queryparameter.CreateDate = item2.CreateDate;
                queryparameter.ModifyByUserId = item2.ModifyByUserId;
                queryparameter.ModifyDate = item2.ModifyDate;

                // Parameters are added in the same order as ReportParameters.
                newitem.QueryParameters.Add(queryparameter);
            }

            return newitem;
        }

        public string ToXML()
        {
            // Passing GetType() serializes by the runtime type of this object.
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// Writes the whole XML to a temp file first, so the target path only appears once the text
        /// is complete. File.Move throws if the target already exists, so a saved report is deleted
        /// first.
        /// </summary>
        public void SaveToXML(string file)
        {
            String xml = this.ToXML();
            // GetRandomFileName yields a random name, so the temp path is placed in the temp
            // directory without creating a file there.
            String temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            File.WriteAllText(temp, xml);

            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp, file);
            File.Delete(temp);

        }

        /// <summary>
        /// Counterpart of ToXML: turns an XML string back into a ReportDTO using the same
        /// Serializer.
        /// </summary>
        public static ReportDTO LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReportDTO>(xml, "");
        }

        public static ReportDTO LoadXMLFromFile(string file)
        {

            // Reads the whole file into memory and then parses it the same way as LoadXML.
            return Serializer.DeserializeResponse<ReportDTO>(File.ReadAllText(file), "");
        }
    }
}
