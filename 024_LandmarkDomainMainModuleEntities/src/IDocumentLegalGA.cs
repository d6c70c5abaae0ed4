namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Landmark.Infrastructure.CrossCutting.Utility;
    
    /// <summary>
    /// There are no comments for IDocumentLegalGA in the schema.
    /// </summary>
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    public interface IDocumentLegalGA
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
        /// Gets or sets the GADocumentId.
        /// </summary>
        /// 
        /// <value>
        /// The GADocumentId.
        /// </value>
        [DataMember]
        Nullable<long> GADocumentId {get; set;}

        #region Navigation Properties
    
        /// <summary>
        /// Gets or sets the DocumentGA.
        /// </summary>
        /// 
        /// <value>
        /// The DocumentGA.
        /// </value>
        [DataMember]
        DocumentGA DocumentGA
        {
            get;
            set;
        }

        #endregion
    }
}
