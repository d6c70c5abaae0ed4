namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;
    using FENRIZA.Domain.Core.Entities;

    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public partial interface IDocumentGroup
    {
        [DataMember]
        long Id { get; set; }
    
        [DataMember]
        string Description { get; set; }
    
        [DataMember]
        string DocumentTypeIds { get; set; }
    
        [DataMember]
        long CreateByUserId { get; set; }
    
        [DataMember]
        System.DateTime CreateDate { get; set; }
    
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
    
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
    
        [DataMember]
        Nullable<bool> IsQuickSearch { get; set; }
    
        [DataMember]
        string QuickSearchText { get; set; }
    
        [DataMember]
        TrackableCollection<Schedule> Schedules { get; set; }
    }
}
