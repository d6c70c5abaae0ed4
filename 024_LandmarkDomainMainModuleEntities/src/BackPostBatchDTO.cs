/*
 * Maps a back-post batch and its documents between the domain entity BackPostBatch and a flat
 * transfer shape, and reads and writes that transfer shape as XML. GetDTOFromDomainEntity and
 * GetDomainEntityFromDTO copy the nine batch scalars and then build one new child object per
 * element of Documents, in element order. The two directions mirror each other and must be edited
 * together. BackPostBatchDTOs.GetDTOsFromDomainEntities and GetDomainEntitiesFromDTOs call these
 * two methods once per batch. On the XML side, SaveToXML is built on ToXML, LoadXMLFromFile hands
 * its text to LoadXML, and all four go through the shared Serializer helper. No static or shared
 * fields are involved.
 */
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
	/// <summary>
	/// Holds a batch and its documents as public get/set properties, with no behavior beyond
	/// copying and XML round-tripping; any caller can overwrite any value, including replacing the
	/// Documents list.
	/// </summary>
	public class BackPostBatchDTO
	{
		/// <summary>
		/// This parameterless constructor is the only one, so every instance made with new starts
		/// with a usable Documents list, including the one GetDTOFromDomainEntity builds.
		/// </summary>
		public BackPostBatchDTO()
		{
            // Starting with an empty list rather than null lets GetDTOFromDomainEntity call
            // Documents.Add without a check, and a batch with no documents comes out with Count 0
            // instead of a null list. If a caller later assigns null here, GetDomainEntityFromDTO
            // throws a NullReferenceException when its foreach reaches the list.
            Documents = new List<DocumentDTO>();
        }

		/// <summary>
		/// Copied unchanged in both directions; neither mapping treats 0 or negative values
		/// specially, and nothing ties it to the BackPostBatchId values held by the documents.
		/// </summary>
		public long Id { get; set; }
		/// <summary>
		/// Nullable, so a batch with no status round-trips as null rather than 0; the numeric
		/// values are passed through without interpretation.
		/// </summary>
		public Nullable<int> Status { get; set; }
		/// <summary>
		/// Non-nullable, so an instance never given a date holds default(DateTime), which is
		/// DateTime.MinValue, and that value is copied on like any other.
		/// </summary>
		public System.DateTime CreateDate { get; set; }
		/// <summary>
		/// Null means no modification date; both mappings copy null as null.
		/// </summary>
		public Nullable<System.DateTime> ModifyDate { get; set; }
		/// <summary>
		/// The creator id is a required long, while the modifier id on the next line is nullable,
		/// matching the CreateDate/ModifyDate pair; both are copied unchanged.
		/// </summary>
		public long CreateByUserId { get; set; }
		public Nullable<long> ModifyByUserId { get; set; }
		/// <summary>
		/// CompleteDate and StartWorkTime stay null until set; the mapping never derives one from
		/// the other or from the documents.
		/// </summary>
		public Nullable<System.DateTime> CompleteDate { get; set; }
		public Nullable<System.DateTime> StartWorkTime { get; set; }
		/// <summary>
		/// May be null or empty; the same string reference is assigned, which is harmless because
		/// .NET strings are immutable.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// One entry per document in the batch, in the order the source collection enumerated them.
		/// The setter is public, so the list can be swapped or nulled after construction.
		/// </summary>
		public List<DocumentDTO> Documents { get; set; }

		/// <summary>
		/// Builds a new transfer object from a domain batch: the nine batch scalars first, then one
		/// new DocumentDTO per element of item.Documents. The source is only read, never modified.
		/// item must not be null, and a null item.Documents makes the foreach throw. Example: a
		/// batch with Id 7 and three documents yields a dto with Id 7 and Documents.Count 3, in the
		/// same order as the source.
		/// </summary>
		public static BackPostBatchDTO GetDTOFromDomainEntity(BackPostBatch item)
		{
			// Going through the constructor matters here: it supplies the empty Documents list
			// that the loop below appends to.
			var dto = new BackPostBatchDTO();
           // Batch scalars copy by plain assignment; the order of these lines has no effect
           // because none of them reads another.
           dto.Id=item.Id;
dto.Status=item.Status;
dto.CreateDate=item.CreateDate;
dto.ModifyDate=item.ModifyDate;
dto.CreateByUserId=item.CreateByUserId;
dto.ModifyByUserId=item.ModifyByUserId;
dto.CompleteDate=item.CompleteDate;
dto.StartWorkTime=item.StartWorkTime;
dto.Description=item.Description;

            // The local variable shares the type's name. C# still resolves new DocumentDTO()
            // inside the loop to the type, so renaming either the variable or the type must keep
            // those two meanings apart.
            DocumentDTO DocumentDTO = null;
            // Enumerates the source collection once. An empty collection skips the loop and leaves
            // dto.Documents as the constructor's empty list.
            foreach (var subItem in item.Documents)
                    {
						// A fresh instance is needed on every pass. The variable lives outside the
						// loop, so creating the object once before the loop would add the same
						// object N times, and every entry would show the last document's values.
						DocumentDTO = new DocumentDTO();
                        // Each property is copied by straight assignment with no conversion,
                        // validation or defaulting. The order matches the reverse loop in
                        // GetDomainEntityFromDTO, so the two can be compared line by line. A
                        // property added to the document shape but left out here keeps its default
                        // value in the result.
                        DocumentDTO.Id=subItem.Id;
DocumentDTO.OrderId=subItem.OrderId;
DocumentDTO.DocumentTypeId=subItem.DocumentTypeId;
DocumentDTO.PageCount=subItem.PageCount;
DocumentDTO.NameCount=subItem.NameCount;
DocumentDTO.Consideration1=subItem.Consideration1;
DocumentDTO.Consideration2=subItem.Consideration2;
DocumentDTO.PublicSecurity=subItem.PublicSecurity;
DocumentDTO.BookNumber=subItem.BookNumber;
DocumentDTO.PageNumber=subItem.PageNumber;
DocumentDTO.ClerkFileNumber=subItem.ClerkFileNumber;
DocumentDTO.RecordDate=subItem.RecordDate;
DocumentDTO.DirectDocumentNameId=subItem.DirectDocumentNameId;
DocumentDTO.ReverseDocumentNameId=subItem.ReverseDocumentNameId;
DocumentDTO.ReturnName=subItem.ReturnName;
DocumentDTO.ReturnAddress1=subItem.ReturnAddress1;
DocumentDTO.ReturnAddress2=subItem.ReturnAddress2;
DocumentDTO.ReturnCity=subItem.ReturnCity;
DocumentDTO.ReturnState=subItem.ReturnState;
DocumentDTO.CreateByUserId=subItem.CreateByUserId;
// The document's own audit fields are copied independently of the batch's CreateDate and
// CreateByUserId; neither mapping fills one from the other.
DocumentDTO.CreateDate=subItem.CreateDate;
DocumentDTO.ModifyByUserId=subItem.ModifyByUserId;
DocumentDTO.ModifyDate=subItem.ModifyDate;
DocumentDTO.ReturnZip=subItem.ReturnZip;
DocumentDTO.Notes=subItem.Notes;
DocumentDTO.DocumentSequence=subItem.DocumentSequence;
DocumentDTO.BookType=subItem.BookType;
// The document's Status is copied independently of the batch Status; nothing here sets one from
// the other.
DocumentDTO.Status=subItem.Status;
DocumentDTO.AcknowledgementDate=subItem.AcknowledgementDate;
DocumentDTO.FilingDate=subItem.FilingDate;
DocumentDTO.SearchDocumentId=subItem.SearchDocumentId;
DocumentDTO.Category=subItem.Category;
DocumentDTO.PrepByUserId=subItem.PrepByUserId;
DocumentDTO.PrepByDate=subItem.PrepByDate;
DocumentDTO.IndexByUserId=subItem.IndexByUserId;
DocumentDTO.IndexDate=subItem.IndexDate;
DocumentDTO.VerifyByUserId=subItem.VerifyByUserId;
DocumentDTO.VerifyDate=subItem.VerifyDate;
DocumentDTO.Security=subItem.Security;
DocumentDTO.RedactStatus=subItem.RedactStatus;
DocumentDTO.RedactKey=subItem.RedactKey;
DocumentDTO.RedactId=subItem.RedactId;
DocumentDTO.TextField1=subItem.TextField1;
DocumentDTO.TextField2=subItem.TextField2;
DocumentDTO.TextField3=subItem.TextField3;
DocumentDTO.TextField4=subItem.TextField4;
DocumentDTO.TextField5=subItem.TextField5;
DocumentDTO.TextField6=subItem.TextField6;
DocumentDTO.TextField7=subItem.TextField7;
DocumentDTO.TextField8=subItem.TextField8;
DocumentDTO.TextField9=subItem.TextField9;
DocumentDTO.TextField10=subItem.TextField10;
DocumentDTO.TextField11=subItem.TextField11;
DocumentDTO.TextField12=subItem.TextField12;
DocumentDTO.TextField13=subItem.TextField13;
DocumentDTO.TextField14=subItem.TextField14;
DocumentDTO.TextField15=subItem.TextField15;
DocumentDTO.TextField16=subItem.TextField16;
DocumentDTO.TextField17=subItem.TextField17;
DocumentDTO.TextField18=subItem.TextField18;
DocumentDTO.TextField19=subItem.TextField19;
DocumentDTO.TextField20=subItem.TextField20;
DocumentDTO.TextField21=subItem.TextField21;
DocumentDTO.TextField22=subItem.TextField22;
DocumentDTO.TextField23=subItem.TextField23;
DocumentDTO.TextField24=subItem.TextField24;
DocumentDTO.TextField25=subItem.TextField25;
// The numbered generic fields (TextField, DateField, BitField, ComboField, CommandField,
// NumericField) are copied one by one. Their numbering is not contiguous in this list; for
// example, TextField26 onward comes after RecordByUserId. Search by name when checking that a
// field is present.
DocumentDTO.DateField1=subItem.DateField1;
DocumentDTO.DateField2=subItem.DateField2;
DocumentDTO.DateField3=subItem.DateField3;
DocumentDTO.DateField4=subItem.DateField4;
DocumentDTO.DateField5=subItem.DateField5;
DocumentDTO.DateField6=subItem.DateField6;
DocumentDTO.DateField7=subItem.DateField7;
DocumentDTO.DateField8=subItem.DateField8;
DocumentDTO.DateField9=subItem.DateField9;
DocumentDTO.DateField10=subItem.DateField10;
DocumentDTO.BitField1=subItem.BitField1;
DocumentDTO.BitField2=subItem.BitField2;
DocumentDTO.BitField3=subItem.BitField3;
DocumentDTO.BitField4=subItem.BitField4;
DocumentDTO.BitField5=subItem.BitField5;
DocumentDTO.BitField6=subItem.BitField6;
DocumentDTO.BitField7=subItem.BitField7;
DocumentDTO.BitField8=subItem.BitField8;
DocumentDTO.BitField9=subItem.BitField9;
DocumentDTO.BitField10=subItem.BitField10;
DocumentDTO.ComboField1=subItem.ComboField1;
DocumentDTO.ComboField2=subItem.ComboField2;
DocumentDTO.ComboField3=subItem.ComboField3;
DocumentDTO.ComboField4=subItem.ComboField4;
DocumentDTO.ComboField5=subItem.ComboField5;
DocumentDTO.ComboField6=subItem.ComboField6;
DocumentDTO.ComboField7=subItem.ComboField7;
DocumentDTO.ComboField8=subItem.ComboField8;
DocumentDTO.ComboField9=subItem.ComboField9;
DocumentDTO.ComboField10=subItem.ComboField10;
DocumentDTO.CommandField1=subItem.CommandField1;
DocumentDTO.CommandField2=subItem.CommandField2;
DocumentDTO.CommandField3=subItem.CommandField3;
DocumentDTO.CommandField4=subItem.CommandField4;
DocumentDTO.CommandField5=subItem.CommandField5;
DocumentDTO.CommandField6=subItem.CommandField6;
DocumentDTO.CommandField7=subItem.CommandField7;
DocumentDTO.CommandField8=subItem.CommandField8;
DocumentDTO.CommandField9=subItem.CommandField9;
DocumentDTO.CommandField10=subItem.CommandField10;
DocumentDTO.RbelmetroCorrection=subItem.RbelmetroCorrection;
DocumentDTO.CopyInfo=subItem.CopyInfo;
DocumentDTO.RecordByUserId=subItem.RecordByUserId;
DocumentDTO.TextField26=subItem.TextField26;
DocumentDTO.TextField27=subItem.TextField27;
DocumentDTO.TextField28=subItem.TextField28;
DocumentDTO.TextField29=subItem.TextField29;
DocumentDTO.TextField30=subItem.TextField30;
DocumentDTO.TextField31=subItem.TextField31;
DocumentDTO.TextField32=subItem.TextField32;
DocumentDTO.TextField33=subItem.TextField33;
DocumentDTO.TextField34=subItem.TextField34;
DocumentDTO.TextField35=subItem.TextField35;
DocumentDTO.TextField36=subItem.TextField36;
DocumentDTO.IndexStatus=subItem.IndexStatus;
// Copied as a plain value; the mapping does not look up or attach a parent object, and nothing
// here checks that it refers to another document in this batch.
DocumentDTO.ParentDocId=subItem.ParentDocId;
// Copied as stored rather than set from the batch Id, so a document whose BackPostBatchId differs
// from dto.Id keeps that value after mapping.
DocumentDTO.BackPostBatchId=subItem.BackPostBatchId;
DocumentDTO.ScanDate=subItem.ScanDate;
DocumentDTO.ScanByUserId=subItem.ScanByUserId;
DocumentDTO.ImageQCDate=subItem.ImageQCDate;
DocumentDTO.ImageQCByUserId=subItem.ImageQCByUserId;
DocumentDTO.ReturnDate=subItem.ReturnDate;
DocumentDTO.ReturnByUserId=subItem.ReturnByUserId;
// Location and Duration values are copied in pairs, stage by stage; the mapping neither computes
// durations from the dates nor checks them.
DocumentDTO.ScanLocation=subItem.ScanLocation;
DocumentDTO.ScanDuration=subItem.ScanDuration;
DocumentDTO.PrepLocation=subItem.PrepLocation;
DocumentDTO.PrepDuration=subItem.PrepDuration;
DocumentDTO.ImageQCLocation=subItem.ImageQCLocation;
DocumentDTO.ImageQCDuration=subItem.ImageQCDuration;
DocumentDTO.ReturnLocation=subItem.ReturnLocation;
DocumentDTO.ReturnDuration=subItem.ReturnDuration;
DocumentDTO.IndexLocation=subItem.IndexLocation;
DocumentDTO.IndexDuration=subItem.IndexDuration;
DocumentDTO.VerifyLocation=subItem.VerifyLocation;
DocumentDTO.VerifyDuration=subItem.VerifyDuration;
DocumentDTO.FullServiceLocation=subItem.FullServiceLocation;
DocumentDTO.FullServiceDuration=subItem.FullServiceDuration;
DocumentDTO.BackPostIndexLocation=subItem.BackPostIndexLocation;
DocumentDTO.BackPostIndexDuration=subItem.BackPostIndexDuration;
DocumentDTO.BackPostVerifyLocation=subItem.BackPostVerifyLocation;
DocumentDTO.BackPostVerifyDuration=subItem.BackPostVerifyDuration;
DocumentDTO.BelmeTroLocation=subItem.BelmeTroLocation;
DocumentDTO.BelmeTroDuration=subItem.BelmeTroDuration;
DocumentDTO.MarriageLocation=subItem.MarriageLocation;
DocumentDTO.MarriageDuration=subItem.MarriageDuration;
DocumentDTO.PassportLocation=subItem.PassportLocation;
DocumentDTO.PassportDuration=subItem.PassportDuration;
DocumentDTO.SearchLocation=subItem.SearchLocation;
DocumentDTO.SearchDuration=subItem.SearchDuration;
DocumentDTO.DeferredLocation=subItem.DeferredLocation;
DocumentDTO.DeferredDuration=subItem.DeferredDuration;
DocumentDTO.CashierLocation=subItem.CashierLocation;
DocumentDTO.CashierDuration=subItem.CashierDuration;
DocumentDTO.ElectronicRequestLocation=subItem.ElectronicRequestLocation;
DocumentDTO.ElectronicRequestDuration=subItem.ElectronicRequestDuration;
DocumentDTO.PaperRequestLocation=subItem.PaperRequestLocation;
DocumentDTO.PaperRequestDuration=subItem.PaperRequestDuration;
DocumentDTO.DateField11=subItem.DateField11;
DocumentDTO.DateField12=subItem.DateField12;
DocumentDTO.DateField13=subItem.DateField13;
DocumentDTO.DateField14=subItem.DateField14;
DocumentDTO.DateField15=subItem.DateField15;
DocumentDTO.DateField16=subItem.DateField16;
DocumentDTO.DateField17=subItem.DateField17;
DocumentDTO.DateField18=subItem.DateField18;
DocumentDTO.DateField19=subItem.DateField19;
DocumentDTO.DateField20=subItem.DateField20;
DocumentDTO.TextField37=subItem.TextField37;
DocumentDTO.TextField38=subItem.TextField38;
DocumentDTO.TextField39=subItem.TextField39;
DocumentDTO.TextField40=subItem.TextField40;
DocumentDTO.TextField41=subItem.TextField41;
DocumentDTO.TextField42=subItem.TextField42;
DocumentDTO.TextField43=subItem.TextField43;
DocumentDTO.TextField44=subItem.TextField44;
DocumentDTO.TextField45=subItem.TextField45;
DocumentDTO.TextField46=subItem.TextField46;
DocumentDTO.TextField47=subItem.TextField47;
DocumentDTO.TextField48=subItem.TextField48;
DocumentDTO.TextField49=subItem.TextField49;
DocumentDTO.TextField50=subItem.TextField50;
DocumentDTO.TextField51=subItem.TextField51;
DocumentDTO.TextField52=subItem.TextField52;
DocumentDTO.TextField53=subItem.TextField53;
DocumentDTO.TextField54=subItem.TextField54;
DocumentDTO.TextField55=subItem.TextField55;
DocumentDTO.TextField56=subItem.TextField56;
DocumentDTO.TextField57=subItem.TextField57;
DocumentDTO.TextField58=subItem.TextField58;
DocumentDTO.TextField59=subItem.TextField59;
DocumentDTO.TextField60=subItem.TextField60;
DocumentDTO.TextField61=subItem.TextField61;
DocumentDTO.TextField62=subItem.TextField62;
DocumentDTO.TextField63=subItem.TextField63;
DocumentDTO.TextField64=subItem.TextField64;
DocumentDTO.TextField65=subItem.TextField65;
DocumentDTO.TextField66=subItem.TextField66;
DocumentDTO.TextField67=subItem.TextField67;
DocumentDTO.TextField68=subItem.TextField68;
DocumentDTO.TextField69=subItem.TextField69;
DocumentDTO.TextField70=subItem.TextField70;
DocumentDTO.TextField71=subItem.TextField71;
DocumentDTO.TextField72=subItem.TextField72;
DocumentDTO.TextField73=subItem.TextField73;
DocumentDTO.TextField74=subItem.TextField74;
DocumentDTO.TextField75=subItem.TextField75;
DocumentDTO.TextField76=subItem.TextField76;
DocumentDTO.TextField77=subItem.TextField77;
DocumentDTO.TextField78=subItem.TextField78;
DocumentDTO.TextField79=subItem.TextField79;
DocumentDTO.TextField80=subItem.TextField80;
// Dates are copied as given; nothing checks their order against each other or against CreateDate.
DocumentDTO.SentToAssessorDate=subItem.SentToAssessorDate;
DocumentDTO.ReleaseDate=subItem.ReleaseDate;
DocumentDTO.SubscriptionMonths=subItem.SubscriptionMonths;
DocumentDTO.TransferFormRedactId=subItem.TransferFormRedactId;
DocumentDTO.TransferFormRedactStatus=subItem.TransferFormRedactStatus;
DocumentDTO.TransferFormRedactKey=subItem.TransferFormRedactKey;
DocumentDTO.NumericField1=subItem.NumericField1;
DocumentDTO.NumericField2=subItem.NumericField2;
DocumentDTO.NumericField3=subItem.NumericField3;
DocumentDTO.NumericField4=subItem.NumericField4;
DocumentDTO.NumericField5=subItem.NumericField5;
DocumentDTO.NumericField6=subItem.NumericField6;
DocumentDTO.NumericField7=subItem.NumericField7;
DocumentDTO.NumericField8=subItem.NumericField8;
DocumentDTO.NumericField9=subItem.NumericField9;
DocumentDTO.NumericField10=subItem.NumericField10;
DocumentDTO.NumericField11=subItem.NumericField11;
DocumentDTO.NumericField12=subItem.NumericField12;
DocumentDTO.NumericField13=subItem.NumericField13;
DocumentDTO.NumericField14=subItem.NumericField14;
DocumentDTO.NumericField15=subItem.NumericField15;
DocumentDTO.NumericField16=subItem.NumericField16;
DocumentDTO.NumericField17=subItem.NumericField17;
DocumentDTO.NumericField18=subItem.NumericField18;
DocumentDTO.NumericField19=subItem.NumericField19;
DocumentDTO.NumericField20=subItem.NumericField20;
DocumentDTO.Confidential=subItem.Confidential;
// Index1 to Index3 and the Indexing1 to Indexing3 groups below are copied independently; nothing
// here keeps them consistent with each other or with IndexStatus.
DocumentDTO.Index1=subItem.Index1;
DocumentDTO.Index2=subItem.Index2;
DocumentDTO.Index3=subItem.Index3;
DocumentDTO.Indexing1Date=subItem.Indexing1Date;
DocumentDTO.Indexing1ByUserId=subItem.Indexing1ByUserId;
DocumentDTO.Indexing1Duration=subItem.Indexing1Duration;
DocumentDTO.Indexing1Location=subItem.Indexing1Location;
DocumentDTO.Indexing2Date=subItem.Indexing2Date;
DocumentDTO.Indexing2ByUserId=subItem.Indexing2ByUserId;
DocumentDTO.Indexing2Duration=subItem.Indexing2Duration;
DocumentDTO.Indexing2Location=subItem.Indexing2Location;
DocumentDTO.Indexing3Date=subItem.Indexing3Date;
DocumentDTO.Indexing3ByUserId=subItem.Indexing3ByUserId;
DocumentDTO.Indexing3Duration=subItem.Indexing3Duration;
// This is the last copied property; any property of the document shape not listed above is not
// transferred.
DocumentDTO.Indexing3Location=subItem.Indexing3Location;
                        // The object is appended only after all its properties are set. Because
                        // each pass created a new instance, the list holds distinct objects in
                        // source order.
                        dto.Documents.Add(DocumentDTO);
                    }
            // The batch and document objects in the result are all new; the values inside them are
            // assigned, not cloned.
            return dto;
        }

		/// <summary>
		/// Reverse of GetDTOFromDomainEntity: creates a new BackPostBatch, copies the same nine
		/// scalars, then builds one new Document per entry in item.Documents. item and
		/// item.Documents must be non-null, or a NullReferenceException is thrown. Round-tripping
		/// GetDomainEntityFromDTO(GetDTOFromDomainEntity(b)) gives a new entity with b's scalar
		/// values and the same number of documents, not b itself.
		/// </summary>
		public static BackPostBatch GetDomainEntityFromDTO(BackPostBatchDTO item)
		{
			// The result is a newly constructed object. Each loop pass appends to its Documents,
			// so the new entity must already expose a non-null Documents collection.
			var domainBackPostBatch = new BackPostBatch();
            // Id is copied even when it is 0; nothing here assigns or checks ids.
            domainBackPostBatch.Id = item.Id;
domainBackPostBatch.Status = item.Status;
domainBackPostBatch.CreateDate = item.CreateDate;
domainBackPostBatch.ModifyDate = item.ModifyDate;
domainBackPostBatch.CreateByUserId = item.CreateByUserId;
domainBackPostBatch.ModifyByUserId = item.ModifyByUserId;
domainBackPostBatch.CompleteDate = item.CompleteDate;
domainBackPostBatch.StartWorkTime = item.StartWorkTime;
domainBackPostBatch.Description = item.Description;

// Declared outside the loop and reassigned on each pass; the new Document() inside the loop is
// what keeps each appended entry distinct.
Document document = null;
            // Iterates in list order, so the domain collection receives documents in the same
            // order as dto.Documents. The same DocumentDTO appearing twice becomes two separate
            // Document objects with equal values.
            foreach (var subItem in item.Documents)
            {
								document = new Document();
                    // This list mirrors the one in GetDTOFromDomainEntity, in the same order. A
                    // property added to the document shape must be added to both loops, or it is
                    // lost on one leg of a round trip.
                    document.Id=subItem.Id;
document.OrderId=subItem.OrderId;
document.DocumentTypeId=subItem.DocumentTypeId;
document.PageCount=subItem.PageCount;
document.NameCount=subItem.NameCount;
document.Consideration1=subItem.Consideration1;
document.Consideration2=subItem.Consideration2;
document.PublicSecurity=subItem.PublicSecurity;
document.BookNumber=subItem.BookNumber;
document.PageNumber=subItem.PageNumber;
document.ClerkFileNumber=subItem.ClerkFileNumber;
document.RecordDate=subItem.RecordDate;
document.DirectDocumentNameId=subItem.DirectDocumentNameId;
document.ReverseDocumentNameId=subItem.ReverseDocumentNameId;
document.ReturnName=subItem.ReturnName;
document.ReturnAddress1=subItem.ReturnAddress1;
document.ReturnAddress2=subItem.ReturnAddress2;
document.ReturnCity=subItem.ReturnCity;
document.ReturnState=subItem.ReturnState;
document.CreateByUserId=subItem.CreateByUserId;
document.CreateDate=subItem.CreateDate;
document.ModifyByUserId=subItem.ModifyByUserId;
document.ModifyDate=subItem.ModifyDate;
document.ReturnZip=subItem.ReturnZip;
document.Notes=subItem.Notes;
document.DocumentSequence=subItem.DocumentSequence;
document.BookType=subItem.BookType;
document.Status=subItem.Status;
document.AcknowledgementDate=subItem.AcknowledgementDate;
document.FilingDate=subItem.FilingDate;
document.SearchDocumentId=subItem.SearchDocumentId;
document.Category=subItem.Category;
document.PrepByUserId=subItem.PrepByUserId;
document.PrepByDate=subItem.PrepByDate;
document.IndexByUserId=subItem.IndexByUserId;
document.IndexDate=subItem.IndexDate;
document.VerifyByUserId=subItem.VerifyByUserId;
document.VerifyDate=subItem.VerifyDate;
document.Security=subItem.Security;
document.RedactStatus=subItem.RedactStatus;
document.RedactKey=subItem.RedactKey;
document.RedactId=subItem.RedactId;
document.TextField1=subItem.TextField1;
document.TextField2=subItem.TextField2;
document.TextField3=subItem.TextField3;
document.TextField4=subItem.TextField4;
document.TextField5=subItem.TextField5;
document.TextField6=subItem.TextField6;
document.TextField7=subItem.TextField7;
document.TextField8=subItem.TextField8;
document.TextField9=subItem.TextField9;
document.TextField10=subItem.TextField10;
document.TextField11=subItem.TextField11;
document.TextField12=subItem.TextField12;
document.TextField13=subItem.TextField13;
document.TextField14=subItem.TextField14;
document.TextField15=subItem.TextField15;
document.TextField16=subItem.TextField16;
document.TextField17=subItem.TextField17;
document.TextField18=subItem.TextField18;
document.TextField19=subItem.TextField19;
document.TextField20=subItem.TextField20;
document.TextField21=subItem.TextField21;
document.TextField22=subItem.TextField22;
document.TextField23=subItem.TextField23;
document.TextField24=subItem.TextField24;
document.TextField25=subItem.TextField25;
document.DateField1=subItem.DateField1;
document.DateField2=subItem.DateField2;
document.DateField3=subItem.DateField3;
document.DateField4=subItem.DateField4;
document.DateField5=subItem.DateField5;
document.DateField6=subItem.DateField6;
document.DateField7=subItem.DateField7;
document.DateField8=subItem.DateField8;
document.DateField9=subItem.DateField9;
document.DateField10=subItem.DateField10;
document.BitField1=subItem.BitField1;
document.BitField2=subItem.BitField2;
document.BitField3=subItem.BitField3;
document.BitField4=subItem.BitField4;
document.BitField5=subItem.BitField5;
document.BitField6=subItem.BitField6;
document.BitField7=subItem.BitField7;
document.BitField8=subItem.BitField8;
document.BitField9=subItem.BitField9;
document.BitField10=subItem.BitField10;
document.ComboField1=subItem.ComboField1;
document.ComboField2=subItem.ComboField2;
document.ComboField3=subItem.ComboField3;
document.ComboField4=subItem.ComboField4;
document.ComboField5=subItem.ComboField5;
document.ComboField6=subItem.ComboField6;
document.ComboField7=subItem.ComboField7;
document.ComboField8=subItem.ComboField8;
document.ComboField9=subItem.ComboField9;
document.ComboField10=subItem.ComboField10;
document.CommandField1=subItem.CommandField1;
document.CommandField2=subItem.CommandField2;
document.CommandField3=subItem.CommandField3;
document.CommandField4=subItem.CommandField4;
document.CommandField5=subItem.CommandField5;
document.CommandField6=subItem.CommandField6;
document.CommandField7=subItem.CommandField7;
document.CommandField8=subItem.CommandField8;
document.CommandField9=subItem.CommandField9;
document.CommandField10=subItem.CommandField10;
document.RbelmetroCorrection=subItem.RbelmetroCorrection;
document.CopyInfo=subItem.CopyInfo;
document.RecordByUserId=subItem.RecordByUserId;
document.TextField26=subItem.TextField26;
document.TextField27=subItem.TextField27;
document.TextField28=subItem.TextField28;
document.TextField29=subItem.TextField29;
document.TextField30=subItem.TextField30;
document.TextField31=subItem.TextField31;
document.TextField32=subItem.TextField32;
document.TextField33=subItem.TextField33;
document.TextField34=subItem.TextField34;
document.TextField35=subItem.TextField35;
document.TextField36=subItem.TextField36;
// Copied unchanged; it is not recomputed from the Index or Indexing values.
document.IndexStatus=subItem.IndexStatus;
document.ParentDocId=subItem.ParentDocId;
// Comes from the DTO entry, not from domainBackPostBatch.Id, so a mismatched value passes through
// as is.
document.BackPostBatchId=subItem.BackPostBatchId;
document.ScanDate=subItem.ScanDate;
document.ScanByUserId=subItem.ScanByUserId;
document.ImageQCDate=subItem.ImageQCDate;
document.ImageQCByUserId=subItem.ImageQCByUserId;
document.ReturnDate=subItem.ReturnDate;
document.ReturnByUserId=subItem.ReturnByUserId;
document.ScanLocation=subItem.ScanLocation;
document.ScanDuration=subItem.ScanDuration;
document.PrepLocation=subItem.PrepLocation;
document.PrepDuration=subItem.PrepDuration;
document.ImageQCLocation=subItem.ImageQCLocation;
document.ImageQCDuration=subItem.ImageQCDuration;
document.ReturnLocation=subItem.ReturnLocation;
document.ReturnDuration=subItem.ReturnDuration;
document.IndexLocation=subItem.IndexLocation;
document.IndexDuration=subItem.IndexDuration;
document.VerifyLocation=subItem.VerifyLocation;
document.VerifyDuration=subItem.VerifyDuration;
document.FullServiceLocation=subItem.FullServiceLocation;
document.FullServiceDuration=subItem.FullServiceDuration;
document.BackPostIndexLocation=subItem.BackPostIndexLocation;
document.BackPostIndexDuration=subItem.BackPostIndexDuration;
document.BackPostVerifyLocation=subItem.BackPostVerifyLocation;
document.BackPostVerifyDuration=subItem.BackPostVerifyDuration;
document.BelmeTroLocation=subItem.BelmeTroLocation;
document.BelmeTroDuration=subItem.BelmeTroDuration;
document.MarriageLocation=subItem.MarriageLocation;
document.MarriageDuration=subItem.MarriageDuration;
document.PassportLocation=subItem.PassportLocation;
document.PassportDuration=subItem.PassportDuration;
document.SearchLocation=subItem.SearchLocation;
document.SearchDuration=subItem.SearchDuration;
document.DeferredLocation=subItem.DeferredLocation;
document.DeferredDuration=subItem.DeferredDuration;
document.CashierLocation=subItem.CashierLocation;
document.CashierDuration=subItem.CashierDuration;
document.ElectronicRequestLocation=subItem.ElectronicRequestLocation;
document.ElectronicRequestDuration=subItem.ElectronicRequestDuration;
document.PaperRequestLocation=subItem.PaperRequestLocation;
document.PaperRequestDuration=subItem.PaperRequestDuration;
document.DateField11=subItem.DateField11;
document.DateField12=subItem.DateField12;
document.DateField13=subItem.DateField13;
document.DateField14=subItem.DateField14;
document.DateField15=subItem.DateField15;
document.DateField16=subItem.DateField16;
document.DateField17=subItem.DateField17;
document.DateField18=subItem.DateField18;
document.DateField19=subItem.DateField19;
document.DateField20=subItem.DateField20;
document.TextField37=subItem.TextField37;
document.TextField38=subItem.TextField38;
document.TextField39=subItem.TextField39;
document.TextField40=subItem.TextField40;
document.TextField41=subItem.TextField41;
document.TextField42=subItem.TextField42;
document.TextField43=subItem.TextField43;
document.TextField44=subItem.TextField44;
document.TextField45=subItem.TextField45;
document.TextField46=subItem.TextField46;
document.TextField47=subItem.TextField47;
document.TextField48=subItem.TextField48;
document.TextField49=subItem.TextField49;
document.TextField50=subItem.TextField50;
document.TextField51=subItem.TextField51;
document.TextField52=subItem.TextField52;
document.TextField53=subItem.TextField53;
document.TextField54=subItem.TextField54;
document.TextField55=subItem.TextField55;
document.TextField56=subItem.TextField56;
document.TextField57=subItem.TextField57;
document.TextField58=subItem.TextField58;
document.TextField59=subItem.TextField59;
document.TextField60=subItem.TextField60;
document.TextField61=subItem.TextField61;
document.TextField62=subItem.TextField62;
document.TextField63=subItem.TextField63;
document.TextField64=subItem.TextField64;
document.TextField65=subItem.TextField65;
document.TextField66=subItem.TextField66;
document.TextField67=subItem.TextField67;
document.TextField68=subItem.TextField68;
document.TextField69=subItem.TextField69;
document.TextField70=subItem.TextField70;
document.TextField71=subItem.TextField71;
document.TextField72=subItem.TextField72;
document.TextField73=subItem.TextField73;
document.TextField74=subItem.TextField74;
document.TextField75=subItem.TextField75;
document.TextField76=subItem.TextField76;
document.TextField77=subItem.TextField77;
document.TextField78=subItem.TextField78;
document.TextField79=subItem.TextField79;
document.TextField80=subItem.TextField80;
document.SentToAssessorDate=subItem.SentToAssessorDate;
document.ReleaseDate=subItem.ReleaseDate;
// Copied as given; there is no range check here, so 0 or negative values pass through.
document.SubscriptionMonths=subItem.SubscriptionMonths;
// The three TransferFormRedact values are copied as a group, with no check that they agree with
// each other.
document.TransferFormRedactId=subItem.TransferFormRedactId;
document.TransferFormRedactStatus=subItem.TransferFormRedactStatus;
document.TransferFormRedactKey=subItem.TransferFormRedactKey;
document.NumericField1=subItem.NumericField1;
document.NumericField2=subItem.NumericField2;
document.NumericField3=subItem.NumericField3;
document.NumericField4=subItem.NumericField4;
document.NumericField5=subItem.NumericField5;
document.NumericField6=subItem.NumericField6;
document.NumericField7=subItem.NumericField7;
document.NumericField8=subItem.NumericField8;
document.NumericField9=subItem.NumericField9;
document.NumericField10=subItem.NumericField10;
document.NumericField11=subItem.NumericField11;
document.NumericField12=subItem.NumericField12;
document.NumericField13=subItem.NumericField13;
document.NumericField14=subItem.NumericField14;
document.NumericField15=subItem.NumericField15;
document.NumericField16=subItem.NumericField16;
document.NumericField17=subItem.NumericField17;
document.NumericField18=subItem.NumericField18;
document.NumericField19=subItem.NumericField19;
document.NumericField20=subItem.NumericField20;
document.Confidential=subItem.Confidential;
document.Index1=subItem.Index1;
document.Index2=subItem.Index2;
document.Index3=subItem.Index3;
document.Indexing1Date=subItem.Indexing1Date;
document.Indexing1ByUserId=subItem.Indexing1ByUserId;
document.Indexing1Duration=subItem.Indexing1Duration;
document.Indexing1Location=subItem.Indexing1Location;
document.Indexing2Date=subItem.Indexing2Date;
document.Indexing2ByUserId=subItem.Indexing2ByUserId;
document.Indexing2Duration=subItem.Indexing2Duration;
document.Indexing2Location=subItem.Indexing2Location;
document.Indexing3Date=subItem.Indexing3Date;
document.Indexing3ByUserId=subItem.Indexing3ByUserId;
document.Indexing3Duration=subItem.Indexing3Duration;
document.Indexing3Location=subItem.Indexing3Location;
                    // Added only after the document is complete. If a property read throws, the
                    // exception leaves the method, and the partly built entity is never returned.
                    domainBackPostBatch.Documents.Add(document);
                }
			// Returns the new entity; item and its DocumentDTO entries are left unmodified.
			return domainBackPostBatch;
		}

		 /// <summary>
        /// Serialize this dto to an XML string
        /// </summary>        
        public  String ToXML()
        {
            // Passes the runtime type from GetType(), so a subclass instance is written with its
            // own type rather than as BackPostBatchDTO. The other two arguments go straight to the
            // Serializer helper. SaveToXML gets its text from this method.
            return Serializer.SerializeResponse(this, this.GetType(), false, "");
        }

        /// <summary>
        /// Saves the dto to an XML file
        /// </summary>
        /// <param name="file">Destination file</param>
        public  void SaveToXML(string file)
        {
            //---- Saving
            string output = ToXML();

            //-- Create random temp file
            string tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                                              System.IO.Path.GetRandomFileName());
            // Write the file
            System.IO.File.WriteAllText(tempFile, output);
            // Copy file to destination, replacing any existing file, then remove the temp file
            System.IO.File.Copy(tempFile, file, true);
            // The temp file is the copy source, so it can be deleted only after File.Copy has
            // written the destination. Copy's overwrite flag replaces any existing file at that
            // path, and a missing destination directory makes Copy throw. If WriteAllText or Copy
            // throws, this delete is not reached.
            System.IO.File.Delete(tempFile);
        }
        /// <summary>
        /// Loads the dto from an XML string
        /// </summary>
        /// <param name="xml">XML representation of the dto</param>
        public  static BackPostBatchDTO LoadXML(string xml)
        {
            // Reads the XML into a new BackPostBatchDTO through the same Serializer helper that
            // ToXML uses. LoadXMLFromFile also ends here, so file loading and string loading share
            // one path.
            var response = Serializer.DeserializeResponse<BackPostBatchDTO>(xml, "");

            // Returned without checks or mapping. To get a domain entity, pass the result to
            // GetDomainEntityFromDTO, which needs its Documents to be non-null.
            return response;
        }

         /// <summary>
        /// Loads the dto from an XML file
        /// </summary>
        /// <param name="file">File containing the XML representation of the dto</param>
        public  static BackPostBatchDTO LoadXMLFromFile(string file)
        {
            //---- Loading
            //-- read all text
            var xml = System.IO.File.ReadAllText(file);
            //-- use xml deserialization
            return BackPostBatchDTO.LoadXML(xml);
        }
    }
}
