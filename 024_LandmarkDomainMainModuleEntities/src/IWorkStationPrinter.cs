namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;


    /// <summary>
    /// There are no comments for WorkStationPrinter in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IWorkStationPrinter
    {
        #region Primitive Properties
    
        [DataMember()]
        long Id { get; set; }
    
        [DataMember()]
        long WorkStationId { get; set; }
    
        [DataMember()]
        string PrinterName { get; set; }
    
        [DataMember()]
        bool Report { get; set; }
    
        [DataMember()]
        bool Label { get; set; }
    
        [DataMember()]
        bool Image { get; set; }
    
        [DataMember()]
        long CreateByUserId { get; set; }
    
        [DataMember()]
        System.DateTime CreateDate { get; set; }
    
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember()]
        WorkStation WorkStation
        {
            get;
            set;
        }

        #endregion

    }
}
