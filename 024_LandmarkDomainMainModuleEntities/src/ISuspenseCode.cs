using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISuspenseCode
    {
        #region Primitive Properties
        [DataMember]
        long Id { get; set; }

        [DataMember]
        string Code { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        long? ModifyByUserId { get; set; }

        [DataMember]
        System.DateTime? ModifyDate { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember]
        TrackableCollection<Suspense> Suspenses { get; set; }

        #endregion
    }
}
