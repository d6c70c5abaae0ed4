/*
 * Holds one legal-description record as a name-to-value store of LegalField entries and exposes it
 * three ways: string properties that read and write named entries, typed readers that parse
 * entries as bool or long, and an IndexLegalField snapshot built from the entries. Entries come
 * into existence only through AddField. Property setters update an entry that already exists and
 * raise PropertyChanged with its name; otherwise they do nothing. Reads of a missing name yield an
 * empty string, false or 0, so a row that was never populated produces an IndexLegalField of empty
 * and default values. Id and DocumentID live outside the store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities.Business
{
  /// <summary>
  /// Each string property uses its own name as the key, so the PropertyChanged argument matches the
  /// property a binding listens to. Names such as OwnerName or TextField1 have no property here and
  /// are reachable only through AddField, LegalFields and IndexField.
  /// </summary>
  public class LegalRow : INotifyPropertyChanged
  {
    /// <summary>
    /// Keys are compared by the SortedList default string comparer, so lookup is case-sensitive
    /// ("City" and "city" are separate entries), and a null name makes ContainsKey or Add throw
    /// ArgumentNullException. Enumeration follows key order, not insertion order.
    /// </summary>
    private SortedList<string, LegalField> _indexLegalFields = new SortedList<string, LegalField>();
    /// <summary>
    /// The getter always returns this one list, and the setter body is empty, so assigning a new
    /// list leaves the row unchanged. Callers change the contents through the returned list or
    /// through AddField.
    /// </summary>
    public SortedList<string, LegalField> LegalFields { 
      get { return _indexLegalFields; }
      set { }
    }
    /// <summary>
    /// Creates a LegalField for a new name and otherwise overwrites the existing entry's Value.
    /// Unlike SetFieldValue it raises no PropertyChanged, so bound views are not told about values
    /// loaded this way. AddField("City", "A") followed by AddField("City", "B") leaves one entry
    /// holding "B".
    /// </summary>
    public void AddField (string fieldName, string value)
    {
      if (!LegalFields.ContainsKey (fieldName)) {
        LegalField lf = new LegalField (fieldName, value);
        LegalFields.Add (fieldName, lf);
      } else LegalFields [fieldName].Value = value;      
    }
    /// <summary>
    /// Returns string.Empty when the name has no entry. Every property getter and
    /// CreateIndexLegalField read through here.
    /// </summary>
    string GetFieldValue (string fieldName)
    {
      if (LegalFields.ContainsKey (fieldName)) {
        return LegalFields [fieldName].Value;
      }
      return string.Empty;
    }
    /// <summary>
    /// Only updates names that already exist: setting City on a row where AddField("City", ...) was
    /// never called changes nothing and raises no event. When an entry is updated, the event fires
    /// on every call, even if the value is the same.
    /// </summary>
    void SetFieldValue (string fieldName, string value)
    {
      if (LegalFields.ContainsKey (fieldName)) {
        LegalFields [fieldName].Value = value;
        // The check covers the case where no handler is subscribed, since invoking a null delegate
        // throws NullReferenceException.
        if (PropertyChanged != null) {
          PropertyChanged (this, new PropertyChangedEventArgs (fieldName));
        }
      }
    }
    /// <summary>
    /// A missing name and text that bool.TryParse rejects both give false, because TryParse leaves
    /// false in the out value on failure. For example, "True" gives true, while "yes", "1" or an
    /// absent entry give false.
    /// </summary>
    public bool GetBoolValue (string key)
    {
      bool value = false;
      if (bool.TryParse (GetFieldValue (key).NullSafeTrim (), out value)) {
        return value;
      }
      return value;
    }
    /// <summary>
    /// Works the same way for 64-bit integers. "42" gives 42, while "4.2", "abc", an empty or
    /// missing entry, or a value beyond long.MaxValue such as "9223372036854775808" all give 0. A
    /// stored 0 therefore cannot be told apart from a failed parse.
    /// </summary>
    public long GetLongValue (string key)
    {
      long value = 0;
      if (long.TryParse (GetFieldValue (key).NullSafeTrim (), out value)) {
        return value;
      }
      return value;
    }

    /// <summary>
    /// Id and DocumentID are plain stored values, not entries in LegalFields, so AddField("Id",
    /// ...) does not change them. Id is copied into IndexField; DocumentID is not.
    /// </summary>
    public Int64 Id { get; set; }
    public Int64 DocumentID { get; set; }
    /// <summary>
    /// Each property below is a thin view over the entry of the same name. Get returns "" when the
    /// entry is absent, and set goes through SetFieldValue, so it needs the entry to exist already.
    /// </summary>
    public string DocLegal { get { return GetFieldValue ("DocLegal"); } set { SetFieldValue ("DocLegal", value); } }
    public string CaseNumber { get { return GetFieldValue ("CaseNumber"); } set { SetFieldValue ("CaseNumber", value); } }
    public string ParcelId { get { return GetFieldValue ("ParcelId"); } set { SetFieldValue ("ParcelId", value); } }
    public string Description { get { return GetFieldValue ("Description"); } set { SetFieldValue ("Description", value); } }
    public string Legal { get { return GetFieldValue ("Legal"); } set { SetFieldValue ("Legal", value); } }
    public string Comment { get { return GetFieldValue ("Comment"); } set { SetFieldValue ("Comment", value); } }
    public string Section { get { return GetFieldValue ("Section"); } set { SetFieldValue ("Section", value); } }
    public string Township { get { return GetFieldValue ("Township"); } set { SetFieldValue ("Township", value); } }
    public string Range { get { return GetFieldValue ("Range"); } set { SetFieldValue ("Range", value); } }
    public string AddressLine1 { get { return GetFieldValue ("AddressLine1"); } set { SetFieldValue ("AddressLine1", value); } }
    public string AddressLine2 { get { return GetFieldValue ("AddressLine2"); } set { SetFieldValue ("AddressLine2", value); } }
    public string StreetNumber { get { return GetFieldValue ("StreetNumber"); } set { SetFieldValue ("StreetNumber", value); } }
    public string StreetName { get { return GetFieldValue ("StreetName"); } set { SetFieldValue ("StreetName", value); } }
    public string StreetSuffix { get { return GetFieldValue ("StreetSuffix"); } set { SetFieldValue ("StreetSuffix", value); } }
    public string StreetDirection { get { return GetFieldValue ("StreetDirection"); } set { SetFieldValue ("StreetDirection", value); } }
    public string City { get { return GetFieldValue ("City"); } set { SetFieldValue ("City", value); } }
    public string State { get { return GetFieldValue ("State"); } set { SetFieldValue ("State", value); } }
    public string Zip { get { return GetFieldValue ("Zip"); } set { SetFieldValue ("Zip", value); } }
    public string PlatBook { get { return GetFieldValue ("PlatBook"); } set { SetFieldValue ("PlatBook", value); } }
    public string PlatPage { get { return GetFieldValue ("PlatPage"); } set { SetFieldValue ("PlatPage", value); } }
    public string FolioNumber { get { return GetFieldValue ("FolioNumber"); } set { SetFieldValue ("FolioNumber", value); } }
    public string FolioType { get { return GetFieldValue ("FolioType"); } set { SetFieldValue ("FolioType", value); } }
    public string Lot { get { return GetFieldValue ("Lot"); } set { SetFieldValue ("Lot", value); } }
    public string Block { get { return GetFieldValue ("Block"); } set { SetFieldValue ("Block", value); } }
    public string Unit { get { return GetFieldValue ("Unit"); } set { SetFieldValue ("Unit", value); } }
    public string Building { get { return GetFieldValue ("Building"); } set { SetFieldValue ("Building", value); } }
    public string Subdivision { get { return GetFieldValue ("Subdivision"); } set { SetFieldValue ("Subdivision", value); } }
    public string Period { get { return GetFieldValue ("Period"); } set { SetFieldValue ("Period", value); } }
    public string Week { get { return GetFieldValue ("Week"); } set { SetFieldValue ("Week", value); } }
    public string Apt { get { return GetFieldValue ("Apt"); } set { SetFieldValue ("Apt", value); } }
    public string Tract { get { return GetFieldValue ("Tract"); } set { SetFieldValue ("Tract", value); } }
    public string Phase { get { return GetFieldValue ("Phase"); } set { SetFieldValue ("Phase", value); } }
    public string LandLot { get { return GetFieldValue ("LandLot"); } set { SetFieldValue ("LandLot", value); } }
    public string District { get { return GetFieldValue ("District"); } set { SetFieldValue ("District", value); } }
    public string PropertySection { get { return GetFieldValue ("PropertySection"); } set { SetFieldValue ("PropertySection", value); } }
    public string Condo { get { return GetFieldValue ("Condo"); } set { SetFieldValue ("Condo", value); } }
    public string SUBID { get { return GetFieldValue ("SUBID"); } set { SetFieldValue ("SUBID", value); } }

    /// <summary>
    /// Raised only from SetFieldValue, with the entry name as PropertyName. AddField and changes to
    /// Id or DocumentID do not raise it.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Every read builds a fresh IndexLegalField from the current entries, so the result is a
    /// snapshot: editing it does not write back to the row, and two reads return two distinct
    /// objects. The empty setter discards assignments.
    /// </summary>
    public IndexLegalField IndexField
    {
      get
      {
        return CreateIndexLegalField ();
      }
      set
      {
      }
    }
    /// <summary>
    /// TemplateId and DocumentLegalLookupID are parsed with GetLongValue. RegisteredLand and the
    /// sixteen flags from NENE to SWSW are parsed with GetBoolValue. Every other member is copied
    /// as a string with GetFieldValue. Names absent from the store become empty strings, false or 0
    /// rather than errors. For example, a row holding only TemplateId "7" and City "Tampa" yields
    /// TemplateId 7, City "Tampa", DocumentLegalLookupID 0, every flag false and every other string
    /// empty.
    /// </summary>
    private IndexLegalField CreateIndexLegalField()
    {
      IndexLegalField indexField =
        new IndexLegalField {
                              Id = this.Id,
                              TemplateId = GetLongValue ("TemplateId"),
                              DocumentLegalLookupID = GetLongValue ("DocumentLegalLookupID"),
                              DocLegal = GetFieldValue ("DocLegal"),
                              CaseNumber = GetFieldValue ("CaseNumber"),
                              ParcelId = GetFieldValue ("ParcelId"),
                              Description = GetFieldValue ("Description"),
                              Legal = GetFieldValue ("Legal"),
                              Comment = GetFieldValue ("Comment"),
                              Section = GetFieldValue ("Section"),
                              Township = GetFieldValue ("Township"),
                              Range = GetFieldValue ("Range"),
                              AddressLine1 = GetFieldValue ("AddressLine1"),
                              AddressLine2 = GetFieldValue ("AddressLine2"),
                              StreetNumber = GetFieldValue ("StreetNumber"),
                              StreetName = GetFieldValue ("StreetName"),
                              StreetSuffix = GetFieldValue ("StreetSuffix"),
                              StreetDirection = GetFieldValue ("StreetDirection"),
                              City = GetFieldValue ("City"),
                              State = GetFieldValue ("State"),
                              Zip = GetFieldValue ("Zip"),
                              PlatBook = GetFieldValue ("PlatBook"),
                              PlatPage = GetFieldValue ("PlatPage"),
                              FolioNumber = GetFieldValue ("FolioNumber"),
                              FolioType = GetFieldValue ("FolioType"),
                              Lot = GetFieldValue ("Lot"),
                              Block = GetFieldValue ("Block"),
                              Unit = GetFieldValue ("Unit"),
                              Building = GetFieldValue ("Building"),
                              OwnerName = GetFieldValue ("OwnerName"),
                              Jurisdiction = GetFieldValue ("Jurisdiction"),
                              LevyCode = GetFieldValue ("LevyCode"),
                              ShortPlatNumber = GetFieldValue ("ShortPlatNumber"),
                              RightOfWay = GetFieldValue ("RightOfWay"),
                              Easement = GetFieldValue ("Easement"),
                              LegalTitle = GetFieldValue ("LegalTitle"),
                              RegisteredLand = GetBoolValue ("RegisteredLand"),
                              NENE = GetBoolValue ("NENE"),
                              NWNE = GetBoolValue ("NWNE"),
                              SENE = GetBoolValue ("SENE"),
                              SWNE = GetBoolValue ("SWNE"),
                              NENW = GetBoolValue ("NENW"),
                              NWNW = GetBoolValue ("NWNW"),
                              SENW = GetBoolValue ("SENW"),
                              SWNW = GetBoolValue ("SWNW"),
                              NESE = GetBoolValue ("NESE"),
                              NWSE = GetBoolValue ("NWSE"),
                              SESE = GetBoolValue ("SESE"),
                              SWSE = GetBoolValue ("SWSE"),
                              NESW = GetBoolValue ("NESW"),
                              NWSW = GetBoolValue ("NWSW"),
                              SESW = GetBoolValue ("SESW"),
                              SWSW = GetBoolValue ("SWSW"),
                              Subdivision = GetFieldValue ("Subdivision"),
                              Period = GetFieldValue ("Period"),
                              Week = GetFieldValue ("Week"),
                              Apt = GetFieldValue ("Apt"),
                              Tract = GetFieldValue ("Tract"),
                              Phase = GetFieldValue ("Phase"),
                              LandLot = GetFieldValue ("LandLot"),
                              District = GetFieldValue ("District"),
                              PropertySection = GetFieldValue ("PropertySection"),
                              Condo = GetFieldValue ("Condo"),
                              SUBID = GetFieldValue ("SUBID"),
                              OwnerAddress1 = GetFieldValue ("OwnerAddress1"),
                              OwnerAddress2 = GetFieldValue ("OwnerAddress2"),
                              OwnerStreetNumber = GetFieldValue ("OwnerStreetNumber"),
                              OwnerStreetDirection = GetFieldValue ("OwnerStreetDirection"),
                              OwnerStreetName = GetFieldValue ("OwnerStreetName"),
                              OwnerStreetSuffix = GetFieldValue ("OwnerStreetSuffix"),
                              OwnerCity = GetFieldValue ("OwnerCity"),
                              OwnerState = GetFieldValue ("OwnerState"),
                              OwnerZip = GetFieldValue ("OwnerZip"),
                              TextField1 = GetFieldValue ("TextField1"),
                              TextField2 = GetFieldValue ("TextField2"),
                              TextField3 = GetFieldValue ("TextField3"),
                              TextField4 = GetFieldValue ("TextField4"),
                              TextField5 = GetFieldValue ("TextField5"),
                              TextField6 = GetFieldValue ("TextField6"),
                              TextField7 = GetFieldValue ("TextField7"),
                              TextField8 = GetFieldValue ("TextField8"),
                              TextField9 = GetFieldValue ("TextField9"),
                              TextField10 = GetFieldValue ("TextField10"),
                              TextField11 = GetFieldValue ("TextField11"),
                              TextField12 = GetFieldValue ("TextField12"),
                              TextField13 = GetFieldValue ("TextField13"),
                              TextField14 = GetFieldValue ("TextField14"),
                              TextField15 = GetFieldValue ("TextField15"),
                              TextField16 = GetFieldValue ("TextField16"),
                              TextField17 = GetFieldValue ("TextField17"),
                              TextField18 = GetFieldValue ("TextField18"),
                              TextField19 = GetFieldValue ("TextField19"),
                              TextField20 = GetFieldValue ("TextField20"),
                              TextField21 = GetFieldValue ("TextField21"),
                              TextField22 = GetFieldValue ("TextField22"),
                              TextField23 = GetFieldValue ("TextField23"),
                              TextField24 = GetFieldValue ("TextField24"),
                              TextField25 = GetFieldValue ("TextField25"),
                              PropertyType = GetFieldValue ("PropertyType"),
                            };

      return indexField;
    }
  }
}
