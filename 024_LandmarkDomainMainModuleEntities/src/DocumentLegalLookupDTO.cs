/*
 * Holds one legal-lookup record, with its detail and note children, as a plain data object. It
 * converts that record to and from the DocumentLegalLookup domain entity, and to and from XML.
 * GetDTOFromDomainEntity and GetDomainEntityFromDTO copy each scalar property one-to-one and build
 * both child collections again as new objects, in source order. Neither method validates, trims or
 * defaults any value. ToXML and LoadXML go through the shared Serializer. SaveToXML and
 * LoadXMLFromFile add file reading and writing on top of those two calls.
 */
using System;
using System.Collections.Generic;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using System.Xml.Serialization;
using System.IO;

namespace Landmark.Domain.MainModule.Entities
{
   /// <summary>
   /// Mirrors the DocumentLegalLookup domain entity property for property. Any property added here
   /// must also be added in both GetDTOFromDomainEntity and GetDomainEntityFromDTO, or it is
   /// silently lost on each conversion.
   /// </summary>
   public class DocumentLegalLookupDTO
   {
       /// <summary>
       /// Creates both child lists up front. A DTO built with new therefore has empty lists rather
       /// than null ones, and the mapping loops below can call Add on them without checking first.
       /// </summary>
       public DocumentLegalLookupDTO()
       {
          // Starts with zero details. If a source entity has no details, the result keeps this
          // empty list instead of a null one.
          DocumentLegalLookupDetails = new List<DocumentLegalLookupDetailDTO>();      
          DocumentLegalLookupNotes = new List<DocumentLegalLookupNoteDTO>();         
       }
	   /// <summary>
	   /// A long that defaults to 0 when it is never set. The conversions copy it as is and never
	   /// assign or check it.
	   /// </summary>
	   public long Id {get; set;}
    public string Legal {get; set;}
    public string CaseNumber {get; set;}
    public string ParcelId {get; set;}
    /// <summary>
    /// CreateByUserId and CreateDate are not nullable. A DTO whose creation data is never filled
    /// carries 0 and DateTime.MinValue rather than null, and those values pass through both
    /// conversions unchanged.
    /// </summary>
    public long CreateByUserId {get; set;}
    public DateTime CreateDate {get; set;}
    /// <summary>
    /// ModifyByUserId and ModifyDate are nullable, so a record that was never changed keeps null
    /// here. Null is copied through, not replaced with a default.
    /// </summary>
    public long? ModifyByUserId {get; set;}
    public DateTime? ModifyDate {get; set;}
    public string DocLegal {get; set;}
    public string Description {get; set;}
    public string Comment {get; set;}
    /// <summary>
    /// Section, Township and Range also exist on each detail row. The header values and the detail
    /// values are copied separately, and nothing keeps them in step.
    /// </summary>
    public string Section {get; set;}
    public string Township {get; set;}
    public string Range {get; set;}
    public string AddressLine1 {get; set;}
    public string AddressLine2 {get; set;}
    public string StreetNumber {get; set;}
    public string StreetName {get; set;}
    public string StreetSuffix {get; set;}
    public string StreetDirection {get; set;}
    public string City {get; set;}
    public string State {get; set;}
    public string Zip {get; set;}
    public string PlatBook {get; set;}
    public string PlatPage {get; set;}
    public string FolioNumber {get; set;}
    public string FolioType {get; set;}
    public string Lot {get; set;}
    public string Block {get; set;}
    public string Unit {get; set;}
    public string Building {get; set;}
    public string Subdivision {get; set;}
    public string Period {get; set;}
    public string Week {get; set;}
    public string Apt {get; set;}
    public string Tract {get; set;}
    public string Phase {get; set;}
    public string LandLot {get; set;}
    public string District {get; set;}
    public string PropertySection {get; set;}
    public string Condo {get; set;}
    public string SUBID {get; set;}
    /// <summary>
    /// Sixteen nullable flags. Each one can be null, true or false, and the mappings copy all three
    /// states unchanged, so null is never turned into false.
    /// </summary>
    public bool? NENE {get; set;}
    public bool? NWNE {get; set;}
    public bool? SENE {get; set;}
    public bool? SWNE {get; set;}
    public bool? NENW {get; set;}
    public bool? NWNW {get; set;}
    public bool? SENW {get; set;}
    public bool? SWNW {get; set;}
    public bool? NESE {get; set;}
    public bool? NWSE {get; set;}
    public bool? SESE {get; set;}
    public bool? SWSE {get; set;}
    public bool? NESW {get; set;}
    public bool? NWSW {get; set;}
    public bool? SESW {get; set;}
    public bool? SWSW {get; set;}
    public string OwnerName {get; set;}
    public string Jurisdiction {get; set;}
    public string LevyCode {get; set;}
    public string ShortPlatNumber {get; set;}
    public string RightOfWay {get; set;}
    public string Easement {get; set;}
    public string LegalTitle {get; set;}
    /// <summary>
    /// Nullable like the flags above, so an unset value stays null through both conversions.
    /// </summary>
    public bool? RegisteredLand {get; set;}
    public string OwnerAddress1 {get; set;}
    public string OwnerAddress2 {get; set;}
    public string OwnerStreetNumber {get; set;}
    public string OwnerStreetName {get; set;}
    public string OwnerStreetSuffix {get; set;}
    public string OwnerStreetDirection {get; set;}
    public string OwnerCity {get; set;}
    public string OwnerState {get; set;}
    public string OwnerZip {get; set;}
    /// <summary>
    /// The numbered text fields are split into two runs, 1 to 5 here and 6 to 25 further down. Both
    /// mapping methods follow this same split, so a new numbered field has to be added in both
    /// places.
    /// </summary>
    public string TextField1 {get; set;}
    public string TextField2 {get; set;}
    public string TextField3 {get; set;}
    public string TextField4 {get; set;}
    public string TextField5 {get; set;}
    public string FieldBook {get; set;}
    public string RecordStatus {get; set;}
    public string PropertyClass {get; set;}
    public string Exempt {get; set;}
    public string ExemptType {get; set;}
    public string TaxDistrict {get; set;}
    public string SidIndicator {get; set;}
    public string FireDistrcit {get; set;}
    public string StreetType {get; set;}
    public string ApartmentNumber {get; set;}
    public string PropertyArea {get; set;}
    /// <summary>
    /// LastOwnerChangeDate, EffectiveYear and ValueChangeDate are strings, not dates. No parsing or
    /// format check happens here, so whatever text the entity holds is carried over exactly.
    /// </summary>
    public string LastOwnerChangeDate {get; set;}
    public string OwnerDocNumber {get; set;}
    public string EffectiveYear {get; set;}
    public string ValueChangeDate {get; set;}
    /// <summary>
    /// The money values are strings, and TotalValue is copied rather than computed. For example,
    /// LandValue "100" and ImprovementValue "50" with TotalValue "0" stay exactly that way through
    /// both conversions.
    /// </summary>
    public string LandValue {get; set;}
    public string ImprovementValue {get; set;}
    public string TotalValue {get; set;}
    public string PartialValueIndicator {get; set;}
    public string ValueChangeReason {get; set;}
    public string ValueChangeNumber {get; set;}
    public string AdditionNumber {get; set;}
    public string HomeSteadTY {get; set;}
    public string HomeSteadCD {get; set;}
    public string HomeSteadPCT {get; set;}
    public string HomeSteadValue {get; set;}
    public string Over1AcreInd {get; set;}
    public string OverrideAmount {get; set;}
    public string LotStatus {get; set;}
    public string PropertyType {get; set;}
    public string TextField6 {get; set;}
    public string TextField7 {get; set;}
    public string TextField8 {get; set;}
    public string TextField9 {get; set;}
    public string TextField10 {get; set;}
    public string TextField11 {get; set;}
    public string TextField12 {get; set;}
    public string TextField13 {get; set;}
    public string TextField14 {get; set;}
    public string TextField15 {get; set;}
    public string TextField16 {get; set;}
    public string TextField17 {get; set;}
    public string TextField18 {get; set;}
    public string TextField19 {get; set;}
    public string TextField20 {get; set;}
    public string TextField21 {get; set;}
    public string TextField22 {get; set;}
    public string TextField23 {get; set;}
    public string TextField24 {get; set;}
    public string TextField25 {get; set;}

