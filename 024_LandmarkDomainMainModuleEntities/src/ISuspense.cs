using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISuspense
    {
        #region Primitive Properties
        [DataMember]
        long Id { get; set; }

        [DataMember]
        long? OrderId { get; set; }

        [DataMember]
        long? SuspendByUserId { get; set; }

        [DataMember]
        System.DateTime? SuspendDate { get; set; }

        [DataMember]
        string Reason { get; set; }

        [DataMember]
        long? UnsuspendByUserId { get; set; }

        [DataMember]
        System.DateTime? UnsuspendDate { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        System.DateTime? ModifyDate { get; set; }

        [DataMember]
        long SuspenseCodeId { get; set; }

        [DataMember]
        long? DocumentId { get; set; }

        [DataMember]
        string Location { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember]
        Order Order { get; set; }

        [DataMember]
        User CreateByUser { get; set; }

        [DataMember]
        User ModifyByUser { get; set; }

        [DataMember]
        User SuspendByUser { get; set; }

        [DataMember]
        User UnsuspendByUser { get; set; }

        [DataMember]
        SuspenseCode SuspenseCode { get; set; }

        #endregion
    }
}
