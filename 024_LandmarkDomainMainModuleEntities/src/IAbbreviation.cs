using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IAbbreviation
    {

        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        DateTime? ModifyDate { get; set; }

    }
}