   /// <summary>
   /// This list is settable. If a caller replaces it with null, GetDomainEntityFromDTO throws
   /// NullReferenceException when its foreach reaches this list.
   /// </summary>
   public List<DocumentLegalLookupDetailDTO> DocumentLegalLookupDetails { get; set; }
   public List<DocumentLegalLookupNoteDTO> DocumentLegalLookupNotes { get; set; }

    
    /// <summary>
    /// Builds a DTO by copying each scalar property of item, then turning each domain detail and
    /// note into a new child DTO. A null item, or a null child collection on it, throws
    /// NullReferenceException. The result shares no child objects with item.
    /// </summary>
    public static DocumentLegalLookupDTO GetDTOFromDomainEntity(DocumentLegalLookup item)
    {
        // The constructor has already created empty child lists, which the Add calls at the end of
        // each loop depend on.
        DocumentLegalLookupDTO dto = new DocumentLegalLookupDTO();
            
        // Values and string references are copied exactly as they are. Nothing is trimmed,
        // defaulted or checked.
        dto.Id = item.Id;
        dto.Legal = item.Legal;
        dto.CaseNumber = item.CaseNumber;
        dto.ParcelId = item.ParcelId;
        dto.CreateByUserId = item.CreateByUserId;
        dto.CreateDate = item.CreateDate;
        dto.ModifyByUserId = item.ModifyByUserId;
        dto.ModifyDate = item.ModifyDate;
        dto.DocLegal = item.DocLegal;
        dto.Description = item.Description;
        dto.Comment = item.Comment;
        dto.Section = item.Section;
        dto.Township = item.Township;
        dto.Range = item.Range;
        dto.AddressLine1 = item.AddressLine1;
        dto.AddressLine2 = item.AddressLine2;
        dto.StreetNumber = item.StreetNumber;
        dto.StreetName = item.StreetName;
        dto.StreetSuffix = item.StreetSuffix;
        dto.StreetDirection = item.StreetDirection;
        dto.City = item.City;
        dto.State = item.State;
        dto.Zip = item.Zip;
        dto.PlatBook = item.PlatBook;
        dto.PlatPage = item.PlatPage;
        dto.FolioNumber = item.FolioNumber;
        dto.FolioType = item.FolioType;
        dto.Lot = item.Lot;
        dto.Block = item.Block;
        dto.Unit = item.Unit;
        dto.Building = item.Building;
        dto.Subdivision = item.Subdivision;
        dto.Period = item.Period;
        dto.Week = item.Week;
        dto.Apt = item.Apt;
        dto.Tract = item.Tract;
        dto.Phase = item.Phase;
        dto.LandLot = item.LandLot;
        dto.District = item.District;
        dto.PropertySection = item.PropertySection;
        dto.Condo = item.Condo;
        dto.SUBID = item.SUBID;
        // The nullable flags copy null straight across as null.
        dto.NENE = item.NENE;
        dto.NWNE = item.NWNE;
        dto.SENE = item.SENE;
        dto.SWNE = item.SWNE;
        dto.NENW = item.NENW;
        dto.NWNW = item.NWNW;
        dto.SENW = item.SENW;
        dto.SWNW = item.SWNW;
        dto.NESE = item.NESE;
        dto.NWSE = item.NWSE;
        dto.SESE = item.SESE;
        dto.SWSE = item.SWSE;
        dto.NESW = item.NESW;
        dto.NWSW = item.NWSW;
        dto.SESW = item.SESW;
        dto.SWSW = item.SWSW;
        dto.OwnerName = item.OwnerName;
        dto.Jurisdiction = item.Jurisdiction;
        dto.LevyCode = item.LevyCode;
        dto.ShortPlatNumber = item.ShortPlatNumber;
        dto.RightOfWay = item.RightOfWay;
        dto.Easement = item.Easement;
        dto.LegalTitle = item.LegalTitle;
        dto.RegisteredLand = item.RegisteredLand;
        dto.OwnerAddress1 = item.OwnerAddress1;
        dto.OwnerAddress2 = item.OwnerAddress2;
        dto.OwnerStreetNumber = item.OwnerStreetNumber;
        dto.OwnerStreetName = item.OwnerStreetName;
        dto.OwnerStreetSuffix = item.OwnerStreetSuffix;
        dto.OwnerStreetDirection = item.OwnerStreetDirection;
        dto.OwnerCity = item.OwnerCity;
        dto.OwnerState = item.OwnerState;
        dto.OwnerZip = item.OwnerZip;
        dto.TextField1 = item.TextField1;
        dto.TextField2 = item.TextField2;
        dto.TextField3 = item.TextField3;
        dto.TextField4 = item.TextField4;
        dto.TextField5 = item.TextField5;
        dto.FieldBook = item.FieldBook;
        dto.RecordStatus = item.RecordStatus;
        dto.PropertyClass = item.PropertyClass;
        dto.Exempt = item.Exempt;
        dto.ExemptType = item.ExemptType;
        dto.TaxDistrict = item.TaxDistrict;
        dto.SidIndicator = item.SidIndicator;
        dto.FireDistrcit = item.FireDistrcit;
        dto.StreetType = item.StreetType;
        dto.ApartmentNumber = item.ApartmentNumber;
        dto.PropertyArea = item.PropertyArea;
        dto.LastOwnerChangeDate = item.LastOwnerChangeDate;
        dto.OwnerDocNumber = item.OwnerDocNumber;
        dto.EffectiveYear = item.EffectiveYear;
        dto.ValueChangeDate = item.ValueChangeDate;
        dto.LandValue = item.LandValue;
        dto.ImprovementValue = item.ImprovementValue;
        dto.TotalValue = item.TotalValue;
        dto.PartialValueIndicator = item.PartialValueIndicator;
        dto.ValueChangeReason = item.ValueChangeReason;
        dto.ValueChangeNumber = item.ValueChangeNumber;
        dto.AdditionNumber = item.AdditionNumber;
        dto.HomeSteadTY = item.HomeSteadTY;
        dto.HomeSteadCD = item.HomeSteadCD;
        dto.HomeSteadPCT = item.HomeSteadPCT;
        dto.HomeSteadValue = item.HomeSteadValue;
        dto.Over1AcreInd = item.Over1AcreInd;
        dto.OverrideAmount = item.OverrideAmount;
        dto.LotStatus = item.LotStatus;
        dto.PropertyType = item.PropertyType;
        dto.TextField6 = item.TextField6;
        dto.TextField7 = item.TextField7;
        dto.TextField8 = item.TextField8;
        dto.TextField9 = item.TextField9;
        dto.TextField10 = item.TextField10;
        dto.TextField11 = item.TextField11;
        dto.TextField12 = item.TextField12;
        dto.TextField13 = item.TextField13;
        dto.TextField14 = item.TextField14;
        dto.TextField15 = item.TextField15;
        dto.TextField16 = item.TextField16;
        dto.TextField17 = item.TextField17;
        dto.TextField18 = item.TextField18;
        dto.TextField19 = item.TextField19;
        dto.TextField20 = item.TextField20;
        dto.TextField21 = item.TextField21;
        dto.TextField22 = item.TextField22;
        dto.TextField23 = item.TextField23;
        dto.TextField24 = item.TextField24;
        dto.TextField25 = item.TextField25;

        // Declared once, but assigned a fresh instance on each pass of the loop. Each source
        // detail therefore gets its own DTO, and no two list entries are the same object.
        DocumentLegalLookupDetailDTO documentLegalLookupDetailDTO;
        
        // Walks the entity's details in enumeration order and appends them. Three details give
        // three DTOs in the same order. Sequence is copied but never used for sorting, and
        // duplicate entries are copied as duplicates.
        foreach (var itemDocumentLegalLookupDetail in item.DocumentLegalLookupDetails)
        {
            documentLegalLookupDetailDTO = new DocumentLegalLookupDetailDTO();
        
            documentLegalLookupDetailDTO.Id = itemDocumentLegalLookupDetail.Id;
            // Copied from the child itself, not set from dto.Id. A detail whose parent id differs
            // from this record's Id keeps its own value.
            documentLegalLookupDetailDTO.DocumentLegalLookupId = itemDocumentLegalLookupDetail.DocumentLegalLookupId;
            documentLegalLookupDetailDTO.Sequence = itemDocumentLegalLookupDetail.Sequence;
            documentLegalLookupDetailDTO.County = itemDocumentLegalLookupDetail.County;
            documentLegalLookupDetailDTO.Section = itemDocumentLegalLookupDetail.Section;
            documentLegalLookupDetailDTO.Township = itemDocumentLegalLookupDetail.Township;
            documentLegalLookupDetailDTO.Range = itemDocumentLegalLookupDetail.Range;
            documentLegalLookupDetailDTO.Subdivision = itemDocumentLegalLookupDetail.Subdivision;
            documentLegalLookupDetailDTO.LegalCode = itemDocumentLegalLookupDetail.LegalCode;
            documentLegalLookupDetailDTO.LegalGroup = itemDocumentLegalLookupDetail.LegalGroup;
            documentLegalLookupDetailDTO.Block = itemDocumentLegalLookupDetail.Block;
            documentLegalLookupDetailDTO.FromLot = itemDocumentLegalLookupDetail.FromLot;
            documentLegalLookupDetailDTO.ToLot = itemDocumentLegalLookupDetail.ToLot;
            documentLegalLookupDetailDTO.CreateByUserId = itemDocumentLegalLookupDetail.CreateByUserId;
            documentLegalLookupDetailDTO.CreateDate = itemDocumentLegalLookupDetail.CreateDate;
            documentLegalLookupDetailDTO.ModifyByUserId = itemDocumentLegalLookupDetail.ModifyByUserId;
            documentLegalLookupDetailDTO.ModifyDate = itemDocumentLegalLookupDetail.ModifyDate;
            // Appends the detail to the list the constructor created.
            dto.DocumentLegalLookupDetails.Add(documentLegalLookupDetailDTO);
        }
        DocumentLegalLookupNoteDTO documentLegalLookupNoteDTO;
        
        // Copies the same nine note fields that DocumentLegalLookupNoteDTO.GetDTOFromDomainEntity
        // copies, but inline instead of calling that method. A field added to the note types needs
        // changing in both places.
        foreach (var itemDocumentLegalLookupNote in item.DocumentLegalLookupNotes)
        {
            documentLegalLookupNoteDTO = new DocumentLegalLookupNoteDTO();
        
            documentLegalLookupNoteDTO.Id = itemDocumentLegalLookupNote.Id;
            documentLegalLookupNoteDTO.DocumentLegalLookupId = itemDocumentLegalLookupNote.DocumentLegalLookupId;
            documentLegalLookupNoteDTO.Sequence = itemDocumentLegalLookupNote.Sequence;
            documentLegalLookupNoteDTO.NoteType = itemDocumentLegalLookupNote.NoteType;
            documentLegalLookupNoteDTO.Notes = itemDocumentLegalLookupNote.Notes;
            documentLegalLookupNoteDTO.CreateByUserId = itemDocumentLegalLookupNote.CreateByUserId;
            documentLegalLookupNoteDTO.CreateDate = itemDocumentLegalLookupNote.CreateDate;
            documentLegalLookupNoteDTO.ModifyByUserId = itemDocumentLegalLookupNote.ModifyByUserId;
            documentLegalLookupNoteDTO.ModifyDate = itemDocumentLegalLookupNote.ModifyDate;
            // Appends in source order, like the detail loop above it.
            dto.DocumentLegalLookupNotes.Add(documentLegalLookupNoteDTO);
        }



        // An entity with no details or notes yields a DTO with two empty lists, not null ones.
        return dto;
    }

