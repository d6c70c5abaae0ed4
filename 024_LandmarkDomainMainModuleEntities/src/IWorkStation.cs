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
    /// There are no comments for WorkStation in the schema.
    /// </summary>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IWorkStation
    {
        #region Primitive Properties
    
        [DataMember()]
        long Id { get; set; }
    
        [DataMember()]
        long? LandmarkLoginID { get; set; }
    
        [DataMember()]
        string LandmarkLoginUser { get; set; }
    
        [DataMember()]
        string LandmarkLoginFullName { get; set; }
    
        [DataMember()]
        string LandmarkVersion { get; set; }
    
        [DataMember()]
        string WorkstationName { get; set; }
    
        [DataMember()]
        string NetworkDomain { get; set; }
    
        [DataMember()]
        string NetworkLogin { get; set; }
    
        [DataMember()]
        string OSName { get; set; }
    
        [DataMember()]
        string OSEdition { get; set; }
    
        [DataMember()]
        string OSServicePack { get; set; }
    
        [DataMember()]
        string OSVersion { get; set; }
    
        [DataMember()]
        string OSBits { get; set; }
    
        [DataMember()]
        string ProcessorBits { get; set; }
    
        [DataMember()]
        string ProgramBits { get; set; }
    
        [DataMember()]
        string NETFrameWorkVersion { get; set; }
    
        [DataMember()]
        string ScreenResolution { get; set; }
    
        [DataMember()]
        string AvailableMemory { get; set; }
    
        [DataMember()]
        string TotalMemory { get; set; }
    
        [DataMember()]
        string InstallPath { get; set; }
    
        [DataMember()]
        string LandmarkMemoryUsage { get; set; }
    
        [DataMember()]
        string TotalHardDriveSpace { get; set; }
    
        [DataMember()]
        string AvailableHardDriveSpace { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> FirstLogon { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> LastLogon { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> LastLogoff { get; set; }
    
        [DataMember()]
        Nullable<bool> LoggedOn { get; set; }
    
        [DataMember()]
        long CreateByUserId { get; set; }
    
        [DataMember()]
        System.DateTime CreateDate { get; set; }
    
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
    
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
    
        [DataMember()]
        string CrystalViewerVersion { get; set; }
    
        [DataMember()]
        string CPU { get; set; }
    
        [DataMember()]
        string GraphicsCard { get; set; }

        #endregion
        #region Navigation Properties
    
        [DataMember()]
        TrackableCollection<WorkStationPrinter> WorkStationPrinters
        {
            get;
            set;
        }

        #endregion

    }
}
