namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using Landmark.Domain.MainModule.Entities;

    /// <summary>
    /// This is DocumentTypeFieldDTO class
    /// </summary>
    public class DocumentTypeFieldDTO
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DocumentTypeFieldDTO()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Id.
        /// </summary>

        public long Id { get; set; }

        /// <summary>
        /// Gets or sets DocumentTypeId.
        /// </summary>

        public long DocumentTypeId { get; set; }

        /// <summary>
        /// Gets or sets FieldName.
        /// </summary>

        public string FieldName { get; set; }

        /// <summary>
        /// Gets or sets Prompt.
        /// </summary>

        public string Prompt { get; set; }

        /// <summary>
        /// Gets or sets DefaultValue.
        /// </summary>

        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets DisplayOrder.
        /// </summary>

        public int? DisplayOrder { get; set; }

        /// <summary>
        /// Gets or sets RequiredForRecording.
        /// </summary>

        public bool RequiredForRecording { get; set; }

        /// <summary>
        /// Gets or sets RequiredForIndexing.
        /// </summary>

        public bool RequiredForIndexing { get; set; }

        /// <summary>
        /// Gets or sets HideFromSearch.
        /// </summary>

        public bool? HideFromSearch { get; set; }

        /// <summary>
        /// Gets or sets CreateByUserId.
        /// </summary>

        public long CreateByUserId { get; set; }

        /// <summary>
        /// Gets or sets CreateDate.
        /// </summary>

        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets ModifyByUserId.
        /// </summary>

        public long? ModifyByUserId { get; set; }

        /// <summary>
        /// Gets or sets ModifyDate.
        /// </summary>

        public DateTime? ModifyDate { get; set; }

        /// <summary>
        /// Gets or sets BlindKeyVerify.
        /// </summary>

        public bool? BlindKeyVerify { get; set; }

        /// <summary>
        /// Gets or sets LegalGroup.
        /// </summary>

        public int? LegalGroup { get; set; }

        /// <summary>
        /// Gets or sets SpanishPrompt.
        /// </summary>

        public string SpanishPrompt { get; set; }

        /// <summary>
        /// Gets or sets EnglishPromptHelper.
        /// </summary>

        public string EnglishPromptHelper { get; set; }

        /// <summary>
        /// Gets or sets SpanishPromptHelper.
        /// </summary>

        public string SpanishPromptHelper { get; set; }

        /// <summary>
        /// Gets or sets FormatMask.
        /// </summary>

        public string FormatMask { get; set; }

        /// <summary>
        /// Gets or sets ComboList.
        /// </summary>

        public string ComboList { get; set; }

        /// <summary>
        /// Gets or sets LimitToComboList.
        /// </summary>

        public bool? LimitToComboList { get; set; }

        /// <summary>
        /// Gets or sets LegalRange.
        /// </summary>

        public bool? LegalRange { get; set; }

        /// <summary>
        /// Gets or sets BelmeTroMapping.
        /// </summary>

        public string BelmeTroMapping { get; set; }

        /// <summary>
        /// Gets or sets MaxLength.
        /// </summary>

        public int? MaxLength { get; set; }

        /// <summary>
        /// Gets or sets ValidCharacters.
        /// </summary>

        public string ValidCharacters { get; set; }

        /// <summary>
        /// Gets or sets Tooltip.
        /// </summary>

        public string Tooltip { get; set; }

        /// <summary>
        /// Gets or sets AvailableForBelmeTro.
        /// </summary>

        public bool? AvailableForBelmeTro { get; set; }

        /// <summary>
        /// Gets or sets RequiredForBelmeTro.
        /// </summary>

        public bool? RequiredForBelmeTro { get; set; }

        /// <summary>
        /// Gets or sets VerifyReadOnly.
        /// </summary>

        public bool? VerifyReadOnly { get; set; }

        /// <summary>
        /// Gets or sets RequiredForBulkScan.
        /// </summary>

        public bool? RequiredForBulkScan { get; set; }

        /// <summary>
        /// Gets or sets ChinesePrompt.
        /// </summary>

        public string ChinesePrompt { get; set; }

        /// <summary>
        /// Gets or sets ChinesePromptHelper.
        /// </summary>

        public string ChinesePromptHelper { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldNumericFormat.
        /// </summary>

        public string NumericFieldNumericFormat { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldNumberofDigits.
        /// </summary>

        public int? NumericFieldNumberofDigits { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldMinimumValue.
        /// </summary>

        public int? NumericFieldMinimumValue { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldMaximumValue.
        /// </summary>

        public int? NumericFieldMaximumValue { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldSmallChange.
        /// </summary>

        public int? NumericFieldSmallChange { get; set; }

        /// <summary>
        /// Gets or sets NumericFieldLargeChange.
        /// </summary>

        public int? NumericFieldLargeChange { get; set; }




        #endregion



        #region Public Methods

        /// <summary>
        /// This is get DTOFromdomainentity
        /// </summary>
        /// <param name="item">DocumentTypeField parameter</param>
        /// <returns>Returns DocumentTypeFieldDTO</returns>
        public static DocumentTypeFieldDTO GetDTOFromDomainEntity(DocumentTypeField item)
        {
            // Every property is copied one-to-one with no checks or defaults, so a null item
            // throws NullReferenceException. Nullable values stay null. For example, a null
            // NumericFieldMinimumValue remains null and does not become 0. Any property added to
            // either class has to be added here and in GetDomainEntityFromDTO, or it is silently
            // dropped in that direction.
            return new DocumentTypeFieldDTO()
            {
                Id = item.Id,
                DocumentTypeId = item.DocumentTypeId,
                FieldName = item.FieldName,
                Prompt = item.Prompt,
                DefaultValue = item.DefaultValue,
                DisplayOrder = item.DisplayOrder,
                RequiredForRecording = item.RequiredForRecording,
                RequiredForIndexing = item.RequiredForIndexing,
                HideFromSearch = item.HideFromSearch,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                BlindKeyVerify = item.BlindKeyVerify,
                LegalGroup = item.LegalGroup,
                SpanishPrompt = item.SpanishPrompt,
                EnglishPromptHelper = item.EnglishPromptHelper,
                SpanishPromptHelper = item.SpanishPromptHelper,
                FormatMask = item.FormatMask,
                ComboList = item.ComboList,
                LimitToComboList = item.LimitToComboList,
                LegalRange = item.LegalRange,
                BelmeTroMapping = item.BelmeTroMapping,
                MaxLength = item.MaxLength,
                ValidCharacters = item.ValidCharacters,
                Tooltip = item.Tooltip,
                AvailableForBelmeTro = item.AvailableForBelmeTro,
                RequiredForBelmeTro = item.RequiredForBelmeTro,
                VerifyReadOnly = item.VerifyReadOnly,
                RequiredForBulkScan = item.RequiredForBulkScan,
                ChinesePrompt = item.ChinesePrompt,
                ChinesePromptHelper = item.ChinesePromptHelper,
                NumericFieldNumericFormat = item.NumericFieldNumericFormat,
                NumericFieldNumberofDigits = item.NumericFieldNumberofDigits,
                NumericFieldMinimumValue = item.NumericFieldMinimumValue,
                NumericFieldMaximumValue = item.NumericFieldMaximumValue,
                NumericFieldSmallChange = item.NumericFieldSmallChange,
                NumericFieldLargeChange = item.NumericFieldLargeChange,
            };
        }

        /// <summary>
        /// This is get Domainentityfromdto
        /// </summary>
        /// <param name="item">DocumentTypeFieldDTO parameter</param>
        /// <returns>Returns DocumentTypeField</returns>
        public static DocumentTypeField GetDomainEntityFromDTO(DocumentTypeFieldDTO item)
        {
            // This mirrors GetDTOFromDomainEntity field for field, so a DTO converted to an entity
            // and back keeps every listed value. No range rules are enforced. For example, a
            // minimum of 10 with a maximum of 5 passes through unchanged.
            return new DocumentTypeField()
            {
                Id = item.Id,
                DocumentTypeId = item.DocumentTypeId,
                FieldName = item.FieldName,
                Prompt = item.Prompt,
                DefaultValue = item.DefaultValue,
                DisplayOrder = item.DisplayOrder,
                RequiredForRecording = item.RequiredForRecording,
                RequiredForIndexing = item.RequiredForIndexing,
                HideFromSearch = item.HideFromSearch,
                CreateByUserId = item.CreateByUserId,
                CreateDate = item.CreateDate,
                ModifyByUserId = item.ModifyByUserId,
                ModifyDate = item.ModifyDate,
                BlindKeyVerify = item.BlindKeyVerify,
                LegalGroup = item.LegalGroup,
                SpanishPrompt = item.SpanishPrompt,
                EnglishPromptHelper = item.EnglishPromptHelper,
                SpanishPromptHelper = item.SpanishPromptHelper,
                FormatMask = item.FormatMask,
                ComboList = item.ComboList,
                LimitToComboList = item.LimitToComboList,
                LegalRange = item.LegalRange,
                BelmeTroMapping = item.BelmeTroMapping,
                MaxLength = item.MaxLength,
                ValidCharacters = item.ValidCharacters,
                Tooltip = item.Tooltip,
                AvailableForBelmeTro = item.AvailableForBelmeTro,
                RequiredForBelmeTro = item.RequiredForBelmeTro,
                VerifyReadOnly = item.VerifyReadOnly,
                RequiredForBulkScan = item.RequiredForBulkScan,
                ChinesePrompt = item.ChinesePrompt,
                ChinesePromptHelper = item.ChinesePromptHelper,
                NumericFieldNumericFormat = item.NumericFieldNumericFormat,
                NumericFieldNumberofDigits = item.NumericFieldNumberofDigits,
                NumericFieldMinimumValue = item.NumericFieldMinimumValue,
                NumericFieldMaximumValue = item.NumericFieldMaximumValue,
                NumericFieldSmallChange = item.NumericFieldSmallChange,
                NumericFieldLargeChange = item.NumericFieldLargeChange,
            };
        }
        #endregion



        public string ToXML()
        {
            // The whole DTO, including audit fields such as CreateByUserId and ModifyDate, goes
            // into the XML. The same false flag and empty string are passed in LoadXML and in the
            // list class, so text written here should be readable by LoadXML.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(
                this, GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            string xml = ToXML();
            // The XML is written to a randomly named file in the temp folder first, then moved
            // into place, so the target path never holds a half-written document if WriteAllText
            // fails.
            string tempFile = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(),
                System.IO.Path.GetRandomFileName());
            // WriteAllText writes UTF-8 text without a byte order mark, and it replaces any
            // earlier file with the same random name.
            System.IO.File.WriteAllText(tempFile, xml);
            // Any existing target file is removed first, because File.Move throws if the target
            // already exists. The target's folder must also already exist.
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentTypeFieldDTO LoadXML(string xml)
        {
            // The type argument must match the type written by ToXML. Loading text produced by
            // DocumentTypeFieldDTOs.ToXML with this method is not expected to give a single field.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer
                .DeserializeResponse<DocumentTypeFieldDTO>(xml, "");
        }

        public static DocumentTypeFieldDTO LoadXMLFromFile(string file)
        {
            // ReadAllText throws if the file is missing and detects the encoding from a byte order
            // mark, defaulting to UTF-8, which matches what SaveToXML writes.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer
                .DeserializeResponse<DocumentTypeFieldDTO>(
                    System.IO.File.ReadAllText(file), "");
        }

    }


    /// <summary>
    /// This is DocumentTypeFieldDTOs class
    /// </summary>
    public class DocumentTypeFieldDTOs
    {
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DocumentTypeFieldDTOs()
        {
            // Items starts as an empty list so that GetDTOsFromDomainEntities and callers can add
            // to it without a null check. The setter can still replace it with null.
            this.Items = new List<DocumentTypeFieldDTO>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets Items.
        /// </summary>
        public List<DocumentTypeFieldDTO> Items { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// This is get DTOsfromdomainentities
        /// </summary>
        /// <param name="DocumentTypeFields">IEnumerable of DocumentTypeField parameter</param>
        /// <returns>Returns DocumentTypeFieldDTOs</returns>
        public static DocumentTypeFieldDTOs GetDTOsFromDomainEntities(IEnumerable<DocumentTypeField> DocumentTypeFields)
        {
            // A new container is built for each call, so the result never shares an Items list
            // with an earlier result.
            DocumentTypeFieldDTOs dtos = new DocumentTypeFieldDTOs();
            DocumentTypeFieldDTO dto = null;
            // Enumerating a null sequence throws NullReferenceException. An empty sequence gives a
            // DocumentTypeFieldDTOs with an empty Items list, not null. Output keeps the input
            // order, and duplicates are copied as separate DTOs.
            foreach (DocumentTypeField item in DocumentTypeFields)
            {
                // A null element makes GetDTOFromDomainEntity throw, and the DTOs already built
                // are discarded.
                dto = DocumentTypeFieldDTO.GetDTOFromDomainEntity(item);
                dtos.Items.Add(dto);
            }

            return dtos;
        }

        /// <summary>
        /// This is get Domainentitiesfromdtos
        /// </summary>
        /// <param name="dtos">DocumentTypeFieldDTOs parameter</param>
        /// <returns>Returns List of DocumentTypeField</returns>
        public List<DocumentTypeField> GetDomainEntitiesFromDTOs(DocumentTypeFieldDTOs dtos)
        {
            // The returned list is new and independent of dtos.Items. Each entity copies the DTO's
            // string references, which is harmless because strings are immutable.
            List<DocumentTypeField> DocumentTypeFields = new List<DocumentTypeField>();
            DocumentTypeField DocumentTypeField = null;
            // The dtos argument is read instead of this instance, so calling
            // x.GetDomainEntitiesFromDTOs(y) converts y's Items and leaves x untouched. A null
            // dtos, or a null Items list, throws NullReferenceException.
            foreach (DocumentTypeFieldDTO item in dtos.Items)
            {
                // A null element in Items makes GetDomainEntityFromDTO throw, so nothing is
                // returned for the list as a whole.
                DocumentTypeField = DocumentTypeFieldDTO.GetDomainEntityFromDTO(item);
                DocumentTypeFields.Add(DocumentTypeField);
            }

            return DocumentTypeFields;
        }
        #endregion


        public string ToXML()
        {
            // The list is serialized through the same routine as a single DTO, using this
            // instance's runtime type. A class derived from DocumentTypeFieldDTOs is therefore
            // written under its own type.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer.SerializeResponse(
                this, GetType(), false, "");
        }

        public void SaveToXML(string file)
        {
            // The same write-then-move steps as DocumentTypeFieldDTO.SaveToXML apply here,
            // including replacing a target file that already exists.
            string xml = ToXML();
            string tempFile = System.IO.Path.Combine(
                System.IO.Path.GetTempPath(),
                System.IO.Path.GetRandomFileName());
            // The whole list is held in memory as one string before anything is written.
            System.IO.File.WriteAllText(tempFile, xml);
            if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
            System.IO.File.Move(tempFile, file);
            System.IO.File.Delete(tempFile);
        }

        public static DocumentTypeFieldDTOs LoadXML(string xml)
        {
            // The text must come from DocumentTypeFieldDTOs.ToXML, or from XML of the same shape,
            // for the list to load.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer
                .DeserializeResponse<DocumentTypeFieldDTOs>(xml, "");
        }

        public static DocumentTypeFieldDTOs LoadXMLFromFile(string file)
        {
            // A missing or unreadable file throws from ReadAllText before deserialization starts.
            return Landmark.Infrastructure.CrossCutting.Utility.Serializer.Serializer
                .DeserializeResponse<DocumentTypeFieldDTOs>(
                    System.IO.File.ReadAllText(file), "");
        }

    }
}
