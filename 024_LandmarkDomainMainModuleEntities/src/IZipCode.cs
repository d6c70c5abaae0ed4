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
    /// There are no comments for ZipCode in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IZipCode
    {
        #region Primitive Properties
    
        [DataMember()]
        long Id { get; set; }
    
        [DataMember()]
        string ZipCode1 { get; set; }
    
        [DataMember()]
        string City { get; set; }
    
        [DataMember()]
        string State { get; set; }
    
        [DataMember()]
        string County { get; set; }
    
        [DataMember()]
        long CreateByUserId { get; set; }
    
        [DataMember()]
        System.DateTime CreateDate { get; set; }
    
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }

        #endregion
    }
}