    /// <summary>
    /// The reverse of GetDTOFromDomainEntity. It copies each scalar property back and builds new
    /// domain detail and note objects. A null item, or a null child list, throws
    /// NullReferenceException. No field is validated, so a DTO read from XML goes straight into the
    /// entity.
    /// </summary>
    public static DocumentLegalLookup GetDomainEntityFromDTO(DocumentLegalLookupDTO item)
    {
        // The Add calls below need this new entity's two child collections to already exist, which
        // is up to DocumentLegalLookup's constructor.
        DocumentLegalLookup dMDocumentLegalLookup = new DocumentLegalLookup();

        // Id is copied as is, so a DTO that was never given an Id produces an entity with Id 0.
        dMDocumentLegalLookup.Id = item.Id;
        dMDocumentLegalLookup.Legal = item.Legal;
        dMDocumentLegalLookup.CaseNumber = item.CaseNumber;
        dMDocumentLegalLookup.ParcelId = item.ParcelId;
        dMDocumentLegalLookup.CreateByUserId = item.CreateByUserId;
        dMDocumentLegalLookup.CreateDate = item.CreateDate;
        dMDocumentLegalLookup.ModifyByUserId = item.ModifyByUserId;
        dMDocumentLegalLookup.ModifyDate = item.ModifyDate;
        dMDocumentLegalLookup.DocLegal = item.DocLegal;
        dMDocumentLegalLookup.Description = item.Description;
        dMDocumentLegalLookup.Comment = item.Comment;
        dMDocumentLegalLookup.Section = item.Section;
        dMDocumentLegalLookup.Township = item.Township;
        dMDocumentLegalLookup.Range = item.Range;
        dMDocumentLegalLookup.AddressLine1 = item.AddressLine1;
        dMDocumentLegalLookup.AddressLine2 = item.AddressLine2;
        dMDocumentLegalLookup.StreetNumber = item.StreetNumber;
        dMDocumentLegalLookup.StreetName = item.StreetName;
        dMDocumentLegalLookup.StreetSuffix = item.StreetSuffix;
        dMDocumentLegalLookup.StreetDirection = item.StreetDirection;
        dMDocumentLegalLookup.City = item.City;
        dMDocumentLegalLookup.State = item.State;
        dMDocumentLegalLookup.Zip = item.Zip;
        dMDocumentLegalLookup.PlatBook = item.PlatBook;
        dMDocumentLegalLookup.PlatPage = item.PlatPage;
        dMDocumentLegalLookup.FolioNumber = item.FolioNumber;
        dMDocumentLegalLookup.FolioType = item.FolioType;
        dMDocumentLegalLookup.Lot = item.Lot;
        dMDocumentLegalLookup.Block = item.Block;
        dMDocumentLegalLookup.Unit = item.Unit;
        dMDocumentLegalLookup.Building = item.Building;
        dMDocumentLegalLookup.Subdivision = item.Subdivision;
        dMDocumentLegalLookup.Period = item.Period;
        dMDocumentLegalLookup.Week = item.Week;
        dMDocumentLegalLookup.Apt = item.Apt;
        dMDocumentLegalLookup.Tract = item.Tract;
        dMDocumentLegalLookup.Phase = item.Phase;
        dMDocumentLegalLookup.LandLot = item.LandLot;
        dMDocumentLegalLookup.District = item.District;
        dMDocumentLegalLookup.PropertySection = item.PropertySection;
        dMDocumentLegalLookup.Condo = item.Condo;
        dMDocumentLegalLookup.SUBID = item.SUBID;
        dMDocumentLegalLookup.NENE = item.NENE;
        dMDocumentLegalLookup.NWNE = item.NWNE;
        dMDocumentLegalLookup.SENE = item.SENE;
        dMDocumentLegalLookup.SWNE = item.SWNE;
        dMDocumentLegalLookup.NENW = item.NENW;
        dMDocumentLegalLookup.NWNW = item.NWNW;
        dMDocumentLegalLookup.SENW = item.SENW;
        dMDocumentLegalLookup.SWNW = item.SWNW;
        dMDocumentLegalLookup.NESE = item.NESE;
        dMDocumentLegalLookup.NWSE = item.NWSE;
        dMDocumentLegalLookup.SESE = item.SESE;
        dMDocumentLegalLookup.SWSE = item.SWSE;
        dMDocumentLegalLookup.NESW = item.NESW;
        dMDocumentLegalLookup.NWSW = item.NWSW;
        dMDocumentLegalLookup.SESW = item.SESW;
        dMDocumentLegalLookup.SWSW = item.SWSW;
        dMDocumentLegalLookup.OwnerName = item.OwnerName;
        dMDocumentLegalLookup.Jurisdiction = item.Jurisdiction;
        dMDocumentLegalLookup.LevyCode = item.LevyCode;
        dMDocumentLegalLookup.ShortPlatNumber = item.ShortPlatNumber;
        dMDocumentLegalLookup.RightOfWay = item.RightOfWay;
        dMDocumentLegalLookup.Easement = item.Easement;
        dMDocumentLegalLookup.LegalTitle = item.LegalTitle;
        dMDocumentLegalLookup.RegisteredLand = item.RegisteredLand;
        dMDocumentLegalLookup.OwnerAddress1 = item.OwnerAddress1;
        dMDocumentLegalLookup.OwnerAddress2 = item.OwnerAddress2;
        dMDocumentLegalLookup.OwnerStreetNumber = item.OwnerStreetNumber;
        dMDocumentLegalLookup.OwnerStreetName = item.OwnerStreetName;
        dMDocumentLegalLookup.OwnerStreetSuffix = item.OwnerStreetSuffix;
        dMDocumentLegalLookup.OwnerStreetDirection = item.OwnerStreetDirection;
        dMDocumentLegalLookup.OwnerCity = item.OwnerCity;
        dMDocumentLegalLookup.OwnerState = item.OwnerState;
        dMDocumentLegalLookup.OwnerZip = item.OwnerZip;
        dMDocumentLegalLookup.TextField1 = item.TextField1;
        dMDocumentLegalLookup.TextField2 = item.TextField2;
        dMDocumentLegalLookup.TextField3 = item.TextField3;
        dMDocumentLegalLookup.TextField4 = item.TextField4;
        dMDocumentLegalLookup.TextField5 = item.TextField5;
        dMDocumentLegalLookup.FieldBook = item.FieldBook;
        dMDocumentLegalLookup.RecordStatus = item.RecordStatus;
        dMDocumentLegalLookup.PropertyClass = item.PropertyClass;
        dMDocumentLegalLookup.Exempt = item.Exempt;
        dMDocumentLegalLookup.ExemptType = item.ExemptType;
        dMDocumentLegalLookup.TaxDistrict = item.TaxDistrict;
        dMDocumentLegalLookup.SidIndicator = item.SidIndicator;
        dMDocumentLegalLookup.FireDistrcit = item.FireDistrcit;
        dMDocumentLegalLookup.StreetType = item.StreetType;
        dMDocumentLegalLookup.ApartmentNumber = item.ApartmentNumber;
        dMDocumentLegalLookup.PropertyArea = item.PropertyArea;
        dMDocumentLegalLookup.LastOwnerChangeDate = item.LastOwnerChangeDate;
        dMDocumentLegalLookup.OwnerDocNumber = item.OwnerDocNumber;
        dMDocumentLegalLookup.EffectiveYear = item.EffectiveYear;
        dMDocumentLegalLookup.ValueChangeDate = item.ValueChangeDate;
        dMDocumentLegalLookup.LandValue = item.LandValue;
        dMDocumentLegalLookup.ImprovementValue = item.ImprovementValue;
        dMDocumentLegalLookup.TotalValue = item.TotalValue;
        dMDocumentLegalLookup.PartialValueIndicator = item.PartialValueIndicator;
        dMDocumentLegalLookup.ValueChangeReason = item.ValueChangeReason;
        dMDocumentLegalLookup.ValueChangeNumber = item.ValueChangeNumber;
        dMDocumentLegalLookup.AdditionNumber = item.AdditionNumber;
        dMDocumentLegalLookup.HomeSteadTY = item.HomeSteadTY;
        dMDocumentLegalLookup.HomeSteadCD = item.HomeSteadCD;
        dMDocumentLegalLookup.HomeSteadPCT = item.HomeSteadPCT;
        dMDocumentLegalLookup.HomeSteadValue = item.HomeSteadValue;
        dMDocumentLegalLookup.Over1AcreInd = item.Over1AcreInd;
        dMDocumentLegalLookup.OverrideAmount = item.OverrideAmount;
        dMDocumentLegalLookup.LotStatus = item.LotStatus;
        dMDocumentLegalLookup.PropertyType = item.PropertyType;
        dMDocumentLegalLookup.TextField6 = item.TextField6;
        dMDocumentLegalLookup.TextField7 = item.TextField7;
        dMDocumentLegalLookup.TextField8 = item.TextField8;
        dMDocumentLegalLookup.TextField9 = item.TextField9;
        dMDocumentLegalLookup.TextField10 = item.TextField10;
        dMDocumentLegalLookup.TextField11 = item.TextField11;
        dMDocumentLegalLookup.TextField12 = item.TextField12;
        dMDocumentLegalLookup.TextField13 = item.TextField13;
        dMDocumentLegalLookup.TextField14 = item.TextField14;
        dMDocumentLegalLookup.TextField15 = item.TextField15;
        dMDocumentLegalLookup.TextField16 = item.TextField16;
        dMDocumentLegalLookup.TextField17 = item.TextField17;
        dMDocumentLegalLookup.TextField18 = item.TextField18;
        dMDocumentLegalLookup.TextField19 = item.TextField19;
        dMDocumentLegalLookup.TextField20 = item.TextField20;
        dMDocumentLegalLookup.TextField21 = item.TextField21;
        dMDocumentLegalLookup.TextField22 = item.TextField22;
        dMDocumentLegalLookup.TextField23 = item.TextField23;
        dMDocumentLegalLookup.TextField24 = item.TextField24;
        dMDocumentLegalLookup.TextField25 = item.TextField25;
        

        // Each pass of the loop creates its own domain detail object.
        DocumentLegalLookupDetail documentLegalLookupDetail;
        
        // Keeps the DTO's list order and copies duplicate entries as they are.
        foreach (var itemDocumentLegalLookupDetail in item.DocumentLegalLookupDetails)
        {
            documentLegalLookupDetail = new DocumentLegalLookupDetail();
        
            documentLegalLookupDetail.Id = itemDocumentLegalLookupDetail.Id;
            documentLegalLookupDetail.DocumentLegalLookupId = itemDocumentLegalLookupDetail.DocumentLegalLookupId;
            documentLegalLookupDetail.Sequence = itemDocumentLegalLookupDetail.Sequence;
            documentLegalLookupDetail.County = itemDocumentLegalLookupDetail.County;
            documentLegalLookupDetail.Section = itemDocumentLegalLookupDetail.Section;
            documentLegalLookupDetail.Township = itemDocumentLegalLookupDetail.Township;
            documentLegalLookupDetail.Range = itemDocumentLegalLookupDetail.Range;
            documentLegalLookupDetail.Subdivision = itemDocumentLegalLookupDetail.Subdivision;
            documentLegalLookupDetail.LegalCode = itemDocumentLegalLookupDetail.LegalCode;
            documentLegalLookupDetail.LegalGroup = itemDocumentLegalLookupDetail.LegalGroup;
            documentLegalLookupDetail.Block = itemDocumentLegalLookupDetail.Block;
            documentLegalLookupDetail.FromLot = itemDocumentLegalLookupDetail.FromLot;
            documentLegalLookupDetail.ToLot = itemDocumentLegalLookupDetail.ToLot;
            documentLegalLookupDetail.CreateByUserId = itemDocumentLegalLookupDetail.CreateByUserId;
            documentLegalLookupDetail.CreateDate = itemDocumentLegalLookupDetail.CreateDate;
            documentLegalLookupDetail.ModifyByUserId = itemDocumentLegalLookupDetail.ModifyByUserId;
            documentLegalLookupDetail.ModifyDate = itemDocumentLegalLookupDetail.ModifyDate;
            // Adds the new detail to the domain entity's own collection.
            dMDocumentLegalLookup.DocumentLegalLookupDetails.Add(documentLegalLookupDetail);
        }
        DocumentLegalLookupNote documentLegalLookupNote;
        
        // Mirrors DocumentLegalLookupNoteDTO.GetDomainEntityFromDTO field for field, written out
        // inline.
        foreach (var itemDocumentLegalLookupNote in item.DocumentLegalLookupNotes)
        {
            documentLegalLookupNote = new DocumentLegalLookupNote();
        
            documentLegalLookupNote.Id = itemDocumentLegalLookupNote.Id;
            documentLegalLookupNote.DocumentLegalLookupId = itemDocumentLegalLookupNote.DocumentLegalLookupId;
            documentLegalLookupNote.Sequence = itemDocumentLegalLookupNote.Sequence;
            documentLegalLookupNote.NoteType = itemDocumentLegalLookupNote.NoteType;
            documentLegalLookupNote.Notes = itemDocumentLegalLookupNote.Notes;
            documentLegalLookupNote.CreateByUserId = itemDocumentLegalLookupNote.CreateByUserId;
            documentLegalLookupNote.CreateDate = itemDocumentLegalLookupNote.CreateDate;
            documentLegalLookupNote.ModifyByUserId = itemDocumentLegalLookupNote.ModifyByUserId;
            documentLegalLookupNote.ModifyDate = itemDocumentLegalLookupNote.ModifyDate;
            // Adds the new note to the domain entity's own collection.
            dMDocumentLegalLookup.DocumentLegalLookupNotes.Add(documentLegalLookupNote);
        }
        // The returned object graph is newly built. Changing it later does not touch the DTO's
        // child objects.
        return dMDocumentLegalLookup;
    }

