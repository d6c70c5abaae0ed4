using System;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ITaxDistrict
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        Nullable<int> TaxDistrictCode { get; set; }

        [DataMember]
        string DistrictName { get; set; }

        [DataMember]
        string ContactName { get; set; }

        [DataMember]
        string ContactEmail { get; set; }

        [DataMember]
        string Address1 { get; set; }

        [DataMember]
        string Address2 { get; set; }

        [DataMember]
        string City { get; set; }

        [DataMember]
        string State { get; set; }

        [DataMember]
        string Zip { get; set; }

        [DataMember]
        string Phone { get; set; }

        [DataMember]
        string Description { get; set; }

        [DataMember]
        Nullable<bool> Incorporated { get; set; }

        [DataMember]
        long CreateByUserId { get; set; }

        [DataMember]
        System.DateTime CreateDate { get; set; }

        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }

        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember]
        TrackableCollection<TaxDistrictMillage> TaxDistrictMillages { get; set; }

        #endregion
    }
}
