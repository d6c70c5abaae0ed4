using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ITaxDistrictMillage
    {
        #region Primitive Properties

        [DataMember]
        long Id { get; set; }

        [DataMember]
        long TaxDistrictId { get; set; }

        [DataMember]
        Nullable<int> Year { get; set; }

        [DataMember]
        string EntityName { get; set; }

        [DataMember]
        Nullable<decimal> MilllageAmount { get; set; }

        [DataMember]
        Nullable<decimal> CommissionPercent { get; set; }

        [DataMember]
        string PayeeName { get; set; }

        [DataMember]
        Nullable<decimal> Factor { get; set; }

        [DataMember]
        Nullable<decimal> ReportCalc { get; set; }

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
        TaxDistrict TaxDistrict { get; set; }

        #endregion
    }
}
