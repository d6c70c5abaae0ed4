using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocument
    {
    
        #region Primitive Properties
        [DataMember]
        long Id
        {
            get;
            set;
        }
    
        [DataMember]
        long OrderId
        {
            get;
            set;
        }
    
        [DataMember]
        long DocumentTypeId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> PageCount
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> NameCount
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> Consideration1
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> Consideration2
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> PublicSecurity
        {
            get;
            set;
        }
    
        [DataMember]
        string BookNumber
        {
            get;
            set;
        }
    
        [DataMember]
        string PageNumber
        {
            get;
            set;
        }
    
        [DataMember]
        string ClerkFileNumber
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> RecordDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> DirectDocumentNameId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ReverseDocumentNameId
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnName
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnAddress1
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnAddress2
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnCity
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnState
        {
            get;
            set;
        }
    
        [DataMember]
        long CreateByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        System.DateTime CreateDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ModifyByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> ModifyDate
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnZip
        {
            get;
            set;
        }
    
        [DataMember]
        string Notes
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> DocumentSequence
        {
            get;
            set;
        }
    
        [DataMember]
        string BookType
        {
            get;
            set;
        }
    
        [DataMember]
        string Status
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> AcknowledgementDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> FilingDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> SearchDocumentId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> Category
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> PrepByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> PrepByDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> IndexByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> IndexDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> VerifyByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> VerifyDate
        {
            get;
            set;
        }
    
        [DataMember]
        int Security
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> RedactStatus
        {
            get;
            set;
        }
    
        [DataMember]
        string RedactKey
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> RedactId
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField1
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField2
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField3
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField4
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField5
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField6
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField7
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField8
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField9
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField10
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField11
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField12
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField13
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField14
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField15
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField16
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField17
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField18
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField19
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField20
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField21
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField22
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField23
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField24
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField25
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField1
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField2
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField3
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField4
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField5
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField6
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField7
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField8
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField9
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField10
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField1
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField2
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField3
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField4
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField5
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField6
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField7
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField8
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField9
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> BitField10
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField1
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField2
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField3
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField4
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField5
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField6
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField7
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField8
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField9
        {
            get;
            set;
        }
    
        [DataMember]
        string ComboField10
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField1
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField2
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField3
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField4
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField5
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField6
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField7
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField8
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField9
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<bool> CommandField10
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> RbelmetroCorrection
        {
            get;
            set;
        }
    
        [DataMember]
        string CopyInfo
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> RecordByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField26
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField27
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField28
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField29
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField30
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField31
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField32
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField33
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField34
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField35
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField36
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> IndexStatus
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ParentDocId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> BackPostBatchId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> ScanDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ScanByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> ImageQCDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ImageQCByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> ReturnDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> ReturnByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        string ScanLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> ScanDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string PrepLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> PrepDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string ImageQCLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> ImageQCDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string ReturnLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> ReturnDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string IndexLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> IndexDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string VerifyLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> VerifyDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string FullServiceLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> FullServiceDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string BackPostIndexLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> BackPostIndexDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string BackPostVerifyLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> BackPostVerifyDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string BelmeTroLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> BelmeTroDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string MarriageLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> MarriageDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string PassportLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> PassportDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string SearchLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> SearchDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string DeferredLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> DeferredDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string CashierLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> CashierDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string ElectronicRequestLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> ElectronicRequestDuration
        {
            get;
            set;
        }
    
        [DataMember]
        string PaperRequestLocation
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> PaperRequestDuration
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField11
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField12
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField13
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField14
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField15
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField16
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField17
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField18
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField19
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> DateField20
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField37
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField38
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField39
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField40
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField41
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField42
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField43
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField44
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField45
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField46
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField47
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField48
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField49
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField50
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField51
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField52
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField53
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField54
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField55
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField56
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField57
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField58
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField59
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField60
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField61
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField62
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField63
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField64
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField65
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField66
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField67
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField68
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField69
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField70
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField71
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField72
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField73
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField74
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField75
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField76
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField77
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField78
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField79
        {
            get;
            set;
        }
    
        [DataMember]
        string TextField80
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> SentToAssessorDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> ReleaseDate
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> SubscriptionMonths
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> TransferFormRedactId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> TransferFormRedactStatus
        {
            get;
            set;
        }
    
        [DataMember]
        string TransferFormRedactKey
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField1
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField2
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField3
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField4
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField5
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField6
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField7
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField8
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField9
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField10
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField11
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField12
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField13
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField14
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField15
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField16
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField17
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField18
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField19
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<decimal> NumericField20
        {
            get;
            set;
        }
    
        [DataMember]
        string Confidential
        {
            get;
            set;
        }
    
        [DataMember]
        string Index1
        {
            get;
            set;
        }
    
        [DataMember]
        string Index2
        {
            get;
            set;
        }
    
        [DataMember]
        string Index3
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> Indexing1Date
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> Indexing1ByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> Indexing1Duration
        {
            get;
            set;
        }
    
        [DataMember]
        string Indexing1Location
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> Indexing2Date
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> Indexing2ByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> Indexing2Duration
        {
            get;
            set;
        }
    
        [DataMember]
        string Indexing2Location
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<System.DateTime> Indexing3Date
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<long> Indexing3ByUserId
        {
            get;
            set;
        }
    
        [DataMember]
        Nullable<int> Indexing3Duration
        {
            get;
            set;
        }
    
        [DataMember]
        string Indexing3Location
        {
            get;
            set;
        }

        #endregion
    
        #region Navigation Properties
    
        [DataMember]
        DocumentType DocumentType
        {
            get;
            set;
        }
    
        [DataMember]
        Order Order
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<DocumentFee> DocumentFees
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<DocumentLegal> DocumentLegals
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<DocumentName> DocumentNames
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<DocumentReference> DocumentReferences
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<DocumentImage> DocumentImages
        {
            get;
            set;
        }
    
        [DataMember]
        TrackableCollection<Queue> Queues
        {
            get;
            set;
        }
    
        [DataMember]
        Redact Redact
        {
            get;
            set;
        }
    
        [DataMember]
        BackPostBatch BackPostBatch
        {
            get;
            set;
        }
    
        [DataMember]
        Redact TransferFormRedact
        {
            get;
            set;
        }

        #endregion

    }
}
