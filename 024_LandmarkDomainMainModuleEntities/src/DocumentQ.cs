/*
 * Decides, from a shared list of document types, whether a document has every field its type
 * requires and whether it must be verified, and from that whether it belongs in the index queue or
 * the verify queue. ShouldPutDocumentInIndexQ and ShouldPutDocumentInVerifyQ sit on top of
 * ShouldMarkDocumentIndexed and ShouldMarkDocumentVerify. Those look the type up by Id in the
 * static DocumentTypes list and test each configured field through the name-keyed
 * DoesFieldHaveValue and DoesLegalFieldHaveValue switches. Field names are matched after trimming
 * and lowercasing, and a "documentlegal." prefix routes a field to per-legal checks. DocumentTypes
 * must be assigned before any call, and the static IgnoreNameCountCheck flag relaxes the
 * name-count rules of the Document checks. A separate IndexField overload decides whether a
 * keyed-in entry counts as filled, with a looser rule in verify mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using FastMember;
using System.Reflection;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// All members are static, so DocumentTypes and IgnoreNameCountCheck are shared by every caller
    /// in the process, and a change to either affects every later decision. No lookup is cached:
    /// each call scans DocumentTypes again by Id.
    /// </summary>
    public class DocumentQ
    {
        /// <summary>
        /// This is the lookup table for every decision in the class. Each method iterates it
        /// directly, so it must be assigned before the first call; a null list makes foreach throw
        /// NullReferenceException. If two entries share an Id, the first one in list order is the
        /// one used.
        /// </summary>
        public static List<DocumentType> DocumentTypes { get; set; }

        /// <summary>
        /// Finds the first type whose Id equals the document's DocumentTypeId and returns its
        /// SightVerify flag, reading an unset flag as false. A document whose type is not in the
        /// list is reported as not needing sight verification.
        /// </summary>
        public static bool NeedsToBeSightVerified(Document doc)
        {
            foreach (var docType in DocumentTypes)
            {
                if (docType.Id == doc.DocumentTypeId)
                    return docType.SightVerify ?? false;
            }

            return false;
        }

        /// <summary>
        /// Returns null, not an empty sequence, when no document type matches. The indexed and
        /// verified checks read a missing type as one whose document can't be marked either.
        /// </summary>
        public static IEnumerable<DocumentTypeField> GetDocTypeFieldsForDocument(Document doc)
        {
            // Matches on Id only and stops at the first hit. It returns the type's whole
            // DocumentTypeFields collection with no filtering, so callers apply their own Where
            // filters. ShouldMarkDocumentIndexed, GetIndexFields and GetVerifyFields call this
            // several times per decision, and each call is a fresh scan.
            foreach (var docType in DocumentTypes)
            {
                if (docType.Id == doc.DocumentTypeId)
                    return docType.DocumentTypeFields;
            }

            return null;
        }

        /// <summary>
        /// Decides whether one entry field of an IndexField counts as filled. The name is trimmed
        /// and lowercased before matching, so "NameCount " and "namecount" reach the same case. In
        /// verify mode, a field left empty still counts as filled when the stored Document it is
        /// checked against also has no value for it, so an entry that matches a stored blank is
        /// accepted.
        /// </summary>
        public static bool DoesFieldHaveValue(IndexField doc, string fieldName)
        {
            switch (fieldName.NullSafeTrim().ToLower())
            {
                case "namecount":
                    // Example: an entered NameCount of 0 with IsVerifyMode true passes when the
                    // stored NameCount is null or 0, and fails when it is 3. Outside verify mode a
                    // 0 or negative entry always fails. PageCount and both considerations below
                    // follow the same rule.
                    if (doc.NameCount > 0)
                        return true;
                    return doc.IsVerifyMode
                               ? doc.Document.NameCount.GetValueOrDefault() == 0
                               : false;

                case "pagecount":
                    if (doc.PageCount > 0)
                        return true;
                    return doc.IsVerifyMode
                               ? doc.Document.PageCount.GetValueOrDefault() == 0
                               : false;

                case "consideration1":
                    if (doc.Consideration1 > 0)
                        return true;
                    return doc.IsVerifyMode
                               ? doc.Document.Consideration1.GetValueOrDefault() == 0
                               : false;

                case "consideration2":
                    if (doc.Consideration2 > 0)
                        return true;
                    return doc.IsVerifyMode
                               ? doc.Document.Consideration2.GetValueOrDefault() == 0
                               : false;

                // A text field counts when the entered value is not empty or, while verifying,
                // when the stored document's value is empty as well. The same rule repeats for
                // each return-address part and for notes.
                case "returnname":
                    return !doc.ReturnName.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnName.IsEmpty());

                case "returnaddress1":
                    return !doc.ReturnAddress1.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnAddress1.IsEmpty());

                case "returnaddress2":
                    return !doc.ReturnAddress2.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnAddress2.IsEmpty());

                case "returncity":
                    return !doc.ReturnCity.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnCity.IsEmpty());

                case "returnstate":
                    return !doc.ReturnState.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnState.IsEmpty());

                case "returnzip":
                    return !doc.ReturnZip.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.ReturnZip.IsEmpty());

                case "notes":
                    return !doc.Notes.IsEmpty() ||
                           (doc.IsVerifyMode && doc.Document.Notes.IsEmpty());

                // At least one direct name is needed, and direct plus reverse names together must
                // reach NameCount. Example: NameCount 3 with 2 direct and 1 reverse passes (3 >=
                // 3), while 2 direct and 0 reverse fails. This overload does not consult
                // IgnoreNameCountCheck. In verify mode it also passes when the stored document has
                // no entries in DirectNamesIndex.
                case "directnames":
                    return (doc.DirectNames.Count > 0 && doc.DirectNames.Count + doc.ReverseNames.Count >= doc.NameCount) ||
                           (doc.IsVerifyMode && doc.Document.DirectNamesIndex.Count() == 0);

                // Same total rule as directnames, but at least one reverse name is required. The
                // verify-mode fallback reads the stored reverse names.
                case "reversenames":
                    return (doc.ReverseNames.Count > 0 && doc.DirectNames.Count + doc.ReverseNames.Count >= doc.NameCount) ||
                           (doc.IsVerifyMode && doc.Document.DocumentNames.Count(n => n.NameType.GetValueOrDefault() == (int)NameTypes.REVERSE) == 0);

                // Passes with any entered link, or, while verifying, when the stored document's
                // DocLinksIndex is empty.
                case "doclinks":
                    return (doc.DocLinks.Count > 0) ||
                           (doc.IsVerifyMode && doc.Document.DocLinksIndex.Count() == 0);

                // Any other name goes through FastMember and GetProperty using the name exactly as
                // passed in, neither trimmed nor lowercased, and GetProperty matches
                // case-sensitively. The value read is compared with the default for the property's
                // declared type from GetDefaultValue. When the name does not resolve to a property
                // the lookups throw, and the catch turns that into false, so the field counts as
                // empty.
                default:
                    try
                    {
                        // this is if someone makes a field with the same name (more than just case-sensitive) as an existing property
                        // like if there is a field called "IndexNotes" and we don't see "IndexNotes" in the switch above, we will probably
                        // mistake it for the property in this else condition and break/throw an error
                        return ObjectAccessor.Create(doc)[fieldName] != GetDefaultValue(doc.GetType().GetProperty(fieldName).PropertyType);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Gives the default value of a type for the comparison above. For value types this is a
        /// new instance from Activator.CreateInstance, the zeroed value such as 0 for int or false
        /// for bool. For reference types it is null.
        /// </summary>
        static object GetDefaultValue(Type t)
        {
            if (t.IsValueType)
                return Activator.CreateInstance(t);

            return null;
        }

        /// <summary>
        /// Decides whether a stored Document has a value for one configured type field, keyed on
        /// the field's name after trimming and lowercasing. Unlike the IndexField overload there is
        /// no verify-mode leniency, so a value must actually be present. Names with the
        /// "documentlegal." prefix pass when at least one of the document's legals has that part
        /// filled.
        /// </summary>
        public static bool DoesFieldHaveValue(Document doc, DocumentTypeField field)
        {
            switch (field.FieldName.NullSafeTrim().ToLower())
            {
                case "namecount":
                    // Numeric fields read null as 0 and need a value above 0, so 0 and negatives
                    // both count as missing.
                    return (doc.NameCount ?? 0) > 0;

                case "pagecount":
                    return (doc.PageCount ?? 0) > 0;

                case "consideration1":
                    return (doc.Consideration1 ?? 0) > 0;

                case "consideration2":
                    return (doc.Consideration2 ?? 0) > 0;

                // Dates read null as DateTime.MinValue and need something later, so an unset date
                // and one stored as MinValue both count as missing.
                case "acknowledgementdate":
                    return (doc.AcknowledgementDate ?? DateTime.MinValue) > DateTime.MinValue;

                // Both spellings read the same FilingDate property.
                case "filingdatetime":
                case "filingdate":
                    return (doc.FilingDate ?? DateTime.MinValue) > DateTime.MinValue;

                case "returnname":
                    return !doc.ReturnName.IsEmpty();

                case "returnaddress1":
                    return !doc.ReturnAddress1.IsEmpty();

                case "returnaddress2":
                    return !doc.ReturnAddress2.IsEmpty();

                case "returncity":
                    return !doc.ReturnCity.IsEmpty();

                case "returnstate":
                    return !doc.ReturnState.IsEmpty();

                case "returnzip":
                    return !doc.ReturnZip.IsEmpty();

                case "notes":
                    return !doc.Notes.IsEmpty();

                // count tallies every name with a non-empty FullName whatever its NameType, while
                // any records whether some name is DIRECT. NameCount is nullable, and the lifted
                // comparison count >= NameCount is false when it is null, so a null NameCount
                // fails unless IgnoreNameCountCheck is set. Example: names A (DIRECT) and B
                // (REVERSE), both with full names, and NameCount 2 give count 2 and any true, so
                // the result is true. With NameCount 3 the result is false unless the flag is set.
                case "directnames":
                    int count = 0;
                    var any = false;
                    foreach (var docName in doc.DocumentNames)
                    {
                        if (!docName.FullName.IsEmpty())
                            count++;

                        if (docName.NameType == (int)NameTypes.DIRECT)
                            any = true;
                    }
                    return (any && (count >= doc.NameCount || IgnoreNameCountCheck));

                // This mirrors directnames: the count still spans all name types, but at least one
                // REVERSE name is needed.
                case "reversenames":
                    int count2 = 0;
                    var any2 = false;
                    foreach (var docName in doc.DocumentNames)
                    {
                        if (!docName.FullName.IsEmpty())
                            count2++;

                        if (docName.NameType == (int)NameTypes.REVERSE)
                            any2 = true;
                    }
                    return (any2 && (count2 >= doc.NameCount || IgnoreNameCountCheck));

                // Passes on the first reference whose CFNKeyPunch is filled; a document with no
                // references gives false.
                case "doclinks":
                    foreach (var docRef in doc.DocumentReferences)
                    {
                        if (!docRef.CFNKeyPunch.IsEmpty())
                            return true;
                    }
                    return false;

                // Each documentlegal case passes on the first legal with that part filled and is
                // false for a document without legals. ShouldMarkDocumentIndexed removes these
                // names before calling this method and checks legals one at a time through
                // DoesLegalFieldHaveValue instead.
                case "documentlegal.legal":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Legal.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.casenumber":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.CaseNumber.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.parcelid":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.ParcelId.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.description":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Description.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.comment":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Comment.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.section":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Section.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.township":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Township.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.range":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Range.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.addressline1":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.AddressLine1.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.addressline2":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.AddressLine2.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.streetnumber":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.StreetNumber.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.streetname":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.StreetName.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.streetsuffix":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.StreetSuffix.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.streetdirection":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.StreetDirection.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.city":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.City.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.state":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.State.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.zip":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Zip.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.platbook":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.PlatBook.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.platpage":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.PlatPage.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.folionumber":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.FolioNumber.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.foliotype":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.FolioType.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.lot":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Lot.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.block":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Block.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.unit":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Unit.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.building":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Building.IsEmpty())
                            return true;
                    }
                    return false;

                // The startswith key is tested against the same Subdivision value as the plain
                // key.
                case "documentlegal.subdivision":
                case "documentlegal.subdivisionstartswith":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Subdivision.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.period":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Period.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.week":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Week.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.apt":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Apt.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.tract":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Tract.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.phase":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Phase.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.landlot":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.LandLot.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.district":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.District.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.propertysection":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.PropertySection.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.condo":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Condo.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.subid":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.SUBID.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.easement":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Easement.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.jurisdiction":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.Jurisdiction.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.legaltitle":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.LegalTitle.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.levycode":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.LevyCode.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.owneraddress1":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerAddress1.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.owneraddress2":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerAddress2.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownercity":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerCity.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownername":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerName.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerstate":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerState.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerstreetdirection":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerStreetDirection.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerstreetname":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerStreetName.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerstreetnumber":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerStreetNumber.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerstreetsuffix":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerStreetSuffix.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.ownerzip":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.OwnerZip.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.rightofway":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.RightOfWay.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.shortplatnumber":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.ShortPlatNumber.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.textfield1":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.TextField1.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.textfield2":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.TextField2.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.textfield3":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.TextField3.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.textfield4":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.TextField4.IsEmpty())
                            return true;
                    }
                    return false;

                case "documentlegal.textfield5":
                    foreach (var docLegal in doc.DocumentLegals)
                    {
                        if (!docLegal.TextField5.IsEmpty())
                            return true;
                    }
                    return false;

                // Names not listed count as missing, so an unrecognised field marked
                // RequiredForIndexing keeps a document from being marked indexed.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks one legal row for one field. The name is trimmed and lowercased, then every
        /// occurrence of "documentlegal." is removed, so "DocumentLegal.Lot" and a bare "Lot" both
        /// reach the lot case. The cases test the same properties as the documentlegal cases of the
        /// Document overload above, so the two lists need to match for the two checks to agree.
        /// </summary>
        public static bool DoesLegalFieldHaveValue(DocumentLegal legal, DocumentTypeField field)
        {
            switch (field.FieldName.NullSafeTrim().ToLower().Replace("documentlegal.", ""))
            {
                case "legal":
                    return !legal.Legal.IsEmpty();

                case "casenumber":
                    return !legal.CaseNumber.IsEmpty();

                case "parcelid":
                    return !legal.ParcelId.IsEmpty();

                case "description":
                    return !legal.Description.IsEmpty();

                case "comment":
                    return !legal.Comment.IsEmpty();

                case "section":
                    return !legal.Section.IsEmpty();

                case "township":
                    return !legal.Township.IsEmpty();

                case "range":
                    return !legal.Range.IsEmpty();

                case "addressline1":
                    return !legal.AddressLine1.IsEmpty();

                case "addressline2":
                    return !legal.AddressLine2.IsEmpty();

                case "streetnumber":
                    return !legal.StreetNumber.IsEmpty();

                case "streetname":
                    return !legal.StreetName.IsEmpty();

                case "streetsuffix":
                    return !legal.StreetSuffix.IsEmpty();

                case "streetdirection":
                    return !legal.StreetDirection.IsEmpty();

                case "city":
                    return !legal.City.IsEmpty();

                case "state":
                    return !legal.State.IsEmpty();

                case "zip":
                    return !legal.Zip.IsEmpty();

                case "platbook":
                    return !legal.PlatBook.IsEmpty();

                case "platpage":
                    return !legal.PlatPage.IsEmpty();

                case "folionumber":
                    return !legal.FolioNumber.IsEmpty();

                case "foliotype":
                    return !legal.FolioType.IsEmpty();

                case "lot":
                    return !legal.Lot.IsEmpty();

                case "block":
                    return !legal.Block.IsEmpty();

                case "unit":
                    return !legal.Unit.IsEmpty();

                case "building":
                    return !legal.Building.IsEmpty();

                // As in the Document overload, both subdivision keys test Subdivision.
                case "subdivision":
                case "subdivisionstartswith":
                    return !legal.Subdivision.IsEmpty();

                case "period":
                    return !legal.Period.IsEmpty();

                case "week":
                    return !legal.Week.IsEmpty();

                case "apt":
                    return !legal.Apt.IsEmpty();

                case "tract":
                    return !legal.Tract.IsEmpty();

                case "phase":
                    return !legal.Phase.IsEmpty();

                case "landlot":
                    return !legal.LandLot.IsEmpty();

                case "district":
                    return !legal.District.IsEmpty();

                case "propertysection":
                    return !legal.PropertySection.IsEmpty();

                case "condo":
                    return !legal.Condo.IsEmpty();

                case "subid":
                    return !legal.SUBID.IsEmpty();

                case "easement":
                    return !legal.Easement.IsEmpty();

                case "jurisdiction":
                    return !legal.Jurisdiction.IsEmpty();

                case "legaltitle":
                    return !legal.LegalTitle.IsEmpty();

                case "levycode":
                    return !legal.LevyCode.IsEmpty();

                case "owneraddress1":
                    return !legal.OwnerAddress1.IsEmpty();

                case "owneraddress2":
                    return !legal.OwnerAddress2.IsEmpty();

                case "ownercity":
                    return !legal.OwnerCity.IsEmpty();

                case "ownername":
                    return !legal.OwnerName.IsEmpty();

                case "ownerstate":
                    return !legal.OwnerState.IsEmpty();

                case "ownerstreetdirection":
                    return !legal.OwnerStreetDirection.IsEmpty();

                case "ownerstreetname":
                    return !legal.OwnerStreetName.IsEmpty();

                case "ownerstreetnumber":
                    return !legal.OwnerStreetNumber.IsEmpty();

                case "ownerstreetsuffix":
                    return !legal.OwnerStreetSuffix.IsEmpty();

                case "ownerzip":
                    return !legal.OwnerZip.IsEmpty();

                case "rightofway":
                    return !legal.RightOfWay.IsEmpty();

                case "shortplatnumber":
                    return !legal.ShortPlatNumber.IsEmpty();

                case "textfield1":
                    return !legal.TextField1.IsEmpty();

                case "textfield2":
                    return !legal.TextField2.IsEmpty();

                case "textfield3":
                    return !legal.TextField3.IsEmpty();

                case "textfield4":
                    return !legal.TextField4.IsEmpty();

                case "textfield5":
                    return !legal.TextField5.IsEmpty();

                // Unknown names count as filled here, the opposite of the Document overload. This
                // matters because a legal with a template type is checked against that type's
                // whole field list, document-level fields included. Those names, such as
                // namecount, land in this default and do not block the legal.
                default:
                    return true;
            }
        }

        /// <summary>
        /// A document of a known type is indexed only when all three checks pass: every required
        /// document-level field, every required field on each legal, and the name count check.
        /// </summary>
        public static bool ShouldMarkDocumentIndexed(Document doc)
        {
            // This is the document-level pass, using the type's fields that lack the
            // documentlegal. prefix. An unknown type leaves fields null, so allGood starts false
            // and the method returns false without checking legals or names.
            var fields = GetDocTypeFieldsForDocument(doc)?.Where(t => !t.FieldName.NullSafeTrim().ToLower().StartsWith("documentlegal."));
            // Only fields flagged RequiredForIndexing are tested, so optional fields never block.
            // An empty field list gives true.
            var allGood = fields != null && !fields.Any(x => x.RequiredForIndexing && !DoesFieldHaveValue(doc, x));

            if (allGood)
            {
                // A document with no legals skips this loop, so it has no legal checks to fail.
                foreach (var legal in doc.DocumentLegals)
                {
                    // GetDocTypeFieldsForDocument cannot return null here, because allGood being
                    // true means the type was found above. By default each legal is checked
                    // against the prefixed fields of the document's own type.
                    fields = GetDocTypeFieldsForDocument(doc).Where(t => t.FieldName.NullSafeTrim().ToLower().StartsWith("documentlegal."));
                    // A legal with a positive TemplateId naming a known type is checked against
                    // that type's full field list instead, with no prefix filter. A null or
                    // non-positive TemplateId, or one not in DocumentTypes, falls back to the
                    // document's type. The Any test is what keeps FirstOrDefault below from
                    // returning null.
                    if (legal.TemplateId > 0 && DocumentTypes.Any(t => t.Id == legal.TemplateId.GetValueOrDefault()))
                    {
                        fields = DocumentTypes.FirstOrDefault(t => t.Id == legal.TemplateId.GetValueOrDefault()).DocumentTypeFields;
                    }

                    // Once one legal fails, allGood stays false, and the && then skips the Any for
                    // the remaining legals.
                    allGood = allGood && !fields.Any(x => x.RequiredForIndexing && !DoesLegalFieldHaveValue(legal, x));
                }
            }

            // The name-count check runs only when every field check passed and the document's type
            // has a field named namecount, whether or not it is RequiredForIndexing. The name
            // match is case-insensitive but not trimmed.
            if (allGood)
            {
                // This reads the full field list of the document's own type.
                if (GetDocTypeFieldsForDocument(doc).Any(x => string.Equals(x.FieldName, "namecount", StringComparison.CurrentCultureIgnoreCase)))
                {
                    // is name count different from how many names we pulled off the document?
                    if (doc.NameCount.GetValueOrDefault(0) != doc.DocumentNames.Count)
                    {
                        // A null NameCount is read as 0 and compared with the total of all
                        // DocumentNames, direct and reverse alike. Example: NameCount 3 with 2
                        // names returns false, while a null NameCount with no names passes. When
                        // IgnoreNameCountCheck is set, the mismatch does not fail the document.
                        if (!IgnoreNameCountCheck)
                            return false;
                    }
                }
            }
            // Reaching here means either all checks passed, or allGood was already false from the
            // field or legal checks.
            return allGood;
        }

        /// <summary>
        /// Verification is skipped only when the type is known, no field of it is marked
        /// BlindKeyVerify and the type does not require sight verification.
        /// </summary>
        public static bool ShouldMarkDocumentVerify(Document doc)
        {
            // The null-conditional makes Any produce a nullable bool, and comparing it with false
            // turns an unknown type (null) into false. ShouldPutDocumentInVerifyQ therefore queues
            // such a document. A BlindKeyVerify left null is read as false. Example: a known type
            // with no BlindKeyVerify field and SightVerify false returns true.
            return GetDocTypeFieldsForDocument(doc)?.Any(x => x.BlindKeyVerify.GetValueOrDefault()) == false &&
                   !NeedsToBeSightVerified(doc);
        }

        /// <summary>
        /// Returns null for an unknown type. Otherwise it returns the names of fields flagged
        /// RequiredForIndexing, untrimmed and in their stored casing. The result is a deferred LINQ
        /// query over the type's field collection, so it is evaluated each time it is enumerated.
        /// </summary>
        public static IEnumerable<string> GetIndexFields(Document doc)
        {
            if (GetDocTypeFieldsForDocument(doc) == null)
                return null;

            if (GetDocTypeFieldsForDocument(doc).Where(x => x.RequiredForIndexing) == null)
                return null;

            return GetDocTypeFieldsForDocument(doc).Where(x => x.RequiredForIndexing).Select(x => x.FieldName);
        }

        /// <summary>
        /// Has the same shape as GetIndexFields but selects fields whose BlindKeyVerify is true; a
        /// null or false flag leaves a field out.
        /// </summary>
        public static IEnumerable<string> GetVerifyFields(Document doc)
        {
            if (GetDocTypeFieldsForDocument(doc) == null)
                return null;

            if (GetDocTypeFieldsForDocument(doc).Where(x => x.BlindKeyVerify.HasValue && x.BlindKeyVerify.Value) == null)
                return null;

            return GetDocTypeFieldsForDocument(doc).Where(x => x.BlindKeyVerify.HasValue && x.BlindKeyVerify.Value).Select(x => x.FieldName);
        }

        /// <summary>
        /// A type flagged ForceIntoIndexQueue sends every document of that type to the index queue,
        /// even one that would pass ShouldMarkDocumentIndexed. Otherwise a document goes in when it
        /// cannot be marked indexed.
        /// </summary>
        public static bool ShouldPutDocumentInIndexQ(Document doc)
        {
            var result = false;

            // A DocumentTypeId of 0 or below skips the force lookup. An unknown type leaves result
            // false, yet such a document still goes in, because ShouldMarkDocumentIndexed is false
            // for it.
            if (doc.DocumentTypeId > 0)
            {
                var docType = DocumentTypes.Where(x => x.Id == doc.DocumentTypeId).FirstOrDefault();
                result = docType != null && docType.ForceIntoIndexQueue.GetValueOrDefault();
            }

            // When result is true the || short-circuits and the indexing checks do not run.
            return result || !ShouldMarkDocumentIndexed(doc);
        }

        /// <summary>
        /// This is the exact inverse of ShouldMarkDocumentVerify, so a document whose type is
        /// unknown, has a BlindKeyVerify field or needs sight verification lands in the verify
        /// queue.
        /// </summary>
        public static bool ShouldPutDocumentInVerifyQ(Document doc)
        {
            return !ShouldMarkDocumentVerify(doc);
        }

        /// <summary>
        /// Defaults to false. When set, a short or missing name count no longer fails the
        /// directnames and reversenames checks of the Document overload, nor the
        /// NameCount-versus-names comparison in ShouldMarkDocumentIndexed; the IndexField overload
        /// does not read it. Because it is static, it applies to every caller at once.
        /// </summary>
        public static bool IgnoreNameCountCheck { get; set; }
    }
}
