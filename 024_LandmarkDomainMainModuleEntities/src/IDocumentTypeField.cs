namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Newtonsoft.Json;    
    

    #endregion

    /// <summary>
    /// There are no comments for IDocumentTypeField in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentTypeField
    {
        #region Primitive Properties
    
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [DataMember]
        long Id
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DocumentTypeId in the schema.
        /// </summary>
        [DataMember]
        long DocumentTypeId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for FieldName in the schema.
        /// </summary>
        [DataMember]
        string FieldName
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Prompt in the schema.
        /// </summary>
        [DataMember]
        string Prompt
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DefaultValue in the schema.
        /// </summary>
        [DataMember]
        string DefaultValue
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for DisplayOrder in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> DisplayOrder
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RequiredForRecording in the schema.
        /// </summary>
        [DataMember]
        bool RequiredForRecording
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RequiredForIndexing in the schema.
        /// </summary>
        [DataMember]
        bool RequiredForIndexing
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for HideFromSearch in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> HideFromSearch
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateByUserId in the schema.
        /// </summary>
        [DataMember]
        long CreateByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for CreateDate in the schema.
        /// </summary>
        [DataMember]
        System.DateTime CreateDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyByUserId in the schema.
        /// </summary>
        [DataMember]
        Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ModifyDate in the schema.
        /// </summary>
        [DataMember]
        Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BlindKeyVerify in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> BlindKeyVerify
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LegalGroup in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> LegalGroup
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SpanishPrompt in the schema.
        /// </summary>
        [DataMember]
        string SpanishPrompt
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for EnglishPromptHelper in the schema.
        /// </summary>
        [DataMember]
        string EnglishPromptHelper
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for SpanishPromptHelper in the schema.
        /// </summary>
        [DataMember]
        string SpanishPromptHelper
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for FormatMask in the schema.
        /// </summary>
        [DataMember]
        string FormatMask
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ComboList in the schema.
        /// </summary>
        [DataMember]
        string ComboList
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LimitToComboList in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> LimitToComboList
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for LegalRange in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> LegalRange
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for BelmeTroMapping in the schema.
        /// </summary>
        [DataMember]
        string BelmeTroMapping
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for MaxLength in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> MaxLength
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ValidCharacters in the schema.
        /// </summary>
        [DataMember]
        string ValidCharacters
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for Tooltip in the schema.
        /// </summary>
        [DataMember]
        string Tooltip
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for AvailableForBelmeTro in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> AvailableForBelmeTro
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RequiredForBelmeTro in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> RequiredForBelmeTro
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for VerifyReadOnly in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> VerifyReadOnly
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for RequiredForBulkScan in the schema.
        /// </summary>
        [DataMember]
        Nullable<bool> RequiredForBulkScan
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ChinesePrompt in the schema.
        /// </summary>
        [DataMember]
        string ChinesePrompt
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for ChinesePromptHelper in the schema.
        /// </summary>
        [DataMember]
        string ChinesePromptHelper
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldNumericFormat in the schema.
        /// </summary>
        [DataMember]
        string NumericFieldNumericFormat
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldNumberofDigits in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumericFieldNumberofDigits
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldMinimumValue in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumericFieldMinimumValue
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldMaximumValue in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumericFieldMaximumValue
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldSmallChange in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumericFieldSmallChange
        {
            get;
            set;
        }
    
        /// <summary>
        /// There are no comments for NumericFieldLargeChange in the schema.
        /// </summary>
        [DataMember]
        Nullable<int> NumericFieldLargeChange
        {
            get;
            set;
        }

        #endregion
    }
}
