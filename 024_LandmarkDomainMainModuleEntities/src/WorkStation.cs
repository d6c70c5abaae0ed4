using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Specialized;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    [KnownType(typeof(WorkStationPrinter))]
    public class WorkStation : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IWorkStation
    {
        public override string ToString()
        {
            return "WorkStation";
        }
        
        public static WorkStation GetCurrentUpdatedWorkStation(IEnumerable<WorkStation> allWorkStations)
        {
            WorkStation currentWs = null;

            foreach (var ws in allWorkStations)
            {
                if (ws.WorkstationName.NullSafeTrim().ToLower() == Serializer.OSInfo.OSVersionInfo.ComputerName().NullSafeTrim().ToLower() &&
                   ws.NetworkDomain.NullSafeTrim().ToLower() == Serializer.OSInfo.OSVersionInfo.DomainName().NullSafeTrim().ToLower()
                   )
                {
                    currentWs = ws;
                    currentWs = UpdateInfo(currentWs);
                    //breaking on first instance of the name
                    break;
                }
            }
            if (currentWs == null)
            {
                currentWs = new WorkStation();
                currentWs = UpdateInfo(currentWs);
            }
            return currentWs;
        }

        public String OSInfo
        {
            get
            {
                return this.OSName + " " + this.OSEdition + " " + this.OSServicePack;
            }
        }
        public String Bit
        {
            get
            {
                return "OS: " + this.OSBits.Replace("Bit", "") + "Bit    CPU: " + this.ProcessorBits.Replace("Bit", "") + "Bit";
            }
        }
        public String MemoryInfo
        {
            get
            {
                return (this.TotalMemory + "    (" + this.AvailableMemory + " Free)");
            }
        }
        public String HardDriveInfo
        {
            get
            {
                return this.TotalHardDriveSpace + "    (" + this.AvailableHardDriveSpace + " Free)";
            }
        }

        public String DomainInfo
        {
            get
            {
                return this.WorkstationName + "   " + this.NetworkDomain + "\\" + this.NetworkLogin;
            }
        }

        public static WorkStation UpdateInfo(WorkStation ws)
        {
            ws.OSName = Serializer.OSInfo.OSVersionInfo.Name.Left(255);
            ws.OSEdition = Serializer.OSInfo.OSVersionInfo.Edition.Left(255);
            ws.OSServicePack = Serializer.OSInfo.OSVersionInfo.ServicePack.Left(255);
            ws.OSVersion = Serializer.OSInfo.OSVersionInfo.VersionString.Left(255);

            ws.ProcessorBits = Serializer.OSInfo.OSVersionInfo.ProcessorBits.ToString().Left(255);
            ws.OSBits = Serializer.OSInfo.OSVersionInfo.OSBits.ToString().Left(255);
            ws.ProgramBits = Serializer.OSInfo.OSVersionInfo.ProgramBits.ToString().Left(255);

            ws.ScreenResolution = Serializer.OSInfo.OSVersionInfo.GetScreenSize().Left(255);

            ws.TotalMemory = Serializer.OSInfo.OSVersionInfo.TotalMemory().Left(255);
            ws.AvailableMemory = Serializer.OSInfo.OSVersionInfo.AvailMemory().Left(255);
            ws.TotalHardDriveSpace = Serializer.OSInfo.OSVersionInfo.TotalDriveSpace().Left(255);
            ws.AvailableHardDriveSpace = Serializer.OSInfo.OSVersionInfo.AvailableDriveSpace().Left(255);
            ws.WorkstationName = Serializer.OSInfo.OSVersionInfo.ComputerName().Left(255);

            ws.NetworkDomain = Serializer.OSInfo.OSVersionInfo.DomainName().Left(255);
            ws.NetworkLogin = Serializer.OSInfo.OSVersionInfo.NetworkLogin().Left(255);

            ws.LandmarkMemoryUsage = Serializer.OSInfo.OSVersionInfo.ProgramMemoryUsage().Left(255);

            ws.InstallPath = Serializer.OSInfo.OSVersionInfo.RunFromPath().Left(1000);

            ws.NETFrameWorkVersion = Serializer.OSInfo.OSVersionInfo.GetNetFrameWorkVersion().Left(255);

            ws.CrystalViewerVersion = Serializer.OSInfo.OSVersionInfo.CrystalVersion().Left(255);

            ws.CPU = Serializer.OSInfo.OSVersionInfo.CPU().Left(255);
            ws.GraphicsCard = Serializer.OSInfo.OSVersionInfo.GraphicsCard().Left(255);

            return ws;
        }

        #region Primitive Properties
    
        [DataMember]
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                if (this._id != value)
                {
                    PublishChanged("Id", this._id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    this._id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public Nullable<long> LandmarkLoginID
        {
            get
            {
                return this._landmarkLoginID;
            }
            set
            {
                if (this._landmarkLoginID != value)
                {
                    PublishChanged("LandmarkLoginID", this._landmarkLoginID, value);
                    if (this._landmarkLoginID.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("LandmarkLoginID", this._landmarkLoginID);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<long>>(this._landmarkLoginID);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LandmarkLoginID", 0m);
                        }
                    }
                    this._landmarkLoginID = value;
                    OnPropertyChanged("LandmarkLoginID");
                }
            }
        }
        private Nullable<long> _landmarkLoginID;
    
        [DataMember]
        public string LandmarkLoginUser
        {
            get
            {
                return this._landmarkLoginUser;
            }
            set
            {
                if (this._landmarkLoginUser != value)
                {
                    PublishChanged("LandmarkLoginUser", this._landmarkLoginUser, value);
                    ChangeTracker.RecordOriginalValue("LandmarkLoginUser", this._landmarkLoginUser);
                    this._landmarkLoginUser = value;
                    OnPropertyChanged("LandmarkLoginUser");
                }
            }
        }
        private string _landmarkLoginUser;
    
        [DataMember]
        public string LandmarkLoginFullName
        {
            get
            {
                return this._landmarkLoginFullName;
            }
            set
            {
                if (this._landmarkLoginFullName != value)
                {
                    PublishChanged("LandmarkLoginFullName", this._landmarkLoginFullName, value);
                    ChangeTracker.RecordOriginalValue("LandmarkLoginFullName", this._landmarkLoginFullName);
                    this._landmarkLoginFullName = value;
                    OnPropertyChanged("LandmarkLoginFullName");
                }
            }
        }
        private string _landmarkLoginFullName;
    
        [DataMember]
        public string LandmarkVersion
        {
            get
            {
                return this._landmarkVersion;
            }
            set
            {
                if (this._landmarkVersion != value)
                {
                    PublishChanged("LandmarkVersion", this._landmarkVersion, value);
                    ChangeTracker.RecordOriginalValue("LandmarkVersion", this._landmarkVersion);
                    this._landmarkVersion = value;
                    OnPropertyChanged("LandmarkVersion");
                }
            }
        }
        private string _landmarkVersion;
    
        [DataMember]
        public string WorkstationName
        {
            get
            {
                return this._workstationName;
            }
            set
            {
                if (this._workstationName != value)
                {
                    PublishChanged("WorkstationName", this._workstationName, value);
                    ChangeTracker.RecordOriginalValue("WorkstationName", this._workstationName);
                    this._workstationName = value;
                    OnPropertyChanged("WorkstationName");
                }
            }
        }
        private string _workstationName;
    
        [DataMember]
        public string NetworkDomain
        {
            get
            {
                return this._networkDomain;
            }
            set
            {
                if (this._networkDomain != value)
                {
                    PublishChanged("NetworkDomain", this._networkDomain, value);
                    ChangeTracker.RecordOriginalValue("NetworkDomain", this._networkDomain);
                    this._networkDomain = value;
                    OnPropertyChanged("NetworkDomain");
                }
            }
        }
        private string _networkDomain;
    
        [DataMember]
        public string NetworkLogin
        {
            get
            {
                return this._networkLogin;
            }
            set
            {
                if (this._networkLogin != value)
                {
                    PublishChanged("NetworkLogin", this._networkLogin, value);
                    ChangeTracker.RecordOriginalValue("NetworkLogin", this._networkLogin);
                    this._networkLogin = value;
                    OnPropertyChanged("NetworkLogin");
                }
            }
        }
        private string _networkLogin;
    
        [DataMember]
        public string OSName
        {
            get
            {
                return this._oSName;
            }
            set
            {
                if (this._oSName != value)
                {
                    PublishChanged("OSName", this._oSName, value);
                    ChangeTracker.RecordOriginalValue("OSName", this._oSName);
                    this._oSName = value;
                    OnPropertyChanged("OSName");
                }
            }
        }
        private string _oSName;
    
        [DataMember]
        public string OSEdition
        {
            get
            {
                return this._oSEdition;
            }
            set
            {
                if (this._oSEdition != value)
                {
                    PublishChanged("OSEdition", this._oSEdition, value);
                    ChangeTracker.RecordOriginalValue("OSEdition", this._oSEdition);
                    this._oSEdition = value;
                    OnPropertyChanged("OSEdition");
                }
            }
        }
        private string _oSEdition;
    
        [DataMember]
        public string OSServicePack
        {
            get
            {
                return this._oSServicePack;
            }
            set
            {
                if (this._oSServicePack != value)
                {
                    PublishChanged("OSServicePack", this._oSServicePack, value);
                    ChangeTracker.RecordOriginalValue("OSServicePack", this._oSServicePack);
                    this._oSServicePack = value;
                    OnPropertyChanged("OSServicePack");
                }
            }
        }
        private string _oSServicePack;
    
        [DataMember]
        public string OSVersion
        {
            get
            {
                return this._oSVersion;
            }
            set
            {
                if (this._oSVersion != value)
                {
                    PublishChanged("OSVersion", this._oSVersion, value);
                    ChangeTracker.RecordOriginalValue("OSVersion", this._oSVersion);
                    this._oSVersion = value;
                    OnPropertyChanged("OSVersion");
                }
            }
        }
        private string _oSVersion;
    
        [DataMember]
        public string OSBits
        {
            get
            {
                return this._oSBits;
            }
            set
            {
                if (this._oSBits != value)
                {
                    PublishChanged("OSBits", this._oSBits, value);
                    ChangeTracker.RecordOriginalValue("OSBits", this._oSBits);
                    this._oSBits = value;
                    OnPropertyChanged("OSBits");
                }
            }
        }
        private string _oSBits;
    
        [DataMember]
        public string ProcessorBits
        {
            get
            {
                return this._processorBits;
            }
            set
            {
                if (this._processorBits != value)
                {
                    PublishChanged("ProcessorBits", this._processorBits, value);
                    ChangeTracker.RecordOriginalValue("ProcessorBits", this._processorBits);
                    this._processorBits = value;
                    OnPropertyChanged("ProcessorBits");
                }
            }
        }
        private string _processorBits;
    
        [DataMember]
        public string ProgramBits
        {
            get
            {
                return this._programBits;
            }
            set
            {
                if (this._programBits != value)
                {
                    PublishChanged("ProgramBits", this._programBits, value);
                    ChangeTracker.RecordOriginalValue("ProgramBits", this._programBits);
                    this._programBits = value;
                    OnPropertyChanged("ProgramBits");
                }
            }
        }
        private string _programBits;
    
        [DataMember]
        public string NETFrameWorkVersion
        {
            get
            {
                return this._nETFrameWorkVersion;
            }
            set
            {
                if (this._nETFrameWorkVersion != value)
                {
                    PublishChanged("NETFrameWorkVersion", this._nETFrameWorkVersion, value);
                    ChangeTracker.RecordOriginalValue("NETFrameWorkVersion", this._nETFrameWorkVersion);
                    this._nETFrameWorkVersion = value;
                    OnPropertyChanged("NETFrameWorkVersion");
                }
            }
        }
        private string _nETFrameWorkVersion;
    
        [DataMember]
        public string ScreenResolution
        {
            get
            {
                return this._screenResolution;
            }
            set
            {
                if (this._screenResolution != value)
                {
                    PublishChanged("ScreenResolution", this._screenResolution, value);
                    ChangeTracker.RecordOriginalValue("ScreenResolution", this._screenResolution);
                    this._screenResolution = value;
                    OnPropertyChanged("ScreenResolution");
                }
            }
        }
        private string _screenResolution;
    
        [DataMember]
        public string AvailableMemory
        {
            get
            {
                return this._availableMemory;
            }
            set
            {
                if (this._availableMemory != value)
                {
                    PublishChanged("AvailableMemory", this._availableMemory, value);
                    ChangeTracker.RecordOriginalValue("AvailableMemory", this._availableMemory);
                    this._availableMemory = value;
                    OnPropertyChanged("AvailableMemory");
                }
            }
        }
        private string _availableMemory;
    
        [DataMember]
        public string TotalMemory
        {
            get
            {
                return this._totalMemory;
            }
            set
            {
                if (this._totalMemory != value)
                {
                    PublishChanged("TotalMemory", this._totalMemory, value);
                    ChangeTracker.RecordOriginalValue("TotalMemory", this._totalMemory);
                    this._totalMemory = value;
                    OnPropertyChanged("TotalMemory");
                }
            }
        }
        private string _totalMemory;
    
        [DataMember]
        public string InstallPath
        {
            get
            {
                return this._installPath;
            }
            set
            {
                if (this._installPath != value)
                {
                    PublishChanged("InstallPath", this._installPath, value);
                    ChangeTracker.RecordOriginalValue("InstallPath", this._installPath);
                    this._installPath = value;
                    OnPropertyChanged("InstallPath");
                }
            }
        }
        private string _installPath;
    
        [DataMember]
        public string LandmarkMemoryUsage
        {
            get
            {
                return this._landmarkMemoryUsage;
            }
            set
            {
                if (this._landmarkMemoryUsage != value)
                {
                    PublishChanged("LandmarkMemoryUsage", this._landmarkMemoryUsage, value);
                    ChangeTracker.RecordOriginalValue("LandmarkMemoryUsage", this._landmarkMemoryUsage);
                    this._landmarkMemoryUsage = value;
                    OnPropertyChanged("LandmarkMemoryUsage");
                }
            }
        }
        private string _landmarkMemoryUsage;
    
        [DataMember]
        public string TotalHardDriveSpace
        {
            get
            {
                return this._totalHardDriveSpace;
            }
            set
            {
                if (this._totalHardDriveSpace != value)
                {
                    PublishChanged("TotalHardDriveSpace", this._totalHardDriveSpace, value);
                    ChangeTracker.RecordOriginalValue("TotalHardDriveSpace", this._totalHardDriveSpace);
                    this._totalHardDriveSpace = value;
                    OnPropertyChanged("TotalHardDriveSpace");
                }
            }
        }
        private string _totalHardDriveSpace;
    
        [DataMember]
        public string AvailableHardDriveSpace
        {
            get
            {
                return this._availableHardDriveSpace;
            }
            set
            {
                if (this._availableHardDriveSpace != value)
                {
                    PublishChanged("AvailableHardDriveSpace", this._availableHardDriveSpace, value);
                    ChangeTracker.RecordOriginalValue("AvailableHardDriveSpace", this._availableHardDriveSpace);
                    this._availableHardDriveSpace = value;
                    OnPropertyChanged("AvailableHardDriveSpace");
                }
            }
        }
        private string _availableHardDriveSpace;
    
        [DataMember]
        public Nullable<System.DateTime> FirstLogon
        {
            get
            {
                return this._firstLogon;
            }
            set
            {
                if (this._firstLogon != value)
                {
                    PublishChanged("FirstLogon", this._firstLogon, value);
                    if (this._firstLogon.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("FirstLogon", this._firstLogon);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(this._firstLogon);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("FirstLogon", 0m);
                        }
                    }
                    this._firstLogon = value;
                    OnPropertyChanged("FirstLogon");
                }
            }
        }
        private Nullable<System.DateTime> _firstLogon;
    
        [DataMember]
        public Nullable<System.DateTime> LastLogon
        {
            get
            {
                return this._lastLogon;
            }
            set
            {
                if (this._lastLogon != value)
                {
                    PublishChanged("LastLogon", this._lastLogon, value);
                    if (this._lastLogon.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("LastLogon", this._lastLogon);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(this._lastLogon);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogon", 0m);
                        }
                    }
                    this._lastLogon = value;
                    OnPropertyChanged("LastLogon");
                }
            }
        }
        private Nullable<System.DateTime> _lastLogon;
    
        [DataMember]
        public Nullable<System.DateTime> LastLogoff
        {
            get
            {
                return this._lastLogoff;
            }
            set
            {
                if (this._lastLogoff != value)
                {
                    PublishChanged("LastLogoff", this._lastLogoff, value);
                    if (this._lastLogoff.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("LastLogoff", this._lastLogoff);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(this._lastLogoff);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LastLogoff", 0m);
                        }
                    }
                    this._lastLogoff = value;
                    OnPropertyChanged("LastLogoff");
                }
            }
        }
        private Nullable<System.DateTime> _lastLogoff;
    
        [DataMember]
        public Nullable<bool> LoggedOn
        {
            get
            {
                return this._loggedOn;
            }
            set
            {
                if (this._loggedOn != value)
                {
                    PublishChanged("LoggedOn", this._loggedOn, value);
                    if (this._loggedOn.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("LoggedOn", this._loggedOn);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<bool>>(this._loggedOn);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("LoggedOn", 0m);
                        }
                    }
                    this._loggedOn = value;
                    OnPropertyChanged("LoggedOn");
                }
            }
        }
        private Nullable<bool> _loggedOn;
    
        [DataMember]
        public long CreateByUserId
        {
            get
            {
                return this._createByUserId;
            }
            set
            {
                if (this._createByUserId != value)
                {
                    PublishChanged("CreateByUserId", this._createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", this._createByUserId);
                    this._createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                if (this._createDate == DateTime.MinValue)
                    return System.DateTime.Now;
                else
                    return this._createDate;
            }
            set
            {
                if (this._createDate != value)
                {
                    PublishChanged("CreateDate", this._createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", this._createDate);
                    this._createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return this._modifyByUserId;
            }
            set
            {
                if (this._modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", this._modifyByUserId, value);
                    if (this._modifyByUserId.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", this._modifyByUserId);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<long>>(this._modifyByUserId);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0m);
                        }
                    }
                    this._modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;

        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get
            {
                if (!this._modifyDate.HasValue)
                    return System.DateTime.Now;
                else
                    return this._modifyDate;
            }
            set
            {
                if (this._modifyDate != value)
                {
                    PublishChanged("ModifyDate", this._modifyDate, value);
                    if (this._modifyDate.HasValue)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", this._modifyDate);
                    }
                    else
                    {
                        // set the orig value to the default value
                        Type t = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(this._modifyDate);
                        if (t == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (t == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (t == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (t == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (t == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (t == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0m);
                        }
                    }
                    this._modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public string CrystalViewerVersion
        {
            get
            {
                return this._crystalViewerVersion;
            }
            set
            {
                if (this._crystalViewerVersion != value)
                {
                    PublishChanged("CrystalViewerVersion", this._crystalViewerVersion, value);
                    ChangeTracker.RecordOriginalValue("CrystalViewerVersion", this._crystalViewerVersion);
                    this._crystalViewerVersion = value;
                    OnPropertyChanged("CrystalViewerVersion");
                }
            }
        }
        private string _crystalViewerVersion;
    
        [DataMember]
        public string CPU
        {
            get
            {
                return this._cPU;
            }
            set
            {
                if (this._cPU != value)
                {
                    PublishChanged("CPU", this._cPU, value);
                    ChangeTracker.RecordOriginalValue("CPU", this._cPU);
                    this._cPU = value;
                    OnPropertyChanged("CPU");
                }
            }
        }
        private string _cPU;
    
        [DataMember]
        public string GraphicsCard
        {
            get
            {
                return this._graphicsCard;
            }
            set
            {
                if (this._graphicsCard != value)
                {
                    PublishChanged("GraphicsCard", this._graphicsCard, value);
                    ChangeTracker.RecordOriginalValue("GraphicsCard", this._graphicsCard);
                    this._graphicsCard = value;
                    OnPropertyChanged("GraphicsCard");
                }
            }
        }
        private string _graphicsCard;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<WorkStationPrinter> WorkStationPrinters
        {
            get
            {
                if (_workStationPrinters == null)
                {
                    _workStationPrinters = new TrackableCollection<WorkStationPrinter>();
                    _workStationPrinters.CollectionChanged += FixupWorkStationPrinters;
                }
                return _workStationPrinters;
            }
            set
            {
                if (!ReferenceEquals(_workStationPrinters, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_workStationPrinters != null)
                    {
                        _workStationPrinters.CollectionChanged -= FixupWorkStationPrinters;
                    }
                    _workStationPrinters = value;
                    if (_workStationPrinters != null)
                    {
                        _workStationPrinters.CollectionChanged += FixupWorkStationPrinters;
                    }
                    OnNavigationPropertyChanged("WorkStationPrinters");
                }
            }
        }
        private TrackableCollection<WorkStationPrinter> _workStationPrinters;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true;
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        protected bool IsDeserializing { get; private set; }
    
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        protected virtual void ClearNavigationProperties()
        {
            WorkStationPrinters.Clear();
        }
    
        private void FixupWorkStationPrinters(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
            if (e.NewItems != null)
            {
                foreach (WorkStationPrinter item in e.NewItems)
                {
                    item.WorkStation = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("WorkStationPrinters", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (WorkStationPrinter item in e.OldItems)
                {
                    if (ReferenceEquals(item.WorkStation, this))
                    {
                        item.WorkStation = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("WorkStationPrinters", item);
                    }
                }
            }
        }

        #endregion
    }
}