       public string ToXML()
       {
           // Passes the runtime type from GetType(), so the serializer works from the object's
           // actual class rather than the declared one.
           return Serializer.SerializeResponse(this, GetType(), false, "");
       }

       /// <summary>
       /// This saves the value to a file in a temp dir and moves it to the file
       /// specified by the file parameter
       /// </summary>
       public void SaveToXML(string file)
       {
           // Serializes before touching any file. If ToXML throws, neither the temp file nor the
           // target is created or changed.
           string contents = ToXML();
           // GetRandomFileName only makes up a name. WriteAllText on the next line creates the
           // file in the user's temp folder.
           string tempFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
           // WriteAllText replaces any file already at that path and writes UTF-8 text.
           System.IO.File.WriteAllText(tempFile, contents);
           // File.Move throws if the target file already exists, so an earlier save at the
           // target is removed first. The target's folder must already exist.
           if (System.IO.File.Exists(file))
               System.IO.File.Delete(file);
           // Renames the temp file to the target. After this call the temp path no longer exists.
           System.IO.File.Move(tempFile, file);
           // The temp file has already been moved, and File.Delete does not throw for a missing
           // path, so this call has nothing left to remove.
           System.IO.File.Delete(tempFile);
       }

       public static DocumentLegalLookupDTO LoadXML(string xml)
       {
           // Turns an XML string produced by ToXML back into a DTO. All parsing is handled by
           // Serializer.
           return Serializer.DeserializeResponse<DocumentLegalLookupDTO>(xml, "");
       }

       public static DocumentLegalLookupDTO LoadXMLFromFile(string file)
       {
           // Reads the whole file into memory. A missing file makes ReadAllText throw
           // FileNotFoundException before deserialization begins.
           string contents = System.IO.File.ReadAllText(file);
           return Serializer.DeserializeResponse<DocumentLegalLookupDTO>(contents, "");
       }

   }
}
