namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    using System.CodeDom.Compiler;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IDocumentLegalLookup
    {
        #region Scalar Properties
    
        [DataMember]
        long Id { get; set; }
        [DataMember]
        string Legal { get; set; }
        [DataMember]
        string CaseNumber { get; set; }
        [DataMember]
        string ParcelId { get; set; }
        [DataMember]
        long CreateByUserId { get; set; }
        [DataMember]
        System.DateTime CreateDate { get; set; }
        [DataMember]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember]
        string DocLegal { get; set; }
        [DataMember]
        string Description { get; set; }
        [DataMember]
        string Comment { get; set; }
        [DataMember]
        string Section { get; set; }
        [DataMember]
        string Township { get; set; }
        [DataMember]
        string Range { get; set; }
        [DataMember]
        string AddressLine1 { get; set; }
        [DataMember]
        string AddressLine2 { get; set; }
        [DataMember]
        string StreetNumber { get; set; }
        [DataMember]
        string StreetName { get; set; }
        [DataMember]
        string StreetSuffix { get; set; }
        [DataMember]
        string StreetDirection { get; set; }
        [DataMember]
        string City { get; set; }
        [DataMember]
        string State { get; set; }
        [DataMember]
        string Zip { get; set; }
        [DataMember]
        string PlatBook { get; set; }
        [DataMember]
        string PlatPage { get; set; }
        [DataMember]
        string FolioNumber { get; set; }
        [DataMember]
        string FolioType { get; set; }
        [DataMember]
        string Lot { get; set; }
        [DataMember]
        string Block { get; set; }
        [DataMember]
        string Unit { get; set; }
        [DataMember]
        string Building { get; set; }
        [DataMember]
        string Subdivision { get; set; }
        [DataMember]
        string Period { get; set; }
        [DataMember]
        string Week { get; set; }
        [DataMember]
        string Apt { get; set; }
        [DataMember]
        string Tract { get; set; }
        [DataMember]
        string Phase { get; set; }
        [DataMember]
        string LandLot { get; set; }
        [DataMember]
        string District { get; set; }
        [DataMember]
        string PropertySection { get; set; }
        [DataMember]
        string Condo { get; set; }
        [DataMember]
        string SUBID { get; set; }
        [DataMember]
        Nullable<bool> NENE { get; set; }
        [DataMember]
        Nullable<bool> NWNE { get; set; }
        [DataMember]
        Nullable<bool> SENE { get; set; }
        [DataMember]
        Nullable<bool> SWNE { get; set; }
        [DataMember]
        Nullable<bool> NENW { get; set; }
        [DataMember]
        Nullable<bool> NWNW { get; set; }
        [DataMember]
        Nullable<bool> SENW { get; set; }
        [DataMember]
        Nullable<bool> SWNW { get; set; }
        [DataMember]
        Nullable<bool> NESE { get; set; }
        [DataMember]
        Nullable<bool> NWSE { get; set; }
        [DataMember]
        Nullable<bool> SESE { get; set; }
        [DataMember]
        Nullable<bool> SWSE { get; set; }
        [DataMember]
        Nullable<bool> NESW { get; set; }
        [DataMember]
        Nullable<bool> NWSW { get; set; }
        [DataMember]
        Nullable<bool> SESW { get; set; }
        [DataMember]
        Nullable<bool> SWSW { get; set; }
        [DataMember]
        string OwnerName { get; set; }
        [DataMember]
        string Jurisdiction { get; set; }
        [DataMember]
        string LevyCode { get; set; }
        [DataMember]
        string ShortPlatNumber { get; set; }
        [DataMember]
        string RightOfWay { get; set; }
        [DataMember]
        string Easement { get; set; }
        [DataMember]
        string LegalTitle { get; set; }
        [DataMember]
        Nullable<bool> RegisteredLand { get; set; }
        [DataMember]
        string OwnerAddress1 { get; set; }
        [DataMember]
        string OwnerAddress2 { get; set; }
        [DataMember]
        string OwnerStreetNumber { get; set; }
        [DataMember]
        string OwnerStreetName { get; set; }
        [DataMember]
        string OwnerStreetSuffix { get; set; }
        [DataMember]
        string OwnerStreetDirection { get; set; }
        [DataMember]
        string OwnerCity { get; set; }
        [DataMember]
        string OwnerState { get; set; }
        [DataMember]
        string OwnerZip { get; set; }
        [DataMember]
        string TextField1 { get; set; }
        [DataMember]
        string TextField2 { get; set; }
        [DataMember]
        string TextField3 { get; set; }
        [DataMember]
        string TextField4 { get; set; }
        [DataMember]
        string TextField5 { get; set; }
        [DataMember]
        string FieldBook { get; set; }
        [DataMember]
        string RecordStatus { get; set; }
        [DataMember]
        string PropertyClass { get; set; }
        [DataMember]
        string Exempt { get; set; }
        [DataMember]
        string ExemptType { get; set; }
        [DataMember]
        string TaxDistrict { get; set; }
        [DataMember]
        string SidIndicator { get; set; }
        [DataMember]
        string FireDistrcit { get; set; }
        [DataMember]
        string StreetType { get; set; }
        [DataMember]
        string ApartmentNumber { get; set; }
        [DataMember]
        string PropertyArea { get; set; }
        [DataMember]
        string LastOwnerChangeDate { get; set; }
        [DataMember]
        string OwnerDocNumber { get; set; }
        [DataMember]
        string EffectiveYear { get; set; }
        [DataMember]
        string ValueChangeDate { get; set; }
        [DataMember]
        string LandValue { get; set; }
        [DataMember]
        string ImprovementValue { get; set; }
        [DataMember]
        string TotalValue { get; set; }
        [DataMember]
        string PartialValueIndicator { get; set; }
        [DataMember]
        string ValueChangeReason { get; set; }
        [DataMember]
        string ValueChangeNumber { get; set; }
        [DataMember]
        string AdditionNumber { get; set; }
        [DataMember]
        string HomeSteadTY { get; set; }
        [DataMember]
        string HomeSteadCD { get; set; }
        [DataMember]
        string HomeSteadPCT { get; set; }
        [DataMember]
        string HomeSteadValue { get; set; }
        [DataMember]
        string Over1AcreInd { get; set; }
        [DataMember]
        string OverrideAmount { get; set; }
        [DataMember]
        string LotStatus { get; set; }
        [DataMember]
        string PropertyType { get; set; }
        [DataMember]
        string TextField6 { get; set; }
        [DataMember]
        string TextField7 { get; set; }
        [DataMember]
        string TextField8 { get; set; }
        [DataMember]
        string TextField9 { get; set; }
        [DataMember]
        string TextField10 { get; set; }
        [DataMember]
        string TextField11 { get; set; }
        [DataMember]
        string TextField12 { get; set; }
        [DataMember]
        string TextField13 { get; set; }
        [DataMember]
        string TextField14 { get; set; }
        [DataMember]
        string TextField15 { get; set; }
        [DataMember]
        string TextField16 { get; set; }
        [DataMember]
        string TextField17 { get; set; }
        [DataMember]
        string TextField18 { get; set; }
        [DataMember]
        string TextField19 { get; set; }
        [DataMember]
        string TextField20 { get; set; }
        [DataMember]
        string TextField21 { get; set; }
        [DataMember]
        string TextField22 { get; set; }
        [DataMember]
        string TextField23 { get; set; }
        [DataMember]
        string TextField24 { get; set; }
        [DataMember]
        string TextField25 { get; set; }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        TrackableCollection<DocumentLegalLookupDetail> DocumentLegalLookupDetails { get; set; }
        [DataMember]
        TrackableCollection<DocumentLegalLookupNote> DocumentLegalLookupNotes { get; set; }

        #endregion
    }
}
