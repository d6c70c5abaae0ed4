namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility;
    
    /// <summary>
    /// There are no comments for IDocumentLegal in the schema.
    /// </summary>
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IDocumentLegal
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// 
        /// <value>
        /// The Id.
        /// </value>
        [DataMember]
        long Id {get; set;}
        /// <summary>
        /// Gets or sets the DocumentId.
        /// </summary>
        /// 
        /// <value>
        /// The DocumentId.
        /// </value>
        [DataMember]
        Nullable<long> DocumentId {get; set;}
        /// <summary>
        /// Gets or sets the Legal.
        /// </summary>
        /// 
        /// <value>
        /// The Legal.
        /// </value>
        [DataMember]
        string Legal {get; set;}
        /// <summary>
        /// Gets or sets the CaseNumber.
        /// </summary>
        /// 
        /// <value>
        /// The CaseNumber.
        /// </value>
        [DataMember]
        string CaseNumber {get; set;}
        /// <summary>
        /// Gets or sets the ParcelId.
        /// </summary>
        /// 
        /// <value>
        /// The ParcelId.
        /// </value>
        [DataMember]
        string ParcelId {get; set;}
        /// <summary>
        /// Gets or sets the CreateByUserId.
        /// </summary>
        /// 
        /// <value>
        /// The CreateByUserId.
        /// </value>
        [DataMember]
        long CreateByUserId {get; set;}
        /// <summary>
        /// Gets or sets the CreateDate.
        /// </summary>
        /// 
        /// <value>
        /// The CreateDate.
        /// </value>
        [DataMember]
        System.DateTime CreateDate {get; set;}
        /// <summary>
        /// Gets or sets the ModifyByUserId.
        /// </summary>
        /// 
        /// <value>
        /// The ModifyByUserId.
        /// </value>
        [DataMember]
        Nullable<long> ModifyByUserId {get; set;}
        /// <summary>
        /// Gets or sets the ModifyDate.
        /// </summary>
        /// 
        /// <value>
        /// The ModifyDate.
        /// </value>
        [DataMember]
        Nullable<System.DateTime> ModifyDate {get; set;}
        /// <summary>
        /// Gets or sets the DocLegal.
        /// </summary>
        /// 
        /// <value>
        /// The DocLegal.
        /// </value>
        [DataMember]
        string DocLegal {get; set;}
        /// <summary>
        /// Gets or sets the Description.
        /// </summary>
        /// 
        /// <value>
        /// The Description.
        /// </value>
        [DataMember]
        string Description {get; set;}
        /// <summary>
        /// Gets or sets the Comment.
        /// </summary>
        /// 
        /// <value>
        /// The Comment.
        /// </value>
        [DataMember]
        string Comment {get; set;}
        /// <summary>
        /// Gets or sets the Section.
        /// </summary>
        /// 
        /// <value>
        /// The Section.
        /// </value>
        [DataMember]
        string Section {get; set;}
        /// <summary>
        /// Gets or sets the Township.
        /// </summary>
        /// 
        /// <value>
        /// The Township.
        /// </value>
        [DataMember]
        string Township {get; set;}
        /// <summary>
        /// Gets or sets the Range.
        /// </summary>
        /// 
        /// <value>
        /// The Range.
        /// </value>
        [DataMember]
        string Range {get; set;}
        /// <summary>
        /// Gets or sets the AddressLine1.
        /// </summary>
        /// 
        /// <value>
        /// The AddressLine1.
        /// </value>
        [DataMember]
        string AddressLine1 {get; set;}
        /// <summary>
        /// Gets or sets the AddressLine2.
        /// </summary>
        /// 
        /// <value>
        /// The AddressLine2.
        /// </value>
        [DataMember]
        string AddressLine2 {get; set;}
        /// <summary>
        /// Gets or sets the StreetNumber.
        /// </summary>
        /// 
        /// <value>
        /// The StreetNumber.
        /// </value>
        [DataMember]
        string StreetNumber {get; set;}
        /// <summary>
        /// Gets or sets the StreetName.
        /// </summary>
        /// 
        /// <value>
        /// The StreetName.
        /// </value>
        [DataMember]
        string StreetName {get; set;}
        /// <summary>
        /// Gets or sets the StreetSuffix.
        /// </summary>
        /// 
        /// <value>
        /// The StreetSuffix.
        /// </value>
        [DataMember]
        string StreetSuffix {get; set;}
        /// <summary>
        /// Gets or sets the StreetDirection.
        /// </summary>
        /// 
        /// <value>
        /// The StreetDirection.
        /// </value>
        [DataMember]
        string StreetDirection {get; set;}
        /// <summary>
        /// Gets or sets the City.
        /// </summary>
        /// 
        /// <value>
        /// The City.
        /// </value>
        [DataMember]
        string City {get; set;}
        /// <summary>
        /// Gets or sets the State.
        /// </summary>
        /// 
        /// <value>
        /// The State.
        /// </value>
        [DataMember]
        string State {get; set;}
        /// <summary>
        /// Gets or sets the Zip.
        /// </summary>
        /// 
        /// <value>
        /// The Zip.
        /// </value>
        [DataMember]
        string Zip {get; set;}
        /// <summary>
        /// Gets or sets the PlatBook.
        /// </summary>
        /// 
        /// <value>
        /// The PlatBook.
        /// </value>
        [DataMember]
        string PlatBook {get; set;}
        /// <summary>
        /// Gets or sets the PlatPage.
        /// </summary>
        /// 
        /// <value>
        /// The PlatPage.
        /// </value>
        [DataMember]
        string PlatPage {get; set;}
        /// <summary>
        /// Gets or sets the FolioNumber.
        /// </summary>
        /// 
        /// <value>
        /// The FolioNumber.
        /// </value>
        [DataMember]
        string FolioNumber {get; set;}
        /// <summary>
        /// Gets or sets the FolioType.
        /// </summary>
        /// 
        /// <value>
        /// The FolioType.
        /// </value>
        [DataMember]
        string FolioType {get; set;}
        /// <summary>
        /// Gets or sets the Lot.
        /// </summary>
        /// 
        /// <value>
        /// The Lot.
        /// </value>
        [DataMember]
        string Lot {get; set;}
        /// <summary>
        /// Gets or sets the Block.
        /// </summary>
        /// 
        /// <value>
        /// The Block.
        /// </value>
        [DataMember]
        string Block {get; set;}
        /// <summary>
        /// Gets or sets the Unit.
        /// </summary>
        /// 
        /// <value>
        /// The Unit.
        /// </value>
        [DataMember]
        string Unit {get; set;}
        /// <summary>
        /// Gets or sets the Building.
        /// </summary>
        /// 
        /// <value>
        /// The Building.
        /// </value>
        [DataMember]
        string Building {get; set;}
        /// <summary>
        /// Gets or sets the Subdivision.
        /// </summary>
        /// 
        /// <value>
        /// The Subdivision.
        /// </value>
        [DataMember]
        string Subdivision {get; set;}
        /// <summary>
        /// Gets or sets the Period.
        /// </summary>
        /// 
        /// <value>
        /// The Period.
        /// </value>
        [DataMember]
        string Period {get; set;}
        /// <summary>
        /// Gets or sets the Week.
        /// </summary>
        /// 
        /// <value>
        /// The Week.
        /// </value>
        [DataMember]
        string Week {get; set;}
        /// <summary>
        /// Gets or sets the Apt.
        /// </summary>
        /// 
        /// <value>
        /// The Apt.
        /// </value>
        [DataMember]
        string Apt {get; set;}
        /// <summary>
        /// Gets or sets the Tract.
        /// </summary>
        /// 
        /// <value>
        /// The Tract.
        /// </value>
        [DataMember]
        string Tract {get; set;}
        /// <summary>
        /// Gets or sets the Phase.
        /// </summary>
        /// 
        /// <value>
        /// The Phase.
        /// </value>
        [DataMember]
        string Phase {get; set;}
        /// <summary>
        /// Gets or sets the LandLot.
        /// </summary>
        /// 
        /// <value>
        /// The LandLot.
        /// </value>
        [DataMember]
        string LandLot {get; set;}
        /// <summary>
        /// Gets or sets the District.
        /// </summary>
        /// 
        /// <value>
        /// The District.
        /// </value>
        [DataMember]
        string District {get; set;}
        /// <summary>
        /// Gets or sets the PropertySection.
        /// </summary>
        /// 
        /// <value>
        /// The PropertySection.
        /// </value>
        [DataMember]
        string PropertySection {get; set;}
        /// <summary>
        /// Gets or sets the Condo.
        /// </summary>
        /// 
        /// <value>
        /// The Condo.
        /// </value>
        [DataMember]
        string Condo {get; set;}
        /// <summary>
        /// Gets or sets the SUBID.
        /// </summary>
        /// 
        /// <value>
        /// The SUBID.
        /// </value>
        [DataMember]
        string SUBID {get; set;}
        /// <summary>
        /// Gets or sets the NENE.
        /// </summary>
        /// 
        /// <value>
        /// The NENE.
        /// </value>
        [DataMember]
        Nullable<bool> NENE {get; set;}
        /// <summary>
        /// Gets or sets the NWNE.
        /// </summary>
        /// 
        /// <value>
        /// The NWNE.
        /// </value>
        [DataMember]
        Nullable<bool> NWNE {get; set;}
        /// <summary>
        /// Gets or sets the SENE.
        /// </summary>
        /// 
        /// <value>
        /// The SENE.
        /// </value>
        [DataMember]
        Nullable<bool> SENE {get; set;}
        /// <summary>
        /// Gets or sets the SWNE.
        /// </summary>
        /// 
        /// <value>
        /// The SWNE.
        /// </value>
        [DataMember]
        Nullable<bool> SWNE {get; set;}
        /// <summary>
        /// Gets or sets the NENW.
        /// </summary>
        /// 
        /// <value>
        /// The NENW.
        /// </value>
        [DataMember]
        Nullable<bool> NENW {get; set;}
        /// <summary>
        /// Gets or sets the NWNW.
        /// </summary>
        /// 
        /// <value>
        /// The NWNW.
        /// </value>
        [DataMember]
        Nullable<bool> NWNW {get; set;}
        /// <summary>
        /// Gets or sets the SENW.
        /// </summary>
        /// 
        /// <value>
        /// The SENW.
        /// </value>
        [DataMember]
        Nullable<bool> SENW {get; set;}
        /// <summary>
        /// Gets or sets the SWNW.
        /// </summary>
        /// 
        /// <value>
        /// The SWNW.
        /// </value>
        [DataMember]
        Nullable<bool> SWNW {get; set;}
        /// <summary>
        /// Gets or sets the NESE.
        /// </summary>
        /// 
        /// <value>
        /// The NESE.
        /// </value>
        [DataMember]
        Nullable<bool> NESE {get; set;}
        /// <summary>
        /// Gets or sets the NWSE.
        /// </summary>
        /// 
        /// <value>
        /// The NWSE.
        /// </value>
        [DataMember]
        Nullable<bool> NWSE {get; set;}
        /// <summary>
        /// Gets or sets the SESE.
        /// </summary>
        /// 
        /// <value>
        /// The SESE.
        /// </value>
        [DataMember]
        Nullable<bool> SESE {get; set;}
        /// <summary>
        /// Gets or sets the SWSE.
        /// </summary>
        /// 
        /// <value>
        /// The SWSE.
        /// </value>
        [DataMember]
        Nullable<bool> SWSE {get; set;}
        /// <summary>
        /// Gets or sets the NESW.
        /// </summary>
        /// 
        /// <value>
        /// The NESW.
        /// </value>
        [DataMember]
        Nullable<bool> NESW {get; set;}
        /// <summary>
        /// Gets or sets the NWSW.
        /// </summary>
        /// 
        /// <value>
        /// The NWSW.
        /// </value>
        [DataMember]
        Nullable<bool> NWSW {get; set;}
        /// <summary>
        /// Gets or sets the SESW.
        /// </summary>
        /// 
        /// <value>
        /// The SESW.
        /// </value>
        [DataMember]
        Nullable<bool> SESW {get; set;}
        /// <summary>
        /// Gets or sets the SWSW.
        /// </summary>
        /// 
        /// <value>
        /// The SWSW.
        /// </value>
        [DataMember]
        Nullable<bool> SWSW {get; set;}
        /// <summary>
        /// Gets or sets the Sequence.
        /// </summary>
        /// 
        /// <value>
        /// The Sequence.
        /// </value>
        [DataMember]
        Nullable<int> Sequence {get; set;}
        /// <summary>
        /// Gets or sets the OwnerName.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerName.
        /// </value>
        [DataMember]
        string OwnerName {get; set;}
        /// <summary>
        /// Gets or sets the Jurisdiction.
        /// </summary>
        /// 
        /// <value>
        /// The Jurisdiction.
        /// </value>
        [DataMember]
        string Jurisdiction {get; set;}
        /// <summary>
        /// Gets or sets the LevyCode.
        /// </summary>
        /// 
        /// <value>
        /// The LevyCode.
        /// </value>
        [DataMember]
        string LevyCode {get; set;}
        /// <summary>
        /// Gets or sets the ShortPlatNumber.
        /// </summary>
        /// 
        /// <value>
        /// The ShortPlatNumber.
        /// </value>
        [DataMember]
        string ShortPlatNumber {get; set;}
        /// <summary>
        /// Gets or sets the RightOfWay.
        /// </summary>
        /// 
        /// <value>
        /// The RightOfWay.
        /// </value>
        [DataMember]
        string RightOfWay {get; set;}
        /// <summary>
        /// Gets or sets the Easement.
        /// </summary>
        /// 
        /// <value>
        /// The Easement.
        /// </value>
        [DataMember]
        string Easement {get; set;}
        /// <summary>
        /// Gets or sets the LegalTitle.
        /// </summary>
        /// 
        /// <value>
        /// The LegalTitle.
        /// </value>
        [DataMember]
        string LegalTitle {get; set;}
        /// <summary>
        /// Gets or sets the RegisteredLand.
        /// </summary>
        /// 
        /// <value>
        /// The RegisteredLand.
        /// </value>
        [DataMember]
        Nullable<bool> RegisteredLand {get; set;}
        /// <summary>
        /// Gets or sets the OwnerAddress1.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerAddress1.
        /// </value>
        [DataMember]
        string OwnerAddress1 {get; set;}
        /// <summary>
        /// Gets or sets the OwnerAddress2.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerAddress2.
        /// </value>
        [DataMember]
        string OwnerAddress2 {get; set;}
        /// <summary>
        /// Gets or sets the OwnerStreetNumber.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerStreetNumber.
        /// </value>
        [DataMember]
        string OwnerStreetNumber {get; set;}
        /// <summary>
        /// Gets or sets the OwnerStreetName.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerStreetName.
        /// </value>
        [DataMember]
        string OwnerStreetName {get; set;}
        /// <summary>
        /// Gets or sets the OwnerStreetSuffix.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerStreetSuffix.
        /// </value>
        [DataMember]
        string OwnerStreetSuffix {get; set;}
        /// <summary>
        /// Gets or sets the OwnerStreetDirection.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerStreetDirection.
        /// </value>
        [DataMember]
        string OwnerStreetDirection {get; set;}
        /// <summary>
        /// Gets or sets the OwnerCity.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerCity.
        /// </value>
        [DataMember]
        string OwnerCity {get; set;}
        /// <summary>
        /// Gets or sets the OwnerState.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerState.
        /// </value>
        [DataMember]
        string OwnerState {get; set;}
        /// <summary>
        /// Gets or sets the OwnerZip.
        /// </summary>
        /// 
        /// <value>
        /// The OwnerZip.
        /// </value>
        [DataMember]
        string OwnerZip {get; set;}
        /// <summary>
        /// Gets or sets the TextField1.
        /// </summary>
        /// 
        /// <value>
        /// The TextField1.
        /// </value>
        [DataMember]
        string TextField1 {get; set;}
        /// <summary>
        /// Gets or sets the TextField2.
        /// </summary>
        /// 
        /// <value>
        /// The TextField2.
        /// </value>
        [DataMember]
        string TextField2 {get; set;}
        /// <summary>
        /// Gets or sets the TextField3.
        /// </summary>
        /// 
        /// <value>
        /// The TextField3.
        /// </value>
        [DataMember]
        string TextField3 {get; set;}
        /// <summary>
        /// Gets or sets the TextField4.
        /// </summary>
        /// 
        /// <value>
        /// The TextField4.
        /// </value>
        [DataMember]
        string TextField4 {get; set;}
        /// <summary>
        /// Gets or sets the TextField5.
        /// </summary>
        /// 
        /// <value>
        /// The TextField5.
        /// </value>
        [DataMember]
        string TextField5 {get; set;}
        /// <summary>
        /// Gets or sets the DocumentLegalLookupID.
        /// </summary>
        /// 
        /// <value>
        /// The DocumentLegalLookupID.
        /// </value>
        [DataMember]
        Nullable<long> DocumentLegalLookupID {get; set;}
        /// <summary>
        /// Gets or sets the GroupNumber.
        /// </summary>
        /// 
        /// <value>
        /// The GroupNumber.
        /// </value>
        [DataMember]
        Nullable<int> GroupNumber {get; set;}
        /// <summary>
        /// Gets or sets the TemplateId.
        /// </summary>
        /// 
        /// <value>
        /// The TemplateId.
        /// </value>
        [DataMember]
        Nullable<long> TemplateId {get; set;}
        /// <summary>
        /// Gets or sets the PropertyType.
        /// </summary>
        /// 
        /// <value>
        /// The PropertyType.
        /// </value>
        [DataMember]
        string PropertyType {get; set;}
        /// <summary>
        /// Gets or sets the TextField6.
        /// </summary>
        /// 
        /// <value>
        /// The TextField6.
        /// </value>
        [DataMember]
        string TextField6 {get; set;}
        /// <summary>
        /// Gets or sets the TextField7.
        /// </summary>
        /// 
        /// <value>
        /// The TextField7.
        /// </value>
        [DataMember]
        string TextField7 {get; set;}
        /// <summary>
        /// Gets or sets the TextField8.
        /// </summary>
        /// 
        /// <value>
        /// The TextField8.
        /// </value>
        [DataMember]
        string TextField8 {get; set;}
        /// <summary>
        /// Gets or sets the TextField9.
        /// </summary>
        /// 
        /// <value>
        /// The TextField9.
        /// </value>
        [DataMember]
        string TextField9 {get; set;}
        /// <summary>
        /// Gets or sets the TextField10.
        /// </summary>
        /// 
        /// <value>
        /// The TextField10.
        /// </value>
        [DataMember]
        string TextField10 {get; set;}
        /// <summary>
        /// Gets or sets the TextField11.
        /// </summary>
        /// 
        /// <value>
        /// The TextField11.
        /// </value>
        [DataMember]
        string TextField11 {get; set;}
        /// <summary>
        /// Gets or sets the TextField12.
        /// </summary>
        /// 
        /// <value>
        /// The TextField12.
        /// </value>
        [DataMember]
        string TextField12 {get; set;}
        /// <summary>
        /// Gets or sets the TextField13.
        /// </summary>
        /// 
        /// <value>
        /// The TextField13.
        /// </value>
        [DataMember]
        string TextField13 {get; set;}
        /// <summary>
        /// Gets or sets the TextField14.
        /// </summary>
        /// 
        /// <value>
        /// The TextField14.
        /// </value>
        [DataMember]
        string TextField14 {get; set;}
        /// <summary>
        /// Gets or sets the TextField15.
        /// </summary>
        /// 
        /// <value>
        /// The TextField15.
        /// </value>
        [DataMember]
        string TextField15 {get; set;}
        /// <summary>
        /// Gets or sets the TextField16.
        /// </summary>
        /// 
        /// <value>
        /// The TextField16.
        /// </value>
        [DataMember]
        string TextField16 {get; set;}
        /// <summary>
        /// Gets or sets the TextField17.
        /// </summary>
        /// 
        /// <value>
        /// The TextField17.
        /// </value>
        [DataMember]
        string TextField17 {get; set;}
        /// <summary>
        /// Gets or sets the TextField18.
        /// </summary>
        /// 
        /// <value>
        /// The TextField18.
        /// </value>
        [DataMember]
        string TextField18 {get; set;}
        /// <summary>
        /// Gets or sets the TextField19.
        /// </summary>
        /// 
        /// <value>
        /// The TextField19.
        /// </value>
        [DataMember]
        string TextField19 {get; set;}
        /// <summary>
        /// Gets or sets the TextField20.
        /// </summary>
        /// 
        /// <value>
        /// The TextField20.
        /// </value>
        [DataMember]
        string TextField20 {get; set;}
        /// <summary>
        /// Gets or sets the TextField21.
        /// </summary>
        /// 
        /// <value>
        /// The TextField21.
        /// </value>
        [DataMember]
        string TextField21 {get; set;}
        /// <summary>
        /// Gets or sets the TextField22.
        /// </summary>
        /// 
        /// <value>
        /// The TextField22.
        /// </value>
        [DataMember]
        string TextField22 {get; set;}
        /// <summary>
        /// Gets or sets the TextField23.
        /// </summary>
        /// 
        /// <value>
        /// The TextField23.
        /// </value>
        [DataMember]
        string TextField23 {get; set;}
        /// <summary>
        /// Gets or sets the TextField24.
        /// </summary>
        /// 
        /// <value>
        /// The TextField24.
        /// </value>
        [DataMember]
        string TextField24 {get; set;}
        /// <summary>
        /// Gets or sets the TextField25.
        /// </summary>
        /// 
        /// <value>
        /// The TextField25.
        /// </value>
        [DataMember]
        string TextField25 {get; set;}
        /// <summary>
        /// Gets or sets the Confidential.
        /// </summary>
        /// 
        /// <value>
        /// The Confidential.
        /// </value>
        [DataMember]
        Nullable<bool> Confidential {get; set;}

        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the Document.
        /// </summary>
        /// 
        /// <value>
        /// The Document.
        /// </value>
        [DataMember]
        Document Document
        {
            get;
            set;
        }

        #endregion
    }
}
