using System;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Plain copy of a DocumentGA's stored fields, for passing it across a service boundary.
    /// </summary>
    public class DocumentGADTO
    {
        public long Id { get; set; }
        public long OrderId { get; set; }
        public long DocumentTypeId { get; set; }
        public Nullable<int> PageCount { get; set; }
        public Nullable<int> NameCount { get; set; }
        public Nullable<decimal> Consideration1 { get; set; }
        public Nullable<decimal> Consideration2 { get; set; }
        public Nullable<int> PublicSecurity { get; set; }
        public string BookNumber { get; set; }
        public string PageNumber { get; set; }
        public string ClerkFileNumber { get; set; }
        public Nullable<DateTime> RecordDate { get; set; }
        public Nullable<long> DirectDocumentNameId { get; set; }
        public Nullable<long> ReverseDocumentNameId { get; set; }
        public string ReturnName { get; set; }
        public string ReturnAddress1 { get; set; }
        public string ReturnAddress2 { get; set; }
        public string ReturnCity { get; set; }
        public string ReturnState { get; set; }
        public long CreateByUserId { get; set; }
        public DateTime CreateDate { get; set; }
        public Nullable<long> ModifyByUserId { get; set; }
        public Nullable<DateTime> ModifyDate { get; set; }
        public string ReturnZip { get; set; }
        public string Notes { get; set; }
        public Nullable<int> DocumentSequence { get; set; }
        public string BookType { get; set; }
        public string Status { get; set; }
        public Nullable<long> SearchDocumentId { get; set; }
        public Nullable<int> Category { get; set; }
        public Nullable<long> PrepByUserId { get; set; }
        public Nullable<DateTime> PrepByDate { get; set; }
        public Nullable<long> IndexByUserId { get; set; }
        public Nullable<DateTime> IndexDate { get; set; }
        public Nullable<long> VerifyByUserId { get; set; }
        public Nullable<DateTime> VerifyDate { get; set; }
        public int Security { get; set; }
        public Nullable<DateTime> AcknowledgementDate { get; set; }
        public Nullable<DateTime> FilingDate { get; set; }
        public Nullable<int> RedactStatus { get; set; }
        public string RedactKey { get; set; }
        public Nullable<long> RedactId { get; set; }
        public string TextField1 { get; set; }
        public string TextField2 { get; set; }
        public string TextField3 { get; set; }
        public string TextField4 { get; set; }
        public string TextField5 { get; set; }
        public string TextField6 { get; set; }
        public string TextField7 { get; set; }
        public string TextField8 { get; set; }
        public string TextField9 { get; set; }
        public string TextField10 { get; set; }
        public string TextField11 { get; set; }
        public string TextField12 { get; set; }
        public string TextField13 { get; set; }
        public string TextField14 { get; set; }
        public string TextField15 { get; set; }
        public string TextField16 { get; set; }
        public string TextField17 { get; set; }
        public string TextField18 { get; set; }
        public string TextField19 { get; set; }
        public string TextField20 { get; set; }
        public string TextField21 { get; set; }
        public string TextField22 { get; set; }
        public string TextField23 { get; set; }
        public string TextField24 { get; set; }
        public string TextField25 { get; set; }
        public Nullable<DateTime> DateField1 { get; set; }
        public Nullable<DateTime> DateField2 { get; set; }
        public Nullable<DateTime> DateField3 { get; set; }
        public Nullable<DateTime> DateField4 { get; set; }
        public Nullable<DateTime> DateField5 { get; set; }
        public Nullable<DateTime> DateField6 { get; set; }
        public Nullable<DateTime> DateField7 { get; set; }
        public Nullable<DateTime> DateField8 { get; set; }
        public Nullable<DateTime> DateField9 { get; set; }
        public Nullable<DateTime> DateField10 { get; set; }
        public Nullable<bool> BitField1 { get; set; }
        public Nullable<bool> BitField2 { get; set; }
        public Nullable<bool> BitField3 { get; set; }
        public Nullable<bool> BitField4 { get; set; }
        public Nullable<bool> BitField5 { get; set; }
        public Nullable<bool> BitField6 { get; set; }
        public Nullable<bool> BitField7 { get; set; }
        public Nullable<bool> BitField8 { get; set; }
        public Nullable<bool> BitField9 { get; set; }
        public Nullable<bool> BitField10 { get; set; }
        public string ComboField1 { get; set; }
        public string ComboField2 { get; set; }
        public string ComboField3 { get; set; }
        public string ComboField4 { get; set; }
        public string ComboField5 { get; set; }
        public string ComboField6 { get; set; }
        public string ComboField7 { get; set; }
        public string ComboField8 { get; set; }
        public string ComboField9 { get; set; }
        public string ComboField10 { get; set; }
        public Nullable<bool> CommandField1 { get; set; }
        public Nullable<bool> CommandField2 { get; set; }
        public Nullable<bool> CommandField3 { get; set; }
        public Nullable<bool> CommandField4 { get; set; }
        public Nullable<bool> CommandField5 { get; set; }
        public Nullable<bool> CommandField6 { get; set; }
        public Nullable<bool> CommandField7 { get; set; }
        public Nullable<bool> CommandField8 { get; set; }
        public Nullable<bool> CommandField9 { get; set; }
        public Nullable<bool> CommandField10 { get; set; }
        public Nullable<int> RbelmetroCorrection { get; set; }
        public string CopyInfo { get; set; }
        public Nullable<long> RecordByUserId { get; set; }
        public string TextField26 { get; set; }
        public string TextField27 { get; set; }
        public string TextField28 { get; set; }
        public string TextField29 { get; set; }
        public string TextField30 { get; set; }
        public string TextField31 { get; set; }
        public string TextField32 { get; set; }
        public string TextField33 { get; set; }
        public string TextField34 { get; set; }
        public string TextField35 { get; set; }
        public string TextField36 { get; set; }
        public Nullable<int> IndexStatus { get; set; }
        public Nullable<long> ParentDocId { get; set; }
        public Nullable<long> BackPostBatchId { get; set; }
        public Nullable<DateTime> ScanDate { get; set; }
        public Nullable<long> ScanByUserId { get; set; }
        public Nullable<DateTime> ImageQCDate { get; set; }
        public Nullable<long> ImageQCByUserId { get; set; }
        public Nullable<DateTime> ReturnDate { get; set; }
        public Nullable<long> ReturnByUserId { get; set; }
        public string ScanLocation { get; set; }
        public Nullable<int> ScanDuration { get; set; }
        public string PrepLocation { get; set; }
        public Nullable<int> PrepDuration { get; set; }
        public string ImageQCLocation { get; set; }
        public Nullable<int> ImageQCDuration { get; set; }
        public string CashierLocation { get; set; }
        public Nullable<int> CashierDuration { get; set; }
        public string ReturnLocation { get; set; }
        public Nullable<int> ReturnDuration { get; set; }
        public string IndexLocation { get; set; }
        public Nullable<int> IndexDuration { get; set; }
        public string VerifyLocation { get; set; }
        public Nullable<int> VerifyDuration { get; set; }
        public string FullServiceLocation { get; set; }
        public Nullable<int> FullServiceDuration { get; set; }
        public string BackPostIndexLocation { get; set; }
        public Nullable<int> BackPostIndexDuration { get; set; }
        public string BackPostVerifyLocation { get; set; }
        public Nullable<int> BackPostVerifyDuration { get; set; }
        public string BelmeTroLocation { get; set; }
        public Nullable<int> BelmeTroDuration { get; set; }
        public string MarriageLocation { get; set; }
        public Nullable<int> MarriageDuration { get; set; }
        public string PassportLocation { get; set; }
        public Nullable<int> PassportDuration { get; set; }
        public string SearchLocation { get; set; }
        public Nullable<int> SearchDuration { get; set; }
        public string DeferredLocation { get; set; }
        public Nullable<int> DeferredDuration { get; set; }
        public string ElectronicRequestLocation { get; set; }
        public Nullable<int> ElectronicRequestDuration { get; set; }
        public string PaperRequestLocation { get; set; }
        public Nullable<int> PaperRequestDuration { get; set; }
        public Nullable<DateTime> DateField11 { get; set; }
        public Nullable<DateTime> DateField12 { get; set; }
        public Nullable<DateTime> DateField13 { get; set; }
        public Nullable<DateTime> DateField14 { get; set; }
        public Nullable<DateTime> DateField15 { get; set; }
        public Nullable<DateTime> DateField16 { get; set; }
        public Nullable<DateTime> DateField17 { get; set; }
        public Nullable<DateTime> DateField18 { get; set; }
        public Nullable<DateTime> DateField19 { get; set; }
        public Nullable<DateTime> DateField20 { get; set; }
        public string TextField37 { get; set; }
        public string TextField38 { get; set; }
        public string TextField39 { get; set; }
        public string TextField40 { get; set; }
        public string TextField41 { get; set; }
        public string TextField42 { get; set; }
        public string TextField43 { get; set; }
        public string TextField44 { get; set; }
        public string TextField45 { get; set; }
        public string TextField46 { get; set; }
        public string TextField47 { get; set; }
        public string TextField48 { get; set; }
        public string TextField49 { get; set; }
        public string TextField50 { get; set; }
        public string TextField51 { get; set; }
        public string TextField52 { get; set; }
        public string TextField53 { get; set; }
        public string TextField54 { get; set; }
        public string TextField55 { get; set; }
        public string TextField56 { get; set; }
        public string TextField57 { get; set; }
        public string TextField58 { get; set; }
        public string TextField59 { get; set; }
        public string TextField60 { get; set; }
        public string TextField61 { get; set; }
        public string TextField62 { get; set; }
        public string TextField63 { get; set; }
        public string TextField64 { get; set; }
        public string TextField65 { get; set; }
        public string TextField66 { get; set; }
        public string TextField67 { get; set; }
        public string TextField68 { get; set; }
        public string TextField69 { get; set; }
        public string TextField70 { get; set; }
        public string TextField71 { get; set; }
        public string TextField72 { get; set; }
        public string TextField73 { get; set; }
        public string TextField74 { get; set; }
        public string TextField75 { get; set; }
        public string TextField76 { get; set; }
        public string TextField77 { get; set; }
        public string TextField78 { get; set; }
        public string TextField79 { get; set; }
        public string TextField80 { get; set; }
        public Nullable<DateTime> SentToAssessorDate { get; set; }
        public Nullable<DateTime> ReleaseDate { get; set; }
        public Nullable<long> GADocumentId { get; set; }

        public static DocumentGADTO GetDTOFromDomainEntity(DocumentGA item)
        {
            DocumentGADTO retItem = new DocumentGADTO();
            retItem.Id = item.Id;
            retItem.OrderId = item.OrderId;
            retItem.DocumentTypeId = item.DocumentTypeId;
            retItem.PageCount = item.PageCount;
            retItem.NameCount = item.NameCount;
            retItem.Consideration1 = item.Consideration1;
            retItem.Consideration2 = item.Consideration2;
            retItem.PublicSecurity = item.PublicSecurity;
            retItem.BookNumber = item.BookNumber;
            retItem.PageNumber = item.PageNumber;
            retItem.ClerkFileNumber = item.ClerkFileNumber;
            retItem.RecordDate = item.RecordDate;
            retItem.DirectDocumentNameId = item.DirectDocumentNameId;
            retItem.ReverseDocumentNameId = item.ReverseDocumentNameId;
            retItem.ReturnName = item.ReturnName;
            retItem.ReturnAddress1 = item.ReturnAddress1;
            retItem.ReturnAddress2 = item.ReturnAddress2;
            retItem.ReturnCity = item.ReturnCity;
            retItem.ReturnState = item.ReturnState;
            retItem.CreateByUserId = item.CreateByUserId;
            retItem.CreateDate = item.CreateDate;
            retItem.ModifyByUserId = item.ModifyByUserId;
            retItem.ModifyDate = item.ModifyDate;
            retItem.ReturnZip = item.ReturnZip;
            retItem.Notes = item.Notes;
            retItem.DocumentSequence = item.DocumentSequence;
            retItem.BookType = item.BookType;
            retItem.Status = item.Status;
            retItem.SearchDocumentId = item.SearchDocumentId;
            retItem.Category = item.Category;
            retItem.PrepByUserId = item.PrepByUserId;
            retItem.PrepByDate = item.PrepByDate;
            retItem.IndexByUserId = item.IndexByUserId;
            retItem.IndexDate = item.IndexDate;
            retItem.VerifyByUserId = item.VerifyByUserId;
            retItem.VerifyDate = item.VerifyDate;
            retItem.Security = item.Security;
            retItem.AcknowledgementDate = item.AcknowledgementDate;
            retItem.FilingDate = item.FilingDate;
            retItem.RedactStatus = item.RedactStatus;
            retItem.RedactKey = item.RedactKey;
            retItem.RedactId = item.RedactId;
            retItem.TextField1 = item.TextField1;
            retItem.TextField2 = item.TextField2;
            retItem.TextField3 = item.TextField3;
            retItem.TextField4 = item.TextField4;
            retItem.TextField5 = item.TextField5;
            retItem.TextField6 = item.TextField6;
            retItem.TextField7 = item.TextField7;
            retItem.TextField8 = item.TextField8;
            retItem.TextField9 = item.TextField9;
            retItem.TextField10 = item.TextField10;
            retItem.TextField11 = item.TextField11;
            retItem.TextField12 = item.TextField12;
            retItem.TextField13 = item.TextField13;
            retItem.TextField14 = item.TextField14;
            retItem.TextField15 = item.TextField15;
            retItem.TextField16 = item.TextField16;
            retItem.TextField17 = item.TextField17;
            retItem.TextField18 = item.TextField18;
            retItem.TextField19 = item.TextField19;
            retItem.TextField20 = item.TextField20;
            retItem.TextField21 = item.TextField21;
            retItem.TextField22 = item.TextField22;
            retItem.TextField23 = item.TextField23;
            retItem.TextField24 = item.TextField24;
            retItem.TextField25 = item.TextField25;
            retItem.DateField1 = item.DateField1;
            retItem.DateField2 = item.DateField2;
            retItem.DateField3 = item.DateField3;
            retItem.DateField4 = item.DateField4;
            retItem.DateField5 = item.DateField5;
            retItem.DateField6 = item.DateField6;
            retItem.DateField7 = item.DateField7;
            retItem.DateField8 = item.DateField8;
            retItem.DateField9 = item.DateField9;
            retItem.DateField10 = item.DateField10;
            retItem.BitField1 = item.BitField1;
            retItem.BitField2 = item.BitField2;
            retItem.BitField3 = item.BitField3;
            retItem.BitField4 = item.BitField4;
            retItem.BitField5 = item.BitField5;
            retItem.BitField6 = item.BitField6;
            retItem.BitField7 = item.BitField7;
            retItem.BitField8 = item.BitField8;
            retItem.BitField9 = item.BitField9;
            retItem.BitField10 = item.BitField10;
            retItem.ComboField1 = item.ComboField1;
            retItem.ComboField2 = item.ComboField2;
            retItem.ComboField3 = item.ComboField3;
            retItem.ComboField4 = item.ComboField4;
            retItem.ComboField5 = item.ComboField5;
            retItem.ComboField6 = item.ComboField6;
            retItem.ComboField7 = item.ComboField7;
            retItem.ComboField8 = item.ComboField8;
            retItem.ComboField9 = item.ComboField9;
            retItem.ComboField10 = item.ComboField10;
            retItem.CommandField1 = item.CommandField1;
            retItem.CommandField2 = item.CommandField2;
            retItem.CommandField3 = item.CommandField3;
            retItem.CommandField4 = item.CommandField4;
            retItem.CommandField5 = item.CommandField5;
            retItem.CommandField6 = item.CommandField6;
            retItem.CommandField7 = item.CommandField7;
            retItem.CommandField8 = item.CommandField8;
            retItem.CommandField9 = item.CommandField9;
            retItem.CommandField10 = item.CommandField10;
            retItem.RbelmetroCorrection = item.RbelmetroCorrection;
            retItem.CopyInfo = item.CopyInfo;
            retItem.RecordByUserId = item.RecordByUserId;
            retItem.TextField26 = item.TextField26;
            retItem.TextField27 = item.TextField27;
            retItem.TextField28 = item.TextField28;
            retItem.TextField29 = item.TextField29;
            retItem.TextField30 = item.TextField30;
            retItem.TextField31 = item.TextField31;
            retItem.TextField32 = item.TextField32;
            retItem.TextField33 = item.TextField33;
            retItem.TextField34 = item.TextField34;
            retItem.TextField35 = item.TextField35;
            retItem.TextField36 = item.TextField36;
            retItem.IndexStatus = item.IndexStatus;
            retItem.ParentDocId = item.ParentDocId;
            retItem.BackPostBatchId = item.BackPostBatchId;
            retItem.ScanDate = item.ScanDate;
            retItem.ScanByUserId = item.ScanByUserId;
            retItem.ImageQCDate = item.ImageQCDate;
            retItem.ImageQCByUserId = item.ImageQCByUserId;
            retItem.ReturnDate = item.ReturnDate;
            retItem.ReturnByUserId = item.ReturnByUserId;
            retItem.ScanLocation = item.ScanLocation;
            retItem.ScanDuration = item.ScanDuration;
            retItem.PrepLocation = item.PrepLocation;
            retItem.PrepDuration = item.PrepDuration;
            retItem.ImageQCLocation = item.ImageQCLocation;
            retItem.ImageQCDuration = item.ImageQCDuration;
            retItem.CashierLocation = item.CashierLocation;
            retItem.CashierDuration = item.CashierDuration;
            retItem.ReturnLocation = item.ReturnLocation;
            retItem.ReturnDuration = item.ReturnDuration;
            retItem.IndexLocation = item.IndexLocation;
            retItem.IndexDuration = item.IndexDuration;
            retItem.VerifyLocation = item.VerifyLocation;
            retItem.VerifyDuration = item.VerifyDuration;
            retItem.FullServiceLocation = item.FullServiceLocation;
            retItem.FullServiceDuration = item.FullServiceDuration;
            retItem.BackPostIndexLocation = item.BackPostIndexLocation;
            retItem.BackPostIndexDuration = item.BackPostIndexDuration;
            retItem.BackPostVerifyLocation = item.BackPostVerifyLocation;
            retItem.BackPostVerifyDuration = item.BackPostVerifyDuration;
            retItem.BelmeTroLocation = item.BelmeTroLocation;
            retItem.BelmeTroDuration = item.BelmeTroDuration;
            retItem.MarriageLocation = item.MarriageLocation;
            retItem.MarriageDuration = item.MarriageDuration;
            retItem.PassportLocation = item.PassportLocation;
            retItem.PassportDuration = item.PassportDuration;
            retItem.SearchLocation = item.SearchLocation;
            retItem.SearchDuration = item.SearchDuration;
            retItem.DeferredLocation = item.DeferredLocation;
            retItem.DeferredDuration = item.DeferredDuration;
            retItem.ElectronicRequestLocation = item.ElectronicRequestLocation;
            retItem.ElectronicRequestDuration = item.ElectronicRequestDuration;
            retItem.PaperRequestLocation = item.PaperRequestLocation;
            retItem.PaperRequestDuration = item.PaperRequestDuration;
            retItem.DateField11 = item.DateField11;
            retItem.DateField12 = item.DateField12;
            retItem.DateField13 = item.DateField13;
            retItem.DateField14 = item.DateField14;
            retItem.DateField15 = item.DateField15;
            retItem.DateField16 = item.DateField16;
            retItem.DateField17 = item.DateField17;
            retItem.DateField18 = item.DateField18;
            retItem.DateField19 = item.DateField19;
            retItem.DateField20 = item.DateField20;
            retItem.TextField37 = item.TextField37;
            retItem.TextField38 = item.TextField38;
            retItem.TextField39 = item.TextField39;
            retItem.TextField40 = item.TextField40;
            retItem.TextField41 = item.TextField41;
            retItem.TextField42 = item.TextField42;
            retItem.TextField43 = item.TextField43;
            retItem.TextField44 = item.TextField44;
            retItem.TextField45 = item.TextField45;
            retItem.TextField46 = item.TextField46;
            retItem.TextField47 = item.TextField47;
            retItem.TextField48 = item.TextField48;
            retItem.TextField49 = item.TextField49;
            retItem.TextField50 = item.TextField50;
            retItem.TextField51 = item.TextField51;
            retItem.TextField52 = item.TextField52;
            retItem.TextField53 = item.TextField53;
            retItem.TextField54 = item.TextField54;
            retItem.TextField55 = item.TextField55;
            retItem.TextField56 = item.TextField56;
            retItem.TextField57 = item.TextField57;
            retItem.TextField58 = item.TextField58;
            retItem.TextField59 = item.TextField59;
            retItem.TextField60 = item.TextField60;
            retItem.TextField61 = item.TextField61;
            retItem.TextField62 = item.TextField62;
            retItem.TextField63 = item.TextField63;
            retItem.TextField64 = item.TextField64;
            retItem.TextField65 = item.TextField65;
            retItem.TextField66 = item.TextField66;
            retItem.TextField67 = item.TextField67;
            retItem.TextField68 = item.TextField68;
            retItem.TextField69 = item.TextField69;
            retItem.TextField70 = item.TextField70;
            retItem.TextField71 = item.TextField71;
            retItem.TextField72 = item.TextField72;
            retItem.TextField73 = item.TextField73;
            retItem.TextField74 = item.TextField74;
            retItem.TextField75 = item.TextField75;
            retItem.TextField76 = item.TextField76;
            retItem.TextField77 = item.TextField77;
            retItem.TextField78 = item.TextField78;
            retItem.TextField79 = item.TextField79;
            retItem.TextField80 = item.TextField80;
            retItem.SentToAssessorDate = item.SentToAssessorDate;
            retItem.ReleaseDate = item.ReleaseDate;
            retItem.GADocumentId = item.GADocumentId;
            return retItem;
        }

        public static DocumentGA GetDomainEntityFromDTO(DocumentGADTO item)
        {
            DocumentGA retItem = new DocumentGA();
            retItem.Id = item.Id;
            retItem.OrderId = item.OrderId;
            retItem.DocumentTypeId = item.DocumentTypeId;
            retItem.PageCount = item.PageCount;
            retItem.NameCount = item.NameCount;
            retItem.Consideration1 = item.Consideration1;
            retItem.Consideration2 = item.Consideration2;
            retItem.PublicSecurity = item.PublicSecurity;
            retItem.BookNumber = item.BookNumber;
            retItem.PageNumber = item.PageNumber;
            retItem.ClerkFileNumber = item.ClerkFileNumber;
            retItem.RecordDate = item.RecordDate;
            retItem.DirectDocumentNameId = item.DirectDocumentNameId;
            retItem.ReverseDocumentNameId = item.ReverseDocumentNameId;
            retItem.ReturnName = item.ReturnName;
            retItem.ReturnAddress1 = item.ReturnAddress1;
            retItem.ReturnAddress2 = item.ReturnAddress2;
            retItem.ReturnCity = item.ReturnCity;
            retItem.ReturnState = item.ReturnState;
            retItem.CreateByUserId = item.CreateByUserId;
            retItem.CreateDate = item.CreateDate;
            retItem.ModifyByUserId = item.ModifyByUserId;
            retItem.ModifyDate = item.ModifyDate;
            retItem.ReturnZip = item.ReturnZip;
            retItem.Notes = item.Notes;
            retItem.DocumentSequence = item.DocumentSequence;
            retItem.BookType = item.BookType;
            retItem.Status = item.Status;
            retItem.SearchDocumentId = item.SearchDocumentId;
            retItem.Category = item.Category;
            retItem.PrepByUserId = item.PrepByUserId;
            retItem.PrepByDate = item.PrepByDate;
            retItem.IndexByUserId = item.IndexByUserId;
            retItem.IndexDate = item.IndexDate;
            retItem.VerifyByUserId = item.VerifyByUserId;
            retItem.VerifyDate = item.VerifyDate;
            retItem.Security = item.Security;
            retItem.AcknowledgementDate = item.AcknowledgementDate;
            retItem.FilingDate = item.FilingDate;
            retItem.RedactStatus = item.RedactStatus;
            retItem.RedactKey = item.RedactKey;
            retItem.RedactId = item.RedactId;
            retItem.TextField1 = item.TextField1;
            retItem.TextField2 = item.TextField2;
            retItem.TextField3 = item.TextField3;
            retItem.TextField4 = item.TextField4;
            retItem.TextField5 = item.TextField5;
            retItem.TextField6 = item.TextField6;
            retItem.TextField7 = item.TextField7;
            retItem.TextField8 = item.TextField8;
            retItem.TextField9 = item.TextField9;
            retItem.TextField10 = item.TextField10;
            retItem.TextField11 = item.TextField11;
            retItem.TextField12 = item.TextField12;
            retItem.TextField13 = item.TextField13;
            retItem.TextField14 = item.TextField14;
            retItem.TextField15 = item.TextField15;
            retItem.TextField16 = item.TextField16;
            retItem.TextField17 = item.TextField17;
            retItem.TextField18 = item.TextField18;
            retItem.TextField19 = item.TextField19;
            retItem.TextField20 = item.TextField20;
            retItem.TextField21 = item.TextField21;
            retItem.TextField22 = item.TextField22;
            retItem.TextField23 = item.TextField23;
            retItem.TextField24 = item.TextField24;
            retItem.TextField25 = item.TextField25;
            retItem.DateField1 = item.DateField1;
            retItem.DateField2 = item.DateField2;
            retItem.DateField3 = item.DateField3;
            retItem.DateField4 = item.DateField4;
            retItem.DateField5 = item.DateField5;
            retItem.DateField6 = item.DateField6;
            retItem.DateField7 = item.DateField7;
            retItem.DateField8 = item.DateField8;
            retItem.DateField9 = item.DateField9;
            retItem.DateField10 = item.DateField10;
            retItem.BitField1 = item.BitField1;
            retItem.BitField2 = item.BitField2;
            retItem.BitField3 = item.BitField3;
            retItem.BitField4 = item.BitField4;
            retItem.BitField5 = item.BitField5;
            retItem.BitField6 = item.BitField6;
            retItem.BitField7 = item.BitField7;
            retItem.BitField8 = item.BitField8;
            retItem.BitField9 = item.BitField9;
            retItem.BitField10 = item.BitField10;
            retItem.ComboField1 = item.ComboField1;
            retItem.ComboField2 = item.ComboField2;
            retItem.ComboField3 = item.ComboField3;
            retItem.ComboField4 = item.ComboField4;
            retItem.ComboField5 = item.ComboField5;
            retItem.ComboField6 = item.ComboField6;
            retItem.ComboField7 = item.ComboField7;
            retItem.ComboField8 = item.ComboField8;
            retItem.ComboField9 = item.ComboField9;
            retItem.ComboField10 = item.ComboField10;
            retItem.CommandField1 = item.CommandField1;
            retItem.CommandField2 = item.CommandField2;
            retItem.CommandField3 = item.CommandField3;
            retItem.CommandField4 = item.CommandField4;
            retItem.CommandField5 = item.CommandField5;
            retItem.CommandField6 = item.CommandField6;
            retItem.CommandField7 = item.CommandField7;
            retItem.CommandField8 = item.CommandField8;
            retItem.CommandField9 = item.CommandField9;
            retItem.CommandField10 = item.CommandField10;
            retItem.RbelmetroCorrection = item.RbelmetroCorrection;
            retItem.CopyInfo = item.CopyInfo;
            retItem.RecordByUserId = item.RecordByUserId;
            retItem.TextField26 = item.TextField26;
            retItem.TextField27 = item.TextField27;
            retItem.TextField28 = item.TextField28;
            retItem.TextField29 = item.TextField29;
            retItem.TextField30 = item.TextField30;
            retItem.TextField31 = item.TextField31;
            retItem.TextField32 = item.TextField32;
            retItem.TextField33 = item.TextField33;
            retItem.TextField34 = item.TextField34;
            retItem.TextField35 = item.TextField35;
            retItem.TextField36 = item.TextField36;
            retItem.IndexStatus = item.IndexStatus;
            retItem.ParentDocId = item.ParentDocId;
            retItem.BackPostBatchId = item.BackPostBatchId;
            retItem.ScanDate = item.ScanDate;
            retItem.ScanByUserId = item.ScanByUserId;
            retItem.ImageQCDate = item.ImageQCDate;
            retItem.ImageQCByUserId = item.ImageQCByUserId;
            retItem.ReturnDate = item.ReturnDate;
            retItem.ReturnByUserId = item.ReturnByUserId;
            retItem.ScanLocation = item.ScanLocation;
            retItem.ScanDuration = item.ScanDuration;
            retItem.PrepLocation = item.PrepLocation;
            retItem.PrepDuration = item.PrepDuration;
            retItem.ImageQCLocation = item.ImageQCLocation;
            retItem.ImageQCDuration = item.ImageQCDuration;
            retItem.CashierLocation = item.CashierLocation;
            retItem.CashierDuration = item.CashierDuration;
            retItem.ReturnLocation = item.ReturnLocation;
            retItem.ReturnDuration = item.ReturnDuration;
            retItem.IndexLocation = item.IndexLocation;
            retItem.IndexDuration = item.IndexDuration;
            retItem.VerifyLocation = item.VerifyLocation;
            retItem.VerifyDuration = item.VerifyDuration;
            retItem.FullServiceLocation = item.FullServiceLocation;
            retItem.FullServiceDuration = item.FullServiceDuration;
            retItem.BackPostIndexLocation = item.BackPostIndexLocation;
            retItem.BackPostIndexDuration = item.BackPostIndexDuration;
            retItem.BackPostVerifyLocation = item.BackPostVerifyLocation;
            retItem.BackPostVerifyDuration = item.BackPostVerifyDuration;
            retItem.BelmeTroLocation = item.BelmeTroLocation;
            retItem.BelmeTroDuration = item.BelmeTroDuration;
            retItem.MarriageLocation = item.MarriageLocation;
            retItem.MarriageDuration = item.MarriageDuration;
            retItem.PassportLocation = item.PassportLocation;
            retItem.PassportDuration = item.PassportDuration;
            retItem.SearchLocation = item.SearchLocation;
            retItem.SearchDuration = item.SearchDuration;
            retItem.DeferredLocation = item.DeferredLocation;
            retItem.DeferredDuration = item.DeferredDuration;
            retItem.ElectronicRequestLocation = item.ElectronicRequestLocation;
            retItem.ElectronicRequestDuration = item.ElectronicRequestDuration;
            retItem.PaperRequestLocation = item.PaperRequestLocation;
            retItem.PaperRequestDuration = item.PaperRequestDuration;
            retItem.DateField11 = item.DateField11;
            retItem.DateField12 = item.DateField12;
            retItem.DateField13 = item.DateField13;
            retItem.DateField14 = item.DateField14;
            retItem.DateField15 = item.DateField15;
            retItem.DateField16 = item.DateField16;
            retItem.DateField17 = item.DateField17;
            retItem.DateField18 = item.DateField18;
            retItem.DateField19 = item.DateField19;
            retItem.DateField20 = item.DateField20;
            retItem.TextField37 = item.TextField37;
            retItem.TextField38 = item.TextField38;
            retItem.TextField39 = item.TextField39;
            retItem.TextField40 = item.TextField40;
            retItem.TextField41 = item.TextField41;
            retItem.TextField42 = item.TextField42;
            retItem.TextField43 = item.TextField43;
            retItem.TextField44 = item.TextField44;
            retItem.TextField45 = item.TextField45;
            retItem.TextField46 = item.TextField46;
            retItem.TextField47 = item.TextField47;
            retItem.TextField48 = item.TextField48;
            retItem.TextField49 = item.TextField49;
            retItem.TextField50 = item.TextField50;
            retItem.TextField51 = item.TextField51;
            retItem.TextField52 = item.TextField52;
            retItem.TextField53 = item.TextField53;
            retItem.TextField54 = item.TextField54;
            retItem.TextField55 = item.TextField55;
            retItem.TextField56 = item.TextField56;
            retItem.TextField57 = item.TextField57;
            retItem.TextField58 = item.TextField58;
            retItem.TextField59 = item.TextField59;
            retItem.TextField60 = item.TextField60;
            retItem.TextField61 = item.TextField61;
            retItem.TextField62 = item.TextField62;
            retItem.TextField63 = item.TextField63;
            retItem.TextField64 = item.TextField64;
            retItem.TextField65 = item.TextField65;
            retItem.TextField66 = item.TextField66;
            retItem.TextField67 = item.TextField67;
            retItem.TextField68 = item.TextField68;
            retItem.TextField69 = item.TextField69;
            retItem.TextField70 = item.TextField70;
            retItem.TextField71 = item.TextField71;
            retItem.TextField72 = item.TextField72;
            retItem.TextField73 = item.TextField73;
            retItem.TextField74 = item.TextField74;
            retItem.TextField75 = item.TextField75;
            retItem.TextField76 = item.TextField76;
            retItem.TextField77 = item.TextField77;
            retItem.TextField78 = item.TextField78;
            retItem.TextField79 = item.TextField79;
            retItem.TextField80 = item.TextField80;
            retItem.SentToAssessorDate = item.SentToAssessorDate;
            retItem.ReleaseDate = item.ReleaseDate;
            retItem.GADocumentId = item.GADocumentId;
            return retItem;
        }
    }
}
