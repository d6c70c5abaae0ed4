namespace Landmark.Domain.MainModule.Entities
{
    #region Namespaces

    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    #endregion Namespaces

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ILookupList
    {
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string ListName { get; set; }

        [DataMember]
        string ListValue { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        string StringValue { get; set; }

        [DataMember]
        int? IntegerValue { get; set; }

        [DataMember]
        DateTime? DateValue { get; set; }

        [DataMember]
        int? DisplayOrder { get; set; }

        [DataMember]
        bool? Active { get; set; }

        [DataMember]
        string Tooltip { get; set; }
    }
}
