namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core.Entities;

    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface ICloseout
    {

        #region Primitive Properties
        [DataMember()]
        long Id { get; set; }

        [DataMember()]
        long? CashierUserId { get; set; }

        [DataMember()]
        DateTime? CloseoutDate { get; set; }

        [DataMember()]
        int? CloseoutSequence { get; set; }

        [DataMember()]
        decimal? StartingCash { get; set; }

        [DataMember()]
        decimal? EndingCash { get; set; }

        [DataMember()]
        decimal? TotalCash { get; set; }

        [DataMember()]
        decimal? SystemCash { get; set; }

        [DataMember()]
        decimal? CashOverShort { get; set; }

        [DataMember()]
        int? CheckCount { get; set; }

        [DataMember()]
        decimal? TotalChecks { get; set; }

        [DataMember()]
        decimal? SystemChecks { get; set; }

        [DataMember()]
        decimal? ChecksOverShort { get; set; }

        [DataMember()]
        bool? CashierReconciled { get; set; }

        [DataMember()]
        DateTime? CashierReconciledDate { get; set; }

        [DataMember()]
        string CashierComments { get; set; }

        [DataMember()]
        long? SupervisorUserId { get; set; }

        [DataMember()]
        bool? SupervisorReconciled { get; set; }

        [DataMember()]
        DateTime? SupervisorReconciledDate { get; set; }

        [DataMember()]
        string SupervisorComments { get; set; }

        [DataMember()]
        long CreateByUserId { get; set; }

        [DataMember()]
        DateTime CreateDate { get; set; }

        [DataMember()]
        long? ModifyByUserId { get; set; }

        [DataMember()]
        DateTime? ModifyDate { get; set; }

        [DataMember()]
        string Location { get; set; }

        [DataMember()]
        int? Cent_1 { get; set; }

        [DataMember()]
        int? Cent_5 { get; set; }

        [DataMember()]
        int? Cent_10 { get; set; }

        [DataMember()]
        int? Cent_25 { get; set; }

        [DataMember()]
        int? Cent_50 { get; set; }

        [DataMember()]
        int? Cent_100 { get; set; }

        [DataMember()]
        int? Dollar_1 { get; set; }

        [DataMember()]
        int? Dollar_2 { get; set; }

        [DataMember()]
        int? Dollar_5 { get; set; }

        [DataMember()]
        int? Dollar_10 { get; set; }

        [DataMember()]
        int? Dollar_20 { get; set; }

        [DataMember()]
        int? Dollar_50 { get; set; }

        [DataMember()]
        int? Dollar_100 { get; set; }

        [DataMember()]
        string DepositID { get; set; }
        #endregion

        #region Navigation Properties

        [DataMember()]
        Landmark.Domain.MainModule.Entities.User Cashier { get; set; }


        [DataMember()]
        Landmark.Domain.MainModule.Entities.User Supervisor { get; set; }


        [DataMember()]
        TrackableCollection<CashDrop> CashDrops { get; set; }

        #endregion
    }
}
