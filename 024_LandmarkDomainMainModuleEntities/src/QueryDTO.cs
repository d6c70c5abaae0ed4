/*
 * Moves a query definition and its parameter list between the domain Query entity and a flat,
 * bindable form, and stores that form as XML text or as a file. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the same scalar fields in each direction and build a new object of
 * the other type for every parameter, so the two graphs share no parameter instances. ToXML hands
 * the object to the shared Serializer, LoadXML and LoadXMLFromFile reverse it, and SaveToXML
 * writes the result through a temporary file. Selected is the only property that raises change
 * notifications.
 */
using System.Collections.Generic;
using System.IO;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using FENRIZA.Domain.Core.Entities;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities
{
    public class QueryDTO : INotifyPropertyChanged
    {
        public QueryDTO()
        {
            // The list is created here so that GetDTOFromDomainEntity can add to it straight after
            // construction without a null check.
            QueryParameters = new List<QueryParameterDTO>();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing field for Selected, which needs an explicit setter to raise PropertyChanged.
        /// </summary>
        private bool _selected;

        /// <summary>
        /// Neither mapping method copies this, so a DTO built by GetDTOFromDomainEntity leaves it
        /// null.
        /// </summary>
        public byte[] CrystalReport { get; set; }

        public long Id { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string QueryType { get; set; }

        public string QueryText { get; set; }

        public string QueryGroup { get; set; }

        public string RightName { get; set; }

        public string ProgramControl { get; set; }

        public string Printer { get; set; }

        /// <summary>
        /// Built on each read and never stored, for example Code "A1" and Description "Sales" give
        /// "A1 - Sales". A null part is concatenated as empty text, so a null Code gives " -
        /// Sales".
        /// </summary>
        public string CodeAndDescription { get { return Code + " - " + Description; } }

        public bool Selected
        {
            get { return _selected; }
            // There is no equality check, so every assignment raises PropertyChanged, even when
            // the value is unchanged.
            set
            {
                _selected = value;

                // The event is null until a handler subscribes, and invoking a null delegate would
                // throw.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(this.Selected)));
                }
            }
        }
        public long CreateByUserId { get; set; }

        public System.DateTime CreateDate { get; set; }

        public long? ModifyByUserId { get; set; }

        public System.DateTime? ModifyDate { get; set; }

        public bool? ShowOnWeb { get; set; }

        public List<QueryParameterDTO> QueryParameters { get; set; }

        /// <summary>
        /// A null item throws NullReferenceException on the first field read. A Query with no
        /// parameters gives an empty QueryParameters list rather than null.
        /// </summary>
        public static QueryDTO GetDTOFromDomainEntity(Query item)
        {

            var queryDto = new QueryDTO
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                QueryType = item.QueryType,
                QueryText = item.QueryText,
                QueryGroup = item.QueryGroup,
                RightName = item.RightName,
                ProgramControl = item.ProgramControl,
                Printer = item.Printer,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                ShowOnWeb = item.ShowOnWeb
            };

            // Each parameter is copied field by field into a new QueryParameterDTO, in the
            // entity's collection order.
            foreach (var param in item.QueryParameters)
            {
                var paramDTO = new QueryParameterDTO
                {
                    Id = param.Id,
                    QueryId = param.QueryId,
                    Parameter = param.Parameter,
                    Prompt = param.Prompt,
                    ParameterType = param.ParameterType,
                    Required = param.Required,
                    ComboListValue = param.ComboListValue,
                    DefaultValue = param.DefaultValue,
                    CreateByUserId = param.CreateByUserId,
                    CreateDate = param.CreateDate,
                    ModifyByUserId = param.ModifyByUserId,
                    ModifyDate = param.ModifyDate,
                    GroupName = param.GroupName
                };
                queryDto.QueryParameters.Add(paramDTO);
            }

            return queryDto;
        }

        /// <summary>
        /// Id and each parameter's Id and QueryId are copied as they stand, so the returned entity
        /// carries the keys of the DTO.
        /// </summary>
        public static Query GetDomainEntityFromDTO(QueryDTO item)
        {

            var query = new Query
            {
                Id = item.Id,
                Code = item.Code,
                Description = item.Description,
                QueryType = item.QueryType,
                QueryText = item.QueryText,
                QueryGroup = item.QueryGroup,
                RightName = item.RightName,
                ProgramControl = item.ProgramControl,
                Printer = item.Printer,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                ShowOnWeb = item.ShowOnWeb
            };

            // A DTO whose QueryParameters has been set to null throws here. The constructor's
            // empty list only covers DTOs that were never reassigned.
            foreach (var param in item.QueryParameters)
            {
                var queryParam = new QueryParameter
                {
                    Id = param.Id,
                    QueryId = param.QueryId,
                    Parameter = param.Parameter,
                    Prompt = param.Prompt,
                    ParameterType = param.ParameterType,
                    Required = param.Required,
                    ComboListValue = param.ComboListValue,
                    DefaultValue = param.DefaultValue,
                    CreateByUserId = param.CreateByUserId,
                    CreateDate = param.CreateDate,
                    ModifyByUserId = param.ModifyByUserId,
                    ModifyDate = param.ModifyDate,
                    GroupName = param.GroupName
                };

                query.QueryParameters.Add(queryParam);
            }

            return query;
        }

        public string ToXML()
        {
            // GetType passes the runtime type, so an instance of a derived class is serialized as
            // that derived type.
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string serializedXML = this.ToXML();
            // GetRandomFileName only makes up a name and creates no file, so WriteAllText below
            // creates the temporary file.
            var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            File.WriteAllText(tempPath, serializedXML);
            // File.Move throws an IOException if the target file already exists, so an earlier
            // file is deleted first. Because the text is fully written to the temporary
            // path first, the target name only appears once its content is complete.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);

        }

        public static QueryDTO LoadXML(string xml)
        {
            // Expects text in the form ToXML produces and returns the rebuilt object.
            QueryDTO queryDto = Serializer.DeserializeResponse<QueryDTO>(xml, "");
            return queryDto;
        }

        public static QueryDTO LoadXMLFromFile(string file)
        {
            // The whole file is read into memory first. A missing file makes ReadAllText throw
            // before any deserialization starts.
            string xml = File.ReadAllText(file);
            QueryDTO queryDto = Serializer.DeserializeResponse<QueryDTO>(xml, "");
            return queryDto;
        }
    }
}
