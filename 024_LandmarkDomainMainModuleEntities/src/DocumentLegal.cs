/*
 * Holds one legal-description record of a document as a change-tracked entity that can be
 * serialized as a data contract, and derives display text and tax shares from its stored columns.
 * Apart from Id, each stored column's setter runs the same steps in order: stop if the value is
 * equal, pass the old and new values to PublishChanged, record the old value with the
 * ObjectChangeTracker, assign, then call OnPropertyChanged, which can mark the record Modified and
 * Dirty. The Document navigation property and the DocumentId key are kept in step through
 * FixupDocument. FixupDocument also moves the record between documents' DocumentLegals
 * collections, and it does nothing while IsDeserializing is set. Computed members reinterpret
 * stored columns. SalePrice and TaxableAmount parse Period and Week, sixteen nullable flags feed
 * the quarter properties and the Quarter label, and CalculateLegalDocDescription fills a
 * placeholder template into DocLegal.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using Landmark.Infrastructure.CrossCutting.Utility;
    using System;
    using System.Collections.Generic;
    using FENRIZA.Domain.Core.Entities;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public partial class DocumentLegal : Publisher
        , IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentLegal
    {
        /// <summary>
        /// Shows the record as its DocLegal text, trimmed, which is the output
        /// CalculateLegalDocDescription stores there. A record whose template was never rendered
        /// shows whatever DocLegal already holds. It relies on NullSafeTrim handling a DocLegal
        /// that is null.
        /// </summary>
        public override string ToString()
        {
            return this.DocLegal.NullSafeTrim();
        }

        /// <summary>
        /// Formats ParcelId for display. A trimmed value of exactly 17 characters is cut into
        /// groups of 2, 2, 2, 2, 2, 3 and 4 characters joined by hyphens, so "12345678901234567"
        /// becomes "12-34-56-78-90-123-4567". A value of any other length, including an
        /// eight-character one, is returned trimmed but otherwise unchanged.
        /// </summary>
        public String ParcelIdWithDashes
        {
            get
            {
                // Relies on NullSafeTrim returning a string, because Length is read from the
                // result without a null check.
                String value = ParcelId.NullSafeTrim();

                // The length test protects the Substring calls below. The last slice ends at index
                // 17, so a shorter string would throw ArgumentOutOfRangeException and a longer one
                // would silently lose its tail.
                if (value.Length != 17)
                {
                    // this is needed for personal property that are only 1 parcelId
                    return value;
                }
                else
                {
                    // Offsets 0, 2, 4, 6 and 8 each take two characters, offset 10 takes three and
                    // offset 13 takes the final four. The seven groups cover all 17 characters
                    // with six hyphens between them, giving a 23-character result.
                    return value.Substring(0, 2) + "-" + value.Substring(2, 2) + "-" + value.Substring(4, 2) + "-" + value.Substring(6, 2) + "-" + value.Substring(8, 2) + "-" + value.Substring(10, 3) + "-" + value.Substring(13, 4);
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Removes every hyphen from the trimmed ParcelId. For example, "12-34-56-78-90-123-4567"
        /// reads back as the 17-character "12345678901234567", which is the length
        /// ParcelIdWithDashes formats. Spaces or other separators inside the value are left in
        /// place.
        /// </summary>
        public String ParcelIdNoDashes
        {
            get
            {
                return ParcelId.NullSafeTrim().Replace("-", "");
            }
            set
            {
            }
        }

        /// <summary>
        /// A plain field-backed property with no DataMember attribute. It is therefore not written
        /// by data-contract serialization, and assigning it neither calls the change tracker nor
        /// raises PropertyChanged. A value set before serialization is gone after a round trip.
        /// </summary>
        public DocumentType TemplateDocType
        {
            get { return _templateDocumentType; }
            set { _templateDocumentType = value; }
        }

        private DocumentType _templateDocumentType;
        /// <summary>
        /// The attribute above applies to DocFeeCrossRefLookup, so the Guid is serialized. As an
        /// auto-property, though, assigning it bypasses PublishChanged, the change tracker and
        /// OnPropertyChanged, so a new Guid never marks the record Modified.
        /// </summary>
        [DataMember]
        public Guid DocFeeCrossRefLookup { get; set; }

        /// <summary>
        /// An auto-property without DataMember. Data-contract serialization is opt-in, so the value
        /// is dropped when the entity is serialized, and changes are neither tracked nor announced.
        /// It is separate from the stored, tracked GroupNumber and Sequence columns.
        /// </summary>
        public int GroupSequence { get; set; }

        /// <summary>
        /// An alias for ParcelId. Both accessors go through ParcelId, so a write here is published,
        /// recorded and announced under the name "ParcelId", never "ParcelIdJ".
        /// </summary>
        public string ParcelIdJ
        {
            get { return ParcelId; }
            set { ParcelId = value; }
        }

        /// <summary>
        /// Keeps its text in TextField5, the same column CaseNumberMaskFreeForm parses as a
        /// boolean, so writing either one overwrites the other. After ShortSubdivision = "Oak
        /// Hills", CaseNumberMaskFreeForm reads false; after CaseNumberMaskFreeForm = true,
        /// ShortSubdivision reads "True". Change notifications arrive as "TextField5".
        /// </summary>
        public string ShortSubdivision
        {
            get
            {
                return TextField5;
            }
            set
            {
                TextField5 = value;
            }
        }

        /// <summary>
        /// True only when the trimmed ParcelId is exactly eight characters long and begins with
        /// "4200", for example "42001234". A 17-character id, an eight-character id with a
        /// different start, or an empty id gives false. The flag is recomputed on every read, so it
        /// follows ParcelId changes at once, but it raises no PropertyChanged of its own.
        /// </summary>
        public bool PERSONAL_PROPERTY_FLAG
        {
            get
            {
                // Trims twice, once for each test. Leading or trailing spaces therefore never
                // change the outcome, while inner characters count toward the eight.
                if (ParcelId.NullSafeTrim().Length == 8 && ParcelId.NullSafeTrim().StartsWith("4200"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Keeps the sale price as text in the Period column. The getter parses Period under the
        /// current culture, so a missing or non-numeric Period reads as 0 instead of throwing;
        /// where the decimal separator is a period, "250000.50" reads as 250000.50. The setter
        /// writes value.ToString() in the same culture, and the change is tracked and announced as
        /// "Period".
        /// </summary>
        public decimal SalePrice{
            get
            {
                decimal trysalePrice;

                // TryParse leaves trysalePrice at zero when Period is null, empty or not a number,
                // which is why its return value is ignored. Text written under a culture with a
                // different decimal separator can parse to a different amount or to 0.
                decimal.TryParse(Period, out trysalePrice);

                return trysalePrice;
            }
            set
            {
                // Writing through the Period setter means an unchanged price produces no tracked
                // change, because the formatted text compares equal to the stored text.
                Period = value.ToString();
            }
        }

        /// <summary>
        /// The same text-backed pattern as SalePrice, applied to the Week column.
        /// GetReetStep3TaxableSellingPrice parses Week the same way, so after TaxableAmount = 50000
        /// the step-3 share calculation divides 50000 by the transaction total.
        /// </summary>
        public decimal TaxableAmount
        {
            get
            {
                decimal tryTaxableAmount;

                // An unparsable or empty Week yields 0, and that 0 also becomes the numerator of
                // GetReetStep3PercentofSale.
                decimal.TryParse(Week, out tryTaxableAmount);

                return tryTaxableAmount;
            }
            set
            {
                Week = value.ToString();
            }
        }
        /// <summary>
        /// A boolean stored as text in TextField5. bool.TryParse accepts "True" or "False" in any
        /// letter case; anything else reads as false, including a subdivision name written there
        /// through ShortSubdivision. The setter writes "True" or "False" through TextField5's
        /// tracked setter.
        /// </summary>
        public bool CaseNumberMaskFreeForm
        {
            get
            {
                var value = false;

                // On a failed parse, TryParse leaves value false, which matches the initial value
                // above, so the result is false whenever the text is not a boolean.
                bool.TryParse(TextField5, out value);

                return value;
            }
            set
            {
                // bool.ToString produces "True" or "False", which the getter reads back, so the
                // boolean survives a set-then-get round trip unless ShortSubdivision writes to
                // TextField5 in between.
                TextField5 = value.ToString();
            }
        }

        /// <summary>
        /// An alias for CaseNumber with no formatting of its own. Reads and writes reach the same
        /// field and tracked setter, and notifications use the name "CaseNumber".
        /// </summary>
        public string CaseNumberOptionalMask
        {
            get
            {
                return CaseNumber;
            }
            set
            {
                CaseNumber = value;
            }
        }
        /// <summary>
        /// An alias for City. Assignments pass through City's tracked setter and notify "City", and
        /// the "{City}" placeholder in CalculateLegalDocDescription shows a value that was set
        /// through Town.
        /// </summary>
        public string Town
        {
            get { return City; }
            set { City = value; }
        }

        /// <summary>
        /// Quarter aggregate: true only when NENE, NWNE, SENE and SWNE are all true. A null flag
        /// counts as false through GetValueOrDefault, so a group with any unset flag reads false.
        /// NW, SE and SW repeat the pattern over their own four flags, and N, S, E and W are built
        /// from pairs of these quarters.
        /// </summary>
        public bool NE
        {
            get { return (NENE.GetValueOrDefault() && NWNE.GetValueOrDefault() && SENE.GetValueOrDefault() && SWNE.GetValueOrDefault()); }
            set
            {
                // These are four separate tracked writes. Each flag that actually changes
                // publishes, records its original and raises its own PropertyChanged, while the
                // aggregate NE raises no notification under its own name. Setting NE to false
                // clears the whole group.
                NENE = value;
                NWNE = value;
                SENE = value;
                SWNE = value;
            }
        }

        /// <summary>
        /// Aggregate over NENW, NWNW, SENW and SWNW. If three are true and SWNW is null, NW reads
        /// false, and Quarter then falls through to report the first single flag that is set.
        /// </summary>
        public bool NW
        {
            get { return (NENW.GetValueOrDefault() && NWNW.GetValueOrDefault() && SENW.GetValueOrDefault() && SWNW.GetValueOrDefault()); }
            set
            {
                // Writes all four NW flags in turn, so NW = true sets exactly these four and
                // leaves the other twelve flags as they were.
                NENW = value;
                NWNW = value;
                SENW = value;
                SWNW = value;
            }
        }

        /// <summary>
        /// Aggregate over NESE, NWSE, SESE and SWSE, computed like NE. It is half of S and half of
        /// E, so setting either of those writes these four flags.
        /// </summary>
        public bool SE
        {
            get { return (NESE.GetValueOrDefault() && NWSE.GetValueOrDefault() && SESE.GetValueOrDefault() && SWSE.GetValueOrDefault()); }
            set
            {
                // Each write goes through a flag setter, so setting SE to a value it already holds
                // raises nothing, because every flag's equality check stops the write.
                NESE = value;
                NWSE = value;
                SESE = value;
                SWSE = value;
            }
        }

        /// <summary>
        /// Aggregate over NESW, NWSW, SESW and SWSW, and half of both S and W. Setting SW to false
        /// clears only these four flags.
        /// </summary>
        public bool SW
        {
            get { return (NESW.GetValueOrDefault() && NWSW.GetValueOrDefault() && SESW.GetValueOrDefault() && SWSW.GetValueOrDefault()); }
            set
            {
                // The order of these writes is the order in which handlers see the flags change.
                // While SESW's handler runs, SWSW still holds its old value.
                NESW = value;
                NWSW = value;
                SESW = value;
                SWSW = value;
            }
        }

        /// <summary>
        /// Half aggregate: true only when NE and NW are both true, which means all eight flags
        /// ending in NE or NW are set. N = true sets those eight; N = false clears them and leaves
        /// the south flags alone.
        /// </summary>
        public bool N
        {
            get
            {
                // Both quarter getters re-read their flags on every call, so N follows flag
                // changes immediately.
                if (NE && NW)
                    return true;
                else
                    return false;
            }
            set
            {
                // NE is written before NW. A PropertyChanged handler that reacts to NENE therefore
                // still sees the NW flags at their old values.
                NE = value;
                NW = value;
            }
        }

        /// <summary>
        /// True when SE and SW are both complete. Setting it writes the eight flags ending in SE or
        /// SW, SE's four first.
        /// </summary>
        public bool S
        {
            get
            {
                if (SE && SW)
                    return true;
                else
                    return false;
            }
            set
            {
                // As in N, the first quarter is written in full before the second.
                SE = value;
                SW = value;
            }
        }
        /// <summary>
        /// East half built from SE and NE, so it shares NE's flags with N and SE's flags with S. E
        /// = true sets NENE, NWNE, SENE, SWNE, NESE, NWSE, SESE and SWSE. Because Quarter tests N
        /// and S first, an east half that also completes the north or south half is reported as "N"
        /// or "S".
        /// </summary>
        public bool E
        {
            get
            {
                if (SE && NE)
                    return true;
                else
                    return false;
            }
            set
            {
                // SE is written before NE. Setting E to false also clears the flags that N or S
                // depended on, so those aggregates turn false as well.
                SE = value;
                NE = value;
            }
        }
        /// <summary>
        /// West half from SW and NW, the mirror of E over the flags ending in SW or NW. It overlaps
        /// S through SW and N through NW.
        /// </summary>
        public bool W
        {
            get
            {
                if (SW && NW)
                    return true;
                else
                    return false;
            }
            set
            {
                // Writes the four SW flags, then the four NW flags.
                SW = value;
                NW = value;
            }
        }

        /// <summary>
        /// Sums up the sixteen flags as a single label and parses such a label back into flags.
        /// CalculateLegalDocDescription inserts the getter's result for "{Quarter}".
        /// </summary>
        public string Quarter
        {
            // Returns the first match in a fixed priority order: the halves N, S, E and W, then
            // the quarters NE, NW, SE and SW, then each single flag grouped by quarter. Only one
            // label is returned even when several areas are set. If NE and SE are full and NW and
            // SW are empty, the result is "E". If only NENE and SESW are set, the result is "NE
            // NE" and SESW is not reported.
            get
            {
                // Halves are tested first, so a complete north half comes back as "N" rather than
                // "NE" or "NW".
                if (N)
                    return "N";
                if (S)
                    return "S";
                if (E)
                    return "E";
                if (W)
                    return "W";
                // Quarters are reached only when no half is complete. An NE group with all four
                // flags set yields "NE" rather than "NE NE".
                if (NE)
                    return "NE";
                if (NW)
                    return "NW";
                if (SE)
                    return "SE";
                if (SW)
                    return "SW";

                // From here each nullable flag is compared with true, so null and false both fall
                // through. The groups run NE, NW, SE and SW, and within each group the flags are
                // checked in the same NE, NW, SE, SW order.
                if (NENE == true)
                    return "NE NE";
                if (NWNE == true)
                    return "NW NE";
                if (SENE == true)
                    return "SE NE";
                if (SWNE == true)
                    return "SW NE";

                if (NENW == true)
                    return "NE NW";
                if (NWNW == true)
                    return "NW NW";
                if (SENW == true)
                    return "SE NW";
                if (SWNW == true)
                    return "SW NW";

                if (NESE == true)
                    return "NE SE";
                if (NWSE == true)
                    return "NW SE";
                if (SESE == true)
                    return "SE SE";
                if (SWSE == true)
                    return "SW SE";

                if (NESW == true)
                    return "NE SW";
                if (NWSW == true)
                    return "NW SW";
                if (SESW == true)
                    return "SE SW";
                if (SWSW == true)
                    return "SW SW";

                // Reached only when none of the sixteen flags is true, whether they are false or
                // null.
                return "";
            }
            // Parses a label back into flags. It starts by clearing all sixteen, so each value
            // replaces the previous selection instead of adding to it. An empty or unrecognised
            // label therefore leaves every flag false.
            set
            {
                // Clearing N, S, E and W writes false to NE, NW, SE and SW twice over, which
                // covers all sixteen flags. Only a flag that was null or true actually changes and
                // records its original; flags already false are stopped by their setters' equality
                // check on the second pass.
                N = false;
                S = false;
                E = false;
                W = false;

                // The cases are lower-case, so matching depends on NullSafeTrimToLower normalising
                // the value first. Every label the getter can return parses back to the same
                // label: setting "SE NW" sets SENW alone, and reading Quarter then gives "SE NW".
                switch (value.NullSafeTrimToLower())
                {
                    // A half label writes eight flags through the matching half property; "n" sets
                    // every flag of NE and NW, and reading Quarter then gives "N".
                    case "n":
                        N = true;
                        break;
                    case "s":
                        S = true;
                        break;
                    case "e":
                        E= true;
                        break;
                    case "w":
                        W = true;
                        break;
                    // A quarter label writes the four flags of that quarter; "ne" sets NENE, NWNE,
                    // SENE and SWNE.
                    case "ne":
                        NE = true;
                        break;
                    case "nw":
                        NW = true;
                        break;
                    case "se":
                        SE = true;
                        break;
                    case "sw":
                        SW = true;
                        break;

                    // Each single-flag label is accepted in two forms: the spaced form the getter
                    // produces, and the same letters run together.
                    case "ne ne":
                    case "nene":
                        NENE = true;
                        break;
                    case "nw ne":
                    case "nwne":
                        NWNE = true;
                        break;
                    case "se ne":
                    case "sene":
                        SENE = true;
                        break;
                    case "sw ne":
                    case "swne":
                        SWNE = true;
                        break;

                    // The NW group of single flags follows the same two-spelling rule as the NE
                    // group above.
                    case "ne nw":
                    case "nenw":
                        NENW = true;
                        break;
                    case "nw nw":
                    case "nwnw":
                        NWNW = true;
                        break;
                    case "se nw":
                    case "senw":
                        SENW = true;
                        break;
                    case "sw nw":
                    case "swnw":
                        SWNW = true;
                        break;

                    // The SE group of single flags; for example "sese" and "se se" both select
                    // SESE only.
                    case "ne se":
                    case "nese":
                        NESE = true;
                        break;
                    case "nw se":
                    case "nwse":
                        NWSE = true;
                        break;
                    case "se se":
                    case "sese":
                        SESE = true;
                        break;
                    case "sw se":
                    case "swse":
                        SWSE = true;
                        break;

                    // The SW group. A value that matches no case at all, such as "northeast",
                    // falls out of the switch with every flag already cleared.
                    case "ne sw":
                    case "nesw":
                        NESW = true;
                        break;
                    case "nw sw":
                    case "nwsw":
                        NWSW = true;
                        break;
                    case "se sw":
                    case "sesw":
                        SESW = true;
                        break;
                    case "sw sw":
                    case "swsw":
                        SWSW = true;
                        break;
                }
            }
        }
        
        #region Primitive Properties
    
        /// <summary>
        /// The primary key. Unlike the other columns it records no original value. Once change
        /// tracking is enabled, only a record in the Added state may change its Id; any other state
        /// raises InvalidOperationException. Assigning the current value never throws, because the
        /// equality check comes first.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    // The key may be changed freely while tracking is off, for example during
                    // deserialization before OnDeserializedMethod turns tracking on.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        /// <summary>
        /// Foreign key to the owning Document, nullable so that a legal can exist without a parent.
        /// This setter and FixupDocument keep it consistent with the Document navigation property:
        /// assigning Document writes Document.Id here, and assigning a different key here detaches
        /// Document.
        /// </summary>
        [DataMember]
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                // Every tracked setter starts with this equality test, so writing the value
                // already held costs nothing and raises nothing. For nullable keys, null equals
                // null and 5 equals 5 through the lifted comparison.
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    // When the old value is null, a typed default is recorded instead of null. The
                    // declared type is compared with each TypeExtensions nullable type in turn,
                    // and the first match supplies DateTime.MinValue, false, or a zero of Int32,
                    // Int64, Int16 or Decimal. If no comparison matches, nothing is recorded for
                    // this change.
                    if (!_documentId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        Type declaredType = _documentId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DocumentId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DocumentId", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DocumentId", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DocumentId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DocumentId", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    // This is skipped while IsDeserializing is set, so a DocumentId read from the
                    // stream never detaches a Document that has already been deserialized.
                    if (!IsDeserializing)
                    {
                        // A Document whose Id differs from the new key is detached. Setting
                        // Document to null runs FixupDocument, which removes this legal from that
                        // document's DocumentLegals and assigns DocumentId = null, re-entering
                        // this setter. The outer call then continues and stores the new key. With
                        // Document.Id 5 and DocumentId set to 7, the inner call stores null and
                        // the outer call stores 7.
                        if (Document != null && Document.Id != value)
                        {
                            Document = null;
                        }
                    }
                    // The assignment comes after the detach on purpose. The re-entrant write of
                    // null has already run, so the new key is the value left in place.
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        /// <summary>
        /// Free-text legal description, inserted wherever a template contains "{Legal}". It is
        /// separate from DocLegal, which holds the rendered result. Text is compared ordinally, so
        /// a change that only alters letter case still counts as an edit and is recorded.
        /// </summary>
        [DataMember]
        public string Legal
        {
            get { return _legal; }
            set
            {
                // String columns compare with the string equality operator, so null and "" are
                // different values. Changing null to "" records a change and raises
                // PropertyChanged.
                if (_legal != value)
                {
                    PublishChanged("Legal", _legal, value);
                    if (_legal == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _legal.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Legal", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Legal", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Legal", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Legal", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Legal", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Legal", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Legal", _legal);
                    _legal = value;
                    OnPropertyChanged("Legal");
                }
            }
        }
        private string _legal;
    
        /// <summary>
        /// Reached both directly and through the CaseNumberOptionalMask alias. Both paths land in
        /// this setter, so the tracker and subscribers see a single "CaseNumber" column. Its value
        /// fills "{CaseNumber}" in templates.
        /// </summary>
        [DataMember]
        public string CaseNumber
        {
            get { return _caseNumber; }
            set
            {
                if (_caseNumber != value)
                {
                    PublishChanged("CaseNumber", _caseNumber, value);
                    if (_caseNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _caseNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("CaseNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("CaseNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("CaseNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("CaseNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("CaseNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("CaseNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("CaseNumber", _caseNumber);
                    _caseNumber = value;
                    OnPropertyChanged("CaseNumber");
                }
            }
        }
        private string _caseNumber;
    
        /// <summary>
        /// Raw parcel identifier as stored. ParcelIdWithDashes, ParcelIdNoDashes, ParcelIdJ and
        /// PERSONAL_PROPERTY_FLAG all derive from it on each read. Only this setter records
        /// history, and the derived properties raise no notification of their own when it changes.
        /// </summary>
        [DataMember]
        public string ParcelId
        {
            get { return _parcelId; }
            set
            {
                if (_parcelId != value)
                {
                    PublishChanged("ParcelId", _parcelId, value);
                    if (_parcelId == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _parcelId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ParcelId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ParcelId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ParcelId", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ParcelId", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ParcelId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ParcelId", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("ParcelId", _parcelId);
                    _parcelId = value;
                    OnPropertyChanged("ParcelId");
                }
            }
        }
        private string _parcelId;
    
        /// <summary>
        /// Non-nullable, so the old value is passed straight to RecordOriginalValue without the
        /// null handling the nullable columns need. Before anything assigns it, the value is 0.
        /// </summary>
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        /// <summary>
        /// The getter never exposes an unset date. While the field still holds default(DateTime),
        /// each read returns DateTime.Now, so two reads can differ, and serializing an unset record
        /// writes the current time. The field itself stays at its default until something assigns
        /// it.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                if (_createDate == new System.DateTime())
                {
                    return DateTime.Now;
                }
                return _createDate;
            }
            set
            {
                // The setter compares against the raw field rather than the getter. Assigning
                // DateTime.Now to an unset record is therefore treated as a change and recorded.
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    
        /// <summary>
        /// Nullable user id of the last editor. When it moves from null to a value, the original
        /// passed to the tracker comes from the declared-type checks rather than being null.
        /// </summary>
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (!_modifyByUserId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        Type declaredType = _modifyByUserId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyByUserId", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        /// <summary>
        /// A nullable date that the getter never returns as null: a null field reads as
        /// DateTime.Now, so HasValue on the result is always true. The setter compares and stores
        /// against the field, so the column can still be cleared.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get 
            {
                // Only the field's null state is tested. A stored date, however old, is returned
                // as it is.
                if (_modifyDate == null)
                {
                    return (DateTime?)DateTime.Now;
                }
                return _modifyDate; 
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (!_modifyDate.HasValue && typeof(Nullable<System.DateTime>) != typeof(string))
                    {
                        Type declaredType = _modifyDate.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ModifyDate", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        /// <summary>
        /// Holds the rendered legal text. CalculateLegalDocDescription writes it through this
        /// setter, so rendering counts as a tracked change, and ToString returns it trimmed.
        /// Rendering the same output again writes nothing.
        /// </summary>
        [DataMember]
        public string DocLegal
        {
            get { return _docLegal; }
            set
            {
                if (_docLegal != value)
                {
                    PublishChanged("DocLegal", _docLegal, value);
                    if (_docLegal == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _docLegal.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DocLegal", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DocLegal", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DocLegal", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DocLegal", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DocLegal", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DocLegal", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("DocLegal", _docLegal);
                    _docLegal = value;
                    OnPropertyChanged("DocLegal");
                }
            }
        }
        private string _docLegal;
    
        /// <summary>
        /// Fills "{Description}". Text is stored exactly as given, untrimmed, so leading or
        /// trailing spaces survive into the rendered DocLegal.
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (_description == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _description.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Description", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Description", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Description", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Description", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Description", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        /// <summary>
        /// Fills "{Comment}" and is one of the eight columns IsBlankTalnofenLegal requires to be
        /// empty. A comment alone is enough to make that test return false.
        /// </summary>
        [DataMember]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (_comment != value)
                {
                    PublishChanged("Comment", _comment, value);
                    if (_comment == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _comment.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Comment", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Comment", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Comment", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Comment", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Comment", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Comment", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Comment", _comment);
                    _comment = value;
                    OnPropertyChanged("Comment");
                }
            }
        }
        private string _comment;
    
        /// <summary>
        /// Survey section, inserted for "{Section}". It is a separate column from PropertySection,
        /// which has its own placeholder and takes part in the blank-legal test, while this one
        /// does not.
        /// </summary>
        [DataMember]
        public string Section
        {
            get { return _section; }
            set
            {
                if (_section != value)
                {
                    PublishChanged("Section", _section, value);
                    if (_section == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _section.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Section", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Section", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Section", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Section", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Section", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Section", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Section", _section);
                    _section = value;
                    OnPropertyChanged("Section");
                }
            }
        }
        private string _section;
    
        /// <summary>
        /// Fills "{Township}". Like the other string columns, its old value, null included, is
        /// handed to the tracker before the new text is stored.
        /// </summary>
        [DataMember]
        public string Township
        {
            get { return _township; }
            set
            {
                if (_township != value)
                {
                    PublishChanged("Township", _township, value);
                    if (_township == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _township.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Township", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Township", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Township", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Township", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Township", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Township", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Township", _township);
                    _township = value;
                    OnPropertyChanged("Township");
                }
            }
        }
        private string _township;
    
        /// <summary>
        /// Fills "{Range}". Setting it on a record in the Added state leaves the state Added,
        /// because OnPropertyChanged only promotes states other than Added and Deleted.
        /// </summary>
        [DataMember]
        public string Range
        {
            get { return _range; }
            set
            {
                if (_range != value)
                {
                    PublishChanged("Range", _range, value);
                    if (_range == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _range.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Range", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Range", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Range", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Range", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Range", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Range", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Range", _range);
                    _range = value;
                    OnPropertyChanged("Range");
                }
            }
        }
        private string _range;
    
        /// <summary>
        /// First line of the property address, filled into "{AddressLine1}". The owner's mailing
        /// address is kept in the separate Owner* columns further down.
        /// </summary>
        [DataMember]
        public string AddressLine1
        {
            get { return _addressLine1; }
            set
            {
                if (_addressLine1 != value)
                {
                    PublishChanged("AddressLine1", _addressLine1, value);
                    if (_addressLine1 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _addressLine1.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("AddressLine1", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("AddressLine1", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("AddressLine1", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("AddressLine1", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("AddressLine1", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("AddressLine1", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("AddressLine1", _addressLine1);
                    _addressLine1 = value;
                    OnPropertyChanged("AddressLine1");
                }
            }
        }
        private string _addressLine1;
    
        /// <summary>
        /// Second address line for "{AddressLine2}". A null value removes the placeholder from a
        /// rendered template instead of printing anything.
        /// </summary>
        [DataMember]
        public string AddressLine2
        {
            get { return _addressLine2; }
            set
            {
                if (_addressLine2 != value)
                {
                    PublishChanged("AddressLine2", _addressLine2, value);
                    if (_addressLine2 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _addressLine2.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("AddressLine2", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("AddressLine2", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("AddressLine2", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("AddressLine2", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("AddressLine2", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("AddressLine2", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("AddressLine2", _addressLine2);
                    _addressLine2 = value;
                    OnPropertyChanged("AddressLine2");
                }
            }
        }
        private string _addressLine2;
    
        /// <summary>
        /// Kept as text, not as a number, so values such as "12A" are stored as typed. Inserted for
        /// "{StreetNumber}".
        /// </summary>
        [DataMember]
        public string StreetNumber
        {
            get { return _streetNumber; }
            set
            {
                if (_streetNumber != value)
                {
                    PublishChanged("StreetNumber", _streetNumber, value);
                    if (_streetNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _streetNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("StreetNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("StreetNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("StreetNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("StreetNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("StreetNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("StreetNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("StreetNumber", _streetNumber);
                    _streetNumber = value;
                    OnPropertyChanged("StreetNumber");
                }
            }
        }
        private string _streetNumber;
    
        /// <summary>
        /// Fills "{StreetName}". A write that changes only letter case, such as "MAIN" to "Main",
        /// is a tracked change because the comparison is ordinal.
        /// </summary>
        [DataMember]
        public string StreetName
        {
            get { return _streetName; }
            set
            {
                if (_streetName != value)
                {
                    PublishChanged("StreetName", _streetName, value);
                    if (_streetName == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _streetName.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("StreetName", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("StreetName", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("StreetName", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("StreetName", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("StreetName", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("StreetName", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("StreetName", _streetName);
                    _streetName = value;
                    OnPropertyChanged("StreetName");
                }
            }
        }
        private string _streetName;
    
        /// <summary>
        /// Fills "{StreetSuffix}". A write that changes the text raises PropertyChanged only after
        /// the tracker state has been updated, so handlers see Modified already set.
        /// </summary>
        [DataMember]
        public string StreetSuffix
        {
            get { return _streetSuffix; }
            set
            {
                if (_streetSuffix != value)
                {
                    PublishChanged("StreetSuffix", _streetSuffix, value);
                    if (_streetSuffix == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _streetSuffix.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("StreetSuffix", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("StreetSuffix", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("StreetSuffix", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("StreetSuffix", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("StreetSuffix", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("StreetSuffix", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("StreetSuffix", _streetSuffix);
                    _streetSuffix = value;
                    OnPropertyChanged("StreetSuffix");
                }
            }
        }
        private string _streetSuffix;
    
        /// <summary>
        /// Fills "{StreetDirection}". It is plain text with no link to the quarter flags or the
        /// Quarter label.
        /// </summary>
        [DataMember]
        public string StreetDirection
        {
            get { return _streetDirection; }
            set
            {
                if (_streetDirection != value)
                {
                    PublishChanged("StreetDirection", _streetDirection, value);
                    if (_streetDirection == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _streetDirection.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("StreetDirection", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("StreetDirection", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("StreetDirection", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("StreetDirection", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("StreetDirection", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("StreetDirection", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("StreetDirection", _streetDirection);
                    _streetDirection = value;
                    OnPropertyChanged("StreetDirection");
                }
            }
        }
        private string _streetDirection;
    
        /// <summary>
        /// Written directly or through the Town alias; both reach this setter and announce "City".
        /// Its value fills "{City}".
        /// </summary>
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    PublishChanged("City", _city, value);
                    if (_city == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _city.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("City", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("City", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("City", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("City", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("City", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("City", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("City", _city);
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        /// <summary>
        /// Fills "{State}". This property name is unrelated to ChangeTracker.State, which holds the
        /// entity's tracking state.
        /// </summary>
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    PublishChanged("State", _state, value);
                    if (_state == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _state.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("State", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("State", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("State", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("State", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("State", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("State", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("State", _state);
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        /// <summary>
        /// Kept as text, so leading zeros and extended forms survive unchanged into "{Zip}".
        /// </summary>
        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                if (_zip != value)
                {
                    PublishChanged("Zip", _zip, value);
                    if (_zip == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _zip.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Zip", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Zip", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Zip", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Zip", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Zip", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Zip", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Zip", _zip);
                    _zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }
        private string _zip;
    
        /// <summary>
        /// Fills "{PlatBook}". On a record whose tracker state is Deleted, an edit here neither
        /// changes the state nor sets Dirty, although the old value is still recorded and the event
        /// still fires.
        /// </summary>
        [DataMember]
        public string PlatBook
        {
            get { return _platBook; }
            set
            {
                if (_platBook != value)
                {
                    PublishChanged("PlatBook", _platBook, value);
                    if (_platBook == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _platBook.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("PlatBook", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("PlatBook", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("PlatBook", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("PlatBook", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("PlatBook", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("PlatBook", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("PlatBook", _platBook);
                    _platBook = value;
                    OnPropertyChanged("PlatBook");
                }
            }
        }
        private string _platBook;
    
        /// <summary>
        /// Fills "{PlatPage}". PublishChanged receives the old page before the field changes, so
        /// whatever it publishes sees both values.
        /// </summary>
        [DataMember]
        public string PlatPage
        {
            get { return _platPage; }
            set
            {
                if (_platPage != value)
                {
                    PublishChanged("PlatPage", _platPage, value);
                    if (_platPage == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _platPage.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("PlatPage", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("PlatPage", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("PlatPage", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("PlatPage", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("PlatPage", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("PlatPage", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("PlatPage", _platPage);
                    _platPage = value;
                    OnPropertyChanged("PlatPage");
                }
            }
        }
        private string _platPage;
    
        /// <summary>
        /// Fills "{FolioNumber}". Clearing it to null removes the placeholder from the next
        /// rendering.
        /// </summary>
        [DataMember]
        public string FolioNumber
        {
            get { return _folioNumber; }
            set
            {
                if (_folioNumber != value)
                {
                    PublishChanged("FolioNumber", _folioNumber, value);
                    if (_folioNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _folioNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("FolioNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("FolioNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("FolioNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("FolioNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("FolioNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("FolioNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("FolioNumber", _folioNumber);
                    _folioNumber = value;
                    OnPropertyChanged("FolioNumber");
                }
            }
        }
        private string _folioNumber;
    
        /// <summary>
        /// Fills "{FolioType}". No other member of the class reads it, so it affects only templates
        /// and the change tracker.
        /// </summary>
        [DataMember]
        public string FolioType
        {
            get { return _folioType; }
            set
            {
                if (_folioType != value)
                {
                    PublishChanged("FolioType", _folioType, value);
                    if (_folioType == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _folioType.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("FolioType", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("FolioType", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("FolioType", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("FolioType", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("FolioType", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("FolioType", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("FolioType", _folioType);
                    _folioType = value;
                    OnPropertyChanged("FolioType");
                }
            }
        }
        private string _folioType;
    
        /// <summary>
        /// Fills "{Lot}" and is one of the columns IsBlankTalnofenLegal checks; setting Lot to "12"
        /// alone makes that test false.
        /// </summary>
        [DataMember]
        public string Lot
        {
            get { return _lot; }
            set
            {
                if (_lot != value)
                {
                    PublishChanged("Lot", _lot, value);
                    if (_lot == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _lot.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Lot", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Lot", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Lot", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Lot", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Lot", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Lot", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Lot", _lot);
                    _lot = value;
                    OnPropertyChanged("Lot");
                }
            }
        }
        private string _lot;
    
        /// <summary>
        /// Fills "{Block}" and takes part in the blank-legal test together with Lot and Unit.
        /// </summary>
        [DataMember]
        public string Block
        {
            get { return _block; }
            set
            {
                if (_block != value)
                {
                    PublishChanged("Block", _block, value);
                    if (_block == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _block.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Block", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Block", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Block", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Block", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Block", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Block", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Block", _block);
                    _block = value;
                    OnPropertyChanged("Block");
                }
            }
        }
        private string _block;
    
        /// <summary>
        /// Fills "{Unit}"; it is also in the blank-legal test. It is a separate column from Apt and
        /// Building, which are not in that test.
        /// </summary>
        [DataMember]
        public string Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    PublishChanged("Unit", _unit, value);
                    if (_unit == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _unit.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Unit", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Unit", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Unit", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Unit", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Unit", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Unit", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Unit", _unit);
                    _unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }
        private string _unit;
    
        /// <summary>
        /// Fills "{Building}". It is not among the columns IsBlankTalnofenLegal inspects, so a
        /// building value alone still counts as blank there.
        /// </summary>
        [DataMember]
        public string Building
        {
            get { return _building; }
            set
            {
                if (_building != value)
                {
                    PublishChanged("Building", _building, value);
                    if (_building == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _building.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Building", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Building", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Building", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Building", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Building", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Building", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Building", _building);
                    _building = value;
                    OnPropertyChanged("Building");
                }
            }
        }
        private string _building;
    
        /// <summary>
        /// The full subdivision name, filled into "{Subdivision}" and checked by the blank-legal
        /// test. ShortSubdivision does not read this column; it uses TextField5.
        /// </summary>
        [DataMember]
        public string Subdivision
        {
            get { return _subdivision; }
            set
            {
                if (_subdivision != value)
                {
                    PublishChanged("Subdivision", _subdivision, value);
                    if (_subdivision == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _subdivision.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Subdivision", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Subdivision", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Subdivision", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Subdivision", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Subdivision", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Subdivision", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Subdivision", _subdivision);
                    _subdivision = value;
                    OnPropertyChanged("Subdivision");
                }
            }
        }
        private string _subdivision;
    
        /// <summary>
        /// Text that also backs SalePrice. Writing SalePrice rewrites this column, and a template's
        /// "{Period}" shows the raw text while "{SalePrice}" shows it parsed and
        /// currency-formatted.
        /// </summary>
        [DataMember]
        public string Period
        {
            get { return _period; }
            set
            {
                if (_period != value)
                {
                    PublishChanged("Period", _period, value);
                    if (_period == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _period.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Period", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Period", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Period", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Period", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Period", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Period", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Period", _period);
                    _period = value;
                    OnPropertyChanged("Period");
                }
            }
        }
        private string _period;
    
        /// <summary>
        /// Text that backs TaxableAmount and GetReetStep3TaxableSellingPrice. "{Week}" renders it
        /// raw, "{TaxableAmount}" renders it as currency, and non-numeric text counts as 0 in the
        /// step-3 share.
        /// </summary>
        [DataMember]
        public string Week
        {
            get { return _week; }
            set
            {
                if (_week != value)
                {
                    PublishChanged("Week", _week, value);
                    if (_week == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _week.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Week", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Week", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Week", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Week", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Week", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Week", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Week", _week);
                    _week = value;
                    OnPropertyChanged("Week");
                }
            }
        }
        private string _week;
    
        /// <summary>
        /// Fills "{Apt}". It is stored apart from Unit and Building and is not in the blank-legal
        /// test.
        /// </summary>
        [DataMember]
        public string Apt
        {
            get { return _apt; }
            set
            {
                if (_apt != value)
                {
                    PublishChanged("Apt", _apt, value);
                    if (_apt == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _apt.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Apt", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Apt", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Apt", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Apt", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Apt", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Apt", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Apt", _apt);
                    _apt = value;
                    OnPropertyChanged("Apt");
                }
            }
        }
        private string _apt;
    
        /// <summary>
        /// Fills "{Tract}". Equal writes are ignored, so rebinding the same text triggers no
        /// publish, record or event.
        /// </summary>
        [DataMember]
        public string Tract
        {
            get { return _tract; }
            set
            {
                if (_tract != value)
                {
                    PublishChanged("Tract", _tract, value);
                    if (_tract == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _tract.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Tract", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Tract", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Tract", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Tract", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Tract", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Tract", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Tract", _tract);
                    _tract = value;
                    OnPropertyChanged("Tract");
                }
            }
        }
        private string _tract;
    
        /// <summary>
        /// Fills "{Phase}". Its old value is recorded before the new one replaces it.
        /// </summary>
        [DataMember]
        public string Phase
        {
            get { return _phase; }
            set
            {
                if (_phase != value)
                {
                    PublishChanged("Phase", _phase, value);
                    if (_phase == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _phase.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Phase", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Phase", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Phase", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Phase", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Phase", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Phase", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Phase", _phase);
                    _phase = value;
                    OnPropertyChanged("Phase");
                }
            }
        }
        private string _phase;
    
        /// <summary>
        /// Fills "{LandLot}" and is the first column IsBlankTalnofenLegal tests.
        /// </summary>
        [DataMember]
        public string LandLot
        {
            get { return _landLot; }
            set
            {
                if (_landLot != value)
                {
                    PublishChanged("LandLot", _landLot, value);
                    if (_landLot == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _landLot.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LandLot", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LandLot", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LandLot", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LandLot", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LandLot", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LandLot", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("LandLot", _landLot);
                    _landLot = value;
                    OnPropertyChanged("LandLot");
                }
            }
        }
        private string _landLot;
    
        /// <summary>
        /// Fills "{District}" and is one of the eight blank-test columns.
        /// </summary>
        [DataMember]
        public string District
        {
            get { return _district; }
            set
            {
                if (_district != value)
                {
                    PublishChanged("District", _district, value);
                    if (_district == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _district.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("District", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("District", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("District", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("District", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("District", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("District", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("District", _district);
                    _district = value;
                    OnPropertyChanged("District");
                }
            }
        }
        private string _district;
    
        /// <summary>
        /// Fills "{PropertySection}" and is a blank-test column. It is distinct from Section, which
        /// is not tested there.
        /// </summary>
        [DataMember]
        public string PropertySection
        {
            get { return _propertySection; }
            set
            {
                if (_propertySection != value)
                {
                    PublishChanged("PropertySection", _propertySection, value);
                    if (_propertySection == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _propertySection.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("PropertySection", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("PropertySection", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("PropertySection", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("PropertySection", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("PropertySection", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("PropertySection", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("PropertySection", _propertySection);
                    _propertySection = value;
                    OnPropertyChanged("PropertySection");
                }
            }
        }
        private string _propertySection;
    
        /// <summary>
        /// Fills "{Condo}". It is not part of the blank-legal test.
        /// </summary>
        [DataMember]
        public string Condo
        {
            get { return _condo; }
            set
            {
                if (_condo != value)
                {
                    PublishChanged("Condo", _condo, value);
                    if (_condo == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _condo.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Condo", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Condo", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Condo", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Condo", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Condo", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Condo", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Condo", _condo);
                    _condo = value;
                    OnPropertyChanged("Condo");
                }
            }
        }
        private string _condo;
    
        /// <summary>
        /// Stored and tracked like the other columns but given no placeholder in
        /// CalculateLegalDocDescription, so its value never appears in DocLegal.
        /// </summary>
        [DataMember]
        public string SUBID
        {
            get { return _sUBID; }
            set
            {
                if (_sUBID != value)
                {
                    PublishChanged("SUBID", _sUBID, value);
                    if (_sUBID == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _sUBID.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SUBID", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SUBID", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SUBID", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SUBID", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SUBID", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SUBID", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SUBID", _sUBID);
                    _sUBID = value;
                    OnPropertyChanged("SUBID");
                }
            }
        }
        private string _sUBID;
    
        /// <summary>
        /// First of the sixteen nullable flags. Quarter reports it as "NE NE", the setter selects
        /// it with "ne ne" or "nene", and it is one of the four behind NE, and so of N and E. Every
        /// reader in this class treats null the same as false.
        /// </summary>
        [DataMember]
        public Nullable<bool> NENE
        {
            get { return _nENE; }
            set
            {
                if (_nENE != value)
                {
                    PublishChanged("NENE", _nENE, value);
                    // For the flags, a null old value makes the setter record a default from the
                    // declared-type checks instead of null, so a first write from null to true
                    // records an original chosen by those checks.
                    if (!_nENE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nENE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NENE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NENE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NENE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NENE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NENE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NENE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NENE", _nENE);
                    _nENE = value;
                    OnPropertyChanged("NENE");
                }
            }
        }
        private Nullable<bool> _nENE;
    
        /// <summary>
        /// Reported by Quarter as "NW NE" and selected by "nw ne" or "nwne". It is one of the four
        /// flags that must be true for NE, and through NE for both N and E.
        /// </summary>
        [DataMember]
        public Nullable<bool> NWNE
        {
            get { return _nWNE; }
            set
            {
                if (_nWNE != value)
                {
                    PublishChanged("NWNE", _nWNE, value);
                    if (!_nWNE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nWNE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NWNE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NWNE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NWNE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NWNE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NWNE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NWNE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NWNE", _nWNE);
                    _nWNE = value;
                    OnPropertyChanged("NWNE");
                }
            }
        }
        private Nullable<bool> _nWNE;
    
        /// <summary>
        /// Quarter's "SE NE"; one of NE's four flags, and so of N and E. Setting it alone does not
        /// make NE true unless the other three are already set.
        /// </summary>
        [DataMember]
        public Nullable<bool> SENE
        {
            get { return _sENE; }
            set
            {
                if (_sENE != value)
                {
                    PublishChanged("SENE", _sENE, value);
                    if (!_sENE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sENE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SENE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SENE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SENE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SENE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SENE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SENE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SENE", _sENE);
                    _sENE = value;
                    OnPropertyChanged("SENE");
                }
            }
        }
        private Nullable<bool> _sENE;
    
        /// <summary>
        /// Quarter's "SW NE", the last flag of the NE group that the getter checks. When it is the
        /// only flag set, Quarter returns "SW NE".
        /// </summary>
        [DataMember]
        public Nullable<bool> SWNE
        {
            get { return _sWNE; }
            set
            {
                if (_sWNE != value)
                {
                    PublishChanged("SWNE", _sWNE, value);
                    if (!_sWNE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sWNE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SWNE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SWNE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SWNE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SWNE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SWNE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SWNE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SWNE", _sWNE);
                    _sWNE = value;
                    OnPropertyChanged("SWNE");
                }
            }
        }
        private Nullable<bool> _sWNE;
    
        /// <summary>
        /// Quarter's "NE NW", set by "ne nw" or "nenw". It belongs to NW, and so to N and W.
        /// </summary>
        [DataMember]
        public Nullable<bool> NENW
        {
            get { return _nENW; }
            set
            {
                if (_nENW != value)
                {
                    PublishChanged("NENW", _nENW, value);
                    if (!_nENW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nENW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NENW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NENW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NENW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NENW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NENW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NENW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NENW", _nENW);
                    _nENW = value;
                    OnPropertyChanged("NENW");
                }
            }
        }
        private Nullable<bool> _nENW;
    
        /// <summary>
        /// Quarter's "NW NW"; part of the NW group, so clearing it makes NW, N and W read false.
        /// </summary>
        [DataMember]
        public Nullable<bool> NWNW
        {
            get { return _nWNW; }
            set
            {
                if (_nWNW != value)
                {
                    PublishChanged("NWNW", _nWNW, value);
                    if (!_nWNW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nWNW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NWNW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NWNW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NWNW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NWNW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NWNW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NWNW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NWNW", _nWNW);
                    _nWNW = value;
                    OnPropertyChanged("NWNW");
                }
            }
        }
        private Nullable<bool> _nWNW;
    
        /// <summary>
        /// Quarter's "SE NW"; part of the NW group. Selecting "senw" sets only this flag after the
        /// setter clears the rest.
        /// </summary>
        [DataMember]
        public Nullable<bool> SENW
        {
            get { return _sENW; }
            set
            {
                if (_sENW != value)
                {
                    PublishChanged("SENW", _sENW, value);
                    if (!_sENW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sENW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SENW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SENW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SENW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SENW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SENW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SENW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SENW", _sENW);
                    _sENW = value;
                    OnPropertyChanged("SENW");
                }
            }
        }
        private Nullable<bool> _sENW;
    
        /// <summary>
        /// Quarter's "SW NW", the last NW-group flag the getter tests. A null here keeps NW false
        /// even when the other three are true.
        /// </summary>
        [DataMember]
        public Nullable<bool> SWNW
        {
            get { return _sWNW; }
            set
            {
                if (_sWNW != value)
                {
                    PublishChanged("SWNW", _sWNW, value);
                    if (!_sWNW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sWNW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SWNW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SWNW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SWNW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SWNW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SWNW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SWNW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SWNW", _sWNW);
                    _sWNW = value;
                    OnPropertyChanged("SWNW");
                }
            }
        }
        private Nullable<bool> _sWNW;
    
        /// <summary>
        /// Quarter's "NE SE", set by "ne se" or "nese". It belongs to SE, which is half of S and
        /// half of E.
        /// </summary>
        [DataMember]
        public Nullable<bool> NESE
        {
            get { return _nESE; }
            set
            {
                if (_nESE != value)
                {
                    PublishChanged("NESE", _nESE, value);
                    if (!_nESE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nESE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NESE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NESE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NESE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NESE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NESE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NESE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NESE", _nESE);
                    _nESE = value;
                    OnPropertyChanged("NESE");
                }
            }
        }
        private Nullable<bool> _nESE;
    
        /// <summary>
        /// Quarter's "NW SE"; one of SE's four flags. Setting S or E true sets it as well.
        /// </summary>
        [DataMember]
        public Nullable<bool> NWSE
        {
            get { return _nWSE; }
            set
            {
                if (_nWSE != value)
                {
                    PublishChanged("NWSE", _nWSE, value);
                    if (!_nWSE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nWSE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NWSE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NWSE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NWSE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NWSE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NWSE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NWSE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NWSE", _nWSE);
                    _nWSE = value;
                    OnPropertyChanged("NWSE");
                }
            }
        }
        private Nullable<bool> _nWSE;
    
        /// <summary>
        /// Quarter's "SE SE"; part of the SE group, so it is written whenever SE, S or E is
        /// assigned.
        /// </summary>
        [DataMember]
        public Nullable<bool> SESE
        {
            get { return _sESE; }
            set
            {
                if (_sESE != value)
                {
                    PublishChanged("SESE", _sESE, value);
                    if (!_sESE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sESE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SESE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SESE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SESE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SESE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SESE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SESE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SESE", _sESE);
                    _sESE = value;
                    OnPropertyChanged("SESE");
                }
            }
        }
        private Nullable<bool> _sESE;
    
        /// <summary>
        /// Quarter's "SW SE", the last SE-group flag tested. It is cleared together with the other
        /// fifteen each time Quarter is assigned.
        /// </summary>
        [DataMember]
        public Nullable<bool> SWSE
        {
            get { return _sWSE; }
            set
            {
                if (_sWSE != value)
                {
                    PublishChanged("SWSE", _sWSE, value);
                    if (!_sWSE.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sWSE.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SWSE", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SWSE", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SWSE", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SWSE", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SWSE", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SWSE", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SWSE", _sWSE);
                    _sWSE = value;
                    OnPropertyChanged("SWSE");
                }
            }
        }
        private Nullable<bool> _sWSE;
    
        /// <summary>
        /// Quarter's "NE SW", set by "ne sw" or "nesw". It belongs to SW, which is half of both S
        /// and W.
        /// </summary>
        [DataMember]
        public Nullable<bool> NESW
        {
            get { return _nESW; }
            set
            {
                if (_nESW != value)
                {
                    PublishChanged("NESW", _nESW, value);
                    if (!_nESW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nESW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NESW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NESW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NESW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NESW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NESW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NESW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NESW", _nESW);
                    _nESW = value;
                    OnPropertyChanged("NESW");
                }
            }
        }
        private Nullable<bool> _nESW;
    
        /// <summary>
        /// Quarter's "NW SW"; one of SW's four flags, so writing S or W writes it too.
        /// </summary>
        [DataMember]
        public Nullable<bool> NWSW
        {
            get { return _nWSW; }
            set
            {
                if (_nWSW != value)
                {
                    PublishChanged("NWSW", _nWSW, value);
                    if (!_nWSW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _nWSW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("NWSW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("NWSW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("NWSW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("NWSW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("NWSW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("NWSW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("NWSW", _nWSW);
                    _nWSW = value;
                    OnPropertyChanged("NWSW");
                }
            }
        }
        private Nullable<bool> _nWSW;
    
        /// <summary>
        /// Quarter's "SE SW"; part of the SW group. If it is the only flag set, Quarter returns "SE
        /// SW".
        /// </summary>
        [DataMember]
        public Nullable<bool> SESW
        {
            get { return _sESW; }
            set
            {
                if (_sESW != value)
                {
                    PublishChanged("SESW", _sESW, value);
                    if (!_sESW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sESW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SESW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SESW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SESW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SESW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SESW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SESW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SESW", _sESW);
                    _sESW = value;
                    OnPropertyChanged("SESW");
                }
            }
        }
        private Nullable<bool> _sESW;
    
        /// <summary>
        /// Quarter's "SW SW", the final flag the getter checks. It is reported only when no half,
        /// no quarter and none of the other fifteen flags is set.
        /// </summary>
        [DataMember]
        public Nullable<bool> SWSW
        {
            get { return _sWSW; }
            set
            {
                if (_sWSW != value)
                {
                    PublishChanged("SWSW", _sWSW, value);
                    if (!_sWSW.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _sWSW.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("SWSW", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("SWSW", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("SWSW", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("SWSW", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("SWSW", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("SWSW", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("SWSW", _sWSW);
                    _sWSW = value;
                    OnPropertyChanged("SWSW");
                }
            }
        }
        private Nullable<bool> _sWSW;
    
        /// <summary>
        /// A stored, tracked ordering number. It is separate from the untracked GroupSequence and
        /// has no template placeholder.
        /// </summary>
        [DataMember]
        public Nullable<int> Sequence
        {
            get { return _sequence; }
            set
            {
                if (_sequence != value)
                {
                    PublishChanged("Sequence", _sequence, value);
                    // When the number moves from null to a value, the recorded original comes from
                    // the declared-type checks, so the tracker sees a zero-like value instead of
                    // null.
                    if (!_sequence.HasValue && typeof(Nullable<int>) != typeof(string))
                    {
                        Type declaredType = _sequence.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Sequence", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Sequence", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Sequence", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Sequence", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Sequence", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Sequence", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Sequence", _sequence);
                    _sequence = value;
                    OnPropertyChanged("Sequence");
                }
            }
        }
        private Nullable<int> _sequence;
    
        /// <summary>
        /// Fills "{OwnerName}". The owner columns that follow describe the owner's address, apart
        /// from the property address in AddressLine1, StreetName and the like.
        /// </summary>
        [DataMember]
        public string OwnerName
        {
            get { return _ownerName; }
            set
            {
                if (_ownerName != value)
                {
                    PublishChanged("OwnerName", _ownerName, value);
                    if (_ownerName == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerName.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerName", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerName", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerName", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerName", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerName", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerName", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerName", _ownerName);
                    _ownerName = value;
                    OnPropertyChanged("OwnerName");
                }
            }
        }
        private string _ownerName;
    
        /// <summary>
        /// Fills "{Jurisdiction}". Only templates and change tracking consume it.
        /// </summary>
        [DataMember]
        public string Jurisdiction
        {
            get { return _jurisdiction; }
            set
            {
                if (_jurisdiction != value)
                {
                    PublishChanged("Jurisdiction", _jurisdiction, value);
                    if (_jurisdiction == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _jurisdiction.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Jurisdiction", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Jurisdiction", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Jurisdiction", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Jurisdiction", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Jurisdiction", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Jurisdiction", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Jurisdiction", _jurisdiction);
                    _jurisdiction = value;
                    OnPropertyChanged("Jurisdiction");
                }
            }
        }
        private string _jurisdiction;
    
        /// <summary>
        /// Fills "{LevyCode}". It is not read by the step-3 tax methods, which use only Week and
        /// the totals passed in.
        /// </summary>
        [DataMember]
        public string LevyCode
        {
            get { return _levyCode; }
            set
            {
                if (_levyCode != value)
                {
                    PublishChanged("LevyCode", _levyCode, value);
                    if (_levyCode == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _levyCode.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LevyCode", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LevyCode", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LevyCode", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LevyCode", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LevyCode", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LevyCode", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("LevyCode", _levyCode);
                    _levyCode = value;
                    OnPropertyChanged("LevyCode");
                }
            }
        }
        private string _levyCode;
    
        /// <summary>
        /// Fills "{ShortPlatNumber}". It is unrelated to ShortSubdivision, which maps onto
        /// TextField5.
        /// </summary>
        [DataMember]
        public string ShortPlatNumber
        {
            get { return _shortPlatNumber; }
            set
            {
                if (_shortPlatNumber != value)
                {
                    PublishChanged("ShortPlatNumber", _shortPlatNumber, value);
                    if (_shortPlatNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _shortPlatNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("ShortPlatNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("ShortPlatNumber", _shortPlatNumber);
                    _shortPlatNumber = value;
                    OnPropertyChanged("ShortPlatNumber");
                }
            }
        }
        private string _shortPlatNumber;
    
        /// <summary>
        /// Fills "{RightOfWay}". Equal writes, including null over null, change nothing.
        /// </summary>
        [DataMember]
        public string RightOfWay
        {
            get { return _rightOfWay; }
            set
            {
                if (_rightOfWay != value)
                {
                    PublishChanged("RightOfWay", _rightOfWay, value);
                    if (_rightOfWay == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _rightOfWay.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("RightOfWay", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("RightOfWay", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("RightOfWay", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("RightOfWay", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("RightOfWay", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("RightOfWay", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("RightOfWay", _rightOfWay);
                    _rightOfWay = value;
                    OnPropertyChanged("RightOfWay");
                }
            }
        }
        private string _rightOfWay;
    
        /// <summary>
        /// Fills "{Easement}". Its old text is recorded before being replaced, so the tracker can
        /// report what the easement was.
        /// </summary>
        [DataMember]
        public string Easement
        {
            get { return _easement; }
            set
            {
                if (_easement != value)
                {
                    PublishChanged("Easement", _easement, value);
                    if (_easement == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _easement.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Easement", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Easement", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Easement", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Easement", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Easement", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Easement", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Easement", _easement);
                    _easement = value;
                    OnPropertyChanged("Easement");
                }
            }
        }
        private string _easement;
    
        /// <summary>
        /// Fills "{LegalTitle}". It is independent of Legal and DocLegal despite the similar names.
        /// </summary>
        [DataMember]
        public string LegalTitle
        {
            get { return _legalTitle; }
            set
            {
                if (_legalTitle != value)
                {
                    PublishChanged("LegalTitle", _legalTitle, value);
                    if (_legalTitle == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _legalTitle.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("LegalTitle", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("LegalTitle", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("LegalTitle", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("LegalTitle", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("LegalTitle", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("LegalTitle", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("LegalTitle", _legalTitle);
                    _legalTitle = value;
                    OnPropertyChanged("LegalTitle");
                }
            }
        }
        private string _legalTitle;
    
        /// <summary>
        /// A nullable flag rendered through "{RegisteredLand}" as "True" or "False", with null
        /// printed as "False". A null old value is recorded through the declared-type checks.
        /// </summary>
        [DataMember]
        public Nullable<bool> RegisteredLand
        {
            get { return _registeredLand; }
            set
            {
                if (_registeredLand != value)
                {
                    PublishChanged("RegisteredLand", _registeredLand, value);
                    if (!_registeredLand.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _registeredLand.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("RegisteredLand", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("RegisteredLand", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("RegisteredLand", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("RegisteredLand", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("RegisteredLand", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("RegisteredLand", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("RegisteredLand", _registeredLand);
                    _registeredLand = value;
                    OnPropertyChanged("RegisteredLand");
                }
            }
        }
        private Nullable<bool> _registeredLand;
    
        /// <summary>
        /// First line of the owner's address, filled into "{OwnerAddress1}". It is separate from
        /// AddressLine1, which describes the property.
        /// </summary>
        [DataMember]
        public string OwnerAddress1
        {
            get { return _ownerAddress1; }
            set
            {
                if (_ownerAddress1 != value)
                {
                    PublishChanged("OwnerAddress1", _ownerAddress1, value);
                    if (_ownerAddress1 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerAddress1.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerAddress1", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerAddress1", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerAddress1", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerAddress1", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerAddress1", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerAddress1", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerAddress1", _ownerAddress1);
                    _ownerAddress1 = value;
                    OnPropertyChanged("OwnerAddress1");
                }
            }
        }
        private string _ownerAddress1;
    
        /// <summary>
        /// Second owner address line for "{OwnerAddress2}". A null value removes the placeholder
        /// from the rendering.
        /// </summary>
        [DataMember]
        public string OwnerAddress2
        {
            get { return _ownerAddress2; }
            set
            {
                if (_ownerAddress2 != value)
                {
                    PublishChanged("OwnerAddress2", _ownerAddress2, value);
                    if (_ownerAddress2 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerAddress2.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerAddress2", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerAddress2", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerAddress2", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerAddress2", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerAddress2", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerAddress2", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerAddress2", _ownerAddress2);
                    _ownerAddress2 = value;
                    OnPropertyChanged("OwnerAddress2");
                }
            }
        }
        private string _ownerAddress2;
    
        /// <summary>
        /// Owner street number, kept as text, filled into "{OwnerStreetNumber}".
        /// </summary>
        [DataMember]
        public string OwnerStreetNumber
        {
            get { return _ownerStreetNumber; }
            set
            {
                if (_ownerStreetNumber != value)
                {
                    PublishChanged("OwnerStreetNumber", _ownerStreetNumber, value);
                    if (_ownerStreetNumber == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerStreetNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerStreetNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerStreetNumber", _ownerStreetNumber);
                    _ownerStreetNumber = value;
                    OnPropertyChanged("OwnerStreetNumber");
                }
            }
        }
        private string _ownerStreetNumber;
    
        /// <summary>
        /// Fills "{OwnerStreetName}". A change that only alters letter case is still recorded.
        /// </summary>
        [DataMember]
        public string OwnerStreetName
        {
            get { return _ownerStreetName; }
            set
            {
                if (_ownerStreetName != value)
                {
                    PublishChanged("OwnerStreetName", _ownerStreetName, value);
                    if (_ownerStreetName == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerStreetName.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerStreetName", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerStreetName", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerStreetName", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerStreetName", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerStreetName", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerStreetName", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerStreetName", _ownerStreetName);
                    _ownerStreetName = value;
                    OnPropertyChanged("OwnerStreetName");
                }
            }
        }
        private string _ownerStreetName;
    
        /// <summary>
        /// Fills "{OwnerStreetSuffix}". Like every string column it is stored untrimmed.
        /// </summary>
        [DataMember]
        public string OwnerStreetSuffix
        {
            get { return _ownerStreetSuffix; }
            set
            {
                if (_ownerStreetSuffix != value)
                {
                    PublishChanged("OwnerStreetSuffix", _ownerStreetSuffix, value);
                    if (_ownerStreetSuffix == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerStreetSuffix.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerStreetSuffix", _ownerStreetSuffix);
                    _ownerStreetSuffix = value;
                    OnPropertyChanged("OwnerStreetSuffix");
                }
            }
        }
        private string _ownerStreetSuffix;
    
        /// <summary>
        /// Fills "{OwnerStreetDirection}". It is plain text with no link to the quarter flags.
        /// </summary>
        [DataMember]
        public string OwnerStreetDirection
        {
            get { return _ownerStreetDirection; }
            set
            {
                if (_ownerStreetDirection != value)
                {
                    PublishChanged("OwnerStreetDirection", _ownerStreetDirection, value);
                    if (_ownerStreetDirection == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerStreetDirection.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerStreetDirection", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerStreetDirection", _ownerStreetDirection);
                    _ownerStreetDirection = value;
                    OnPropertyChanged("OwnerStreetDirection");
                }
            }
        }
        private string _ownerStreetDirection;
    
        /// <summary>
        /// Owner's city for "{OwnerCity}". The Town alias maps onto City, not onto this column.
        /// </summary>
        [DataMember]
        public string OwnerCity
        {
            get { return _ownerCity; }
            set
            {
                if (_ownerCity != value)
                {
                    PublishChanged("OwnerCity", _ownerCity, value);
                    if (_ownerCity == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerCity.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerCity", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerCity", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerCity", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerCity", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerCity", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerCity", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerCity", _ownerCity);
                    _ownerCity = value;
                    OnPropertyChanged("OwnerCity");
                }
            }
        }
        private string _ownerCity;
    
        /// <summary>
        /// Fills "{OwnerState}". Writing it on an Added record keeps the record Added.
        /// </summary>
        [DataMember]
        public string OwnerState
        {
            get { return _ownerState; }
            set
            {
                if (_ownerState != value)
                {
                    PublishChanged("OwnerState", _ownerState, value);
                    if (_ownerState == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerState.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerState", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerState", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerState", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerState", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerState", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerState", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerState", _ownerState);
                    _ownerState = value;
                    OnPropertyChanged("OwnerState");
                }
            }
        }
        private string _ownerState;
    
        /// <summary>
        /// Owner's postal code as text, inserted into "{OwnerZip}" exactly as stored.
        /// </summary>
        [DataMember]
        public string OwnerZip
        {
            get { return _ownerZip; }
            set
            {
                if (_ownerZip != value)
                {
                    PublishChanged("OwnerZip", _ownerZip, value);
                    if (_ownerZip == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _ownerZip.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("OwnerZip", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("OwnerZip", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("OwnerZip", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("OwnerZip", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("OwnerZip", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("OwnerZip", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("OwnerZip", _ownerZip);
                    _ownerZip = value;
                    OnPropertyChanged("OwnerZip");
                }
            }
        }
        private string _ownerZip;
    
        /// <summary>
        /// A general-purpose text column filled into "{TextField1}". No logic in the class reads
        /// it.
        /// </summary>
        [DataMember]
        public string TextField1
        {
            get { return _textField1; }
            set
            {
                if (_textField1 != value)
                {
                    PublishChanged("TextField1", _textField1, value);
                    if (_textField1 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField1.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField1", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField1", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField1", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField1", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField1", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField1", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField1", _textField1);
                    _textField1 = value;
                    OnPropertyChanged("TextField1");
                }
            }
        }
        private string _textField1;
    
        /// <summary>
        /// General text for "{TextField2}". It takes part only in tracking and templates.
        /// </summary>
        [DataMember]
        public string TextField2
        {
            get { return _textField2; }
            set
            {
                if (_textField2 != value)
                {
                    PublishChanged("TextField2", _textField2, value);
                    if (_textField2 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField2.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField2", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField2", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField2", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField2", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField2", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField2", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField2", _textField2);
                    _textField2 = value;
                    OnPropertyChanged("TextField2");
                }
            }
        }
        private string _textField2;
    
        /// <summary>
        /// General text for "{TextField3}". An unchanged write raises nothing.
        /// </summary>
        [DataMember]
        public string TextField3
        {
            get { return _textField3; }
            set
            {
                if (_textField3 != value)
                {
                    PublishChanged("TextField3", _textField3, value);
                    if (_textField3 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField3.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField3", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField3", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField3", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField3", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField3", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField3", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField3", _textField3);
                    _textField3 = value;
                    OnPropertyChanged("TextField3");
                }
            }
        }
        private string _textField3;
    
        /// <summary>
        /// General text for "{TextField4}". Its old value is passed to the tracker before it
        /// changes.
        /// </summary>
        [DataMember]
        public string TextField4
        {
            get { return _textField4; }
            set
            {
                if (_textField4 != value)
                {
                    PublishChanged("TextField4", _textField4, value);
                    if (_textField4 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField4.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField4", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField4", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField4", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField4", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField4", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField4", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField4", _textField4);
                    _textField4 = value;
                    OnPropertyChanged("TextField4");
                }
            }
        }
        private string _textField4;
    
        /// <summary>
        /// Shared storage: ShortSubdivision reads and writes this column as text, and
        /// CaseNumberMaskFreeForm as "True"/"False". Notifications for all three come as
        /// "TextField5", and "{TextField5}" prints whichever value was written last.
        /// </summary>
        [DataMember]
        public string TextField5
        {
            get { return _textField5; }
            set
            {
                if (_textField5 != value)
                {
                    PublishChanged("TextField5", _textField5, value);
                    if (_textField5 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField5.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField5", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField5", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField5", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField5", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField5", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField5", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField5", _textField5);
                    _textField5 = value;
                    OnPropertyChanged("TextField5");
                }
            }
        }
        private string _textField5;
    
        /// <summary>
        /// A nullable lookup key stored with the record. Nothing in the class reads it beyond
        /// tracking, and it has no placeholder.
        /// </summary>
        [DataMember]
        public Nullable<long> DocumentLegalLookupID
        {
            get { return _documentLegalLookupID; }
            set
            {
                if (_documentLegalLookupID != value)
                {
                    PublishChanged("DocumentLegalLookupID", _documentLegalLookupID, value);
                    if (!_documentLegalLookupID.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        Type declaredType = _documentLegalLookupID.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("DocumentLegalLookupID", _documentLegalLookupID);
                    _documentLegalLookupID = value;
                    OnPropertyChanged("DocumentLegalLookupID");
                }
            }
        }
        private Nullable<long> _documentLegalLookupID;
    
        /// <summary>
        /// A nullable, tracked grouping number. It has no placeholder and is separate from
        /// GroupSequence, which is neither serialized nor tracked.
        /// </summary>
        [DataMember]
        public Nullable<int> GroupNumber
        {
            get { return _groupNumber; }
            set
            {
                if (_groupNumber != value)
                {
                    PublishChanged("GroupNumber", _groupNumber, value);
                    if (!_groupNumber.HasValue && typeof(Nullable<int>) != typeof(string))
                    {
                        Type declaredType = _groupNumber.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("GroupNumber", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("GroupNumber", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("GroupNumber", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("GroupNumber", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("GroupNumber", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("GroupNumber", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("GroupNumber", _groupNumber);
                    _groupNumber = value;
                    OnPropertyChanged("GroupNumber");
                }
            }
        }
        private Nullable<int> _groupNumber;
    
        /// <summary>
        /// A nullable id kept as a tracked column. TemplateDocType is a separate, unserialized
        /// property, and nothing here connects the two.
        /// </summary>
        [DataMember]
        public Nullable<long> TemplateId
        {
            get { return _templateId; }
            set
            {
                if (_templateId != value)
                {
                    PublishChanged("TemplateId", _templateId, value);
                    if (!_templateId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        Type declaredType = _templateId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TemplateId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TemplateId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TemplateId", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TemplateId", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TemplateId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TemplateId", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TemplateId", _templateId);
                    _templateId = value;
                    OnPropertyChanged("TemplateId");
                }
            }
        }
        private Nullable<long> _templateId;
    
        /// <summary>
        /// A stored property type with no template placeholder, so it never reaches DocLegal.
        /// </summary>
        [DataMember]
        public string PropertyType
        {
            get { return _propertyType; }
            set
            {
                if (_propertyType != value)
                {
                    PublishChanged("PropertyType", _propertyType, value);
                    if (_propertyType == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _propertyType.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("PropertyType", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("PropertyType", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("PropertyType", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("PropertyType", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("PropertyType", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("PropertyType", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("PropertyType", _propertyType);
                    _propertyType = value;
                    OnPropertyChanged("PropertyType");
                }
            }
        }
        private string _propertyType;
    
        /// <summary>
        /// General text for "{TextField6}". TextField6 to TextField25 are declared in a later block
        /// than TextField1 to TextField5, but the setter pattern is the same.
        /// </summary>
        [DataMember]
        public string TextField6
        {
            get { return _textField6; }
            set
            {
                if (_textField6 != value)
                {
                    PublishChanged("TextField6", _textField6, value);
                    if (_textField6 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField6.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField6", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField6", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField6", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField6", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField6", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField6", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField6", _textField6);
                    _textField6 = value;
                    OnPropertyChanged("TextField6");
                }
            }
        }
        private string _textField6;
    
        /// <summary>
        /// General text for "{TextField7}". Null removes the placeholder when rendering.
        /// </summary>
        [DataMember]
        public string TextField7
        {
            get { return _textField7; }
            set
            {
                if (_textField7 != value)
                {
                    PublishChanged("TextField7", _textField7, value);
                    if (_textField7 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField7.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField7", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField7", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField7", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField7", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField7", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField7", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField7", _textField7);
                    _textField7 = value;
                    OnPropertyChanged("TextField7");
                }
            }
        }
        private string _textField7;
    
        /// <summary>
        /// General text for "{TextField8}". A write that only changes letter case counts as a
        /// change.
        /// </summary>
        [DataMember]
        public string TextField8
        {
            get { return _textField8; }
            set
            {
                if (_textField8 != value)
                {
                    PublishChanged("TextField8", _textField8, value);
                    if (_textField8 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField8.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField8", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField8", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField8", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField8", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField8", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField8", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField8", _textField8);
                    _textField8 = value;
                    OnPropertyChanged("TextField8");
                }
            }
        }
        private string _textField8;
    
        /// <summary>
        /// General text for "{TextField9}". Because placeholders include their braces,
        /// "{TextField9}" never matches inside "{TextField19}".
        /// </summary>
        [DataMember]
        public string TextField9
        {
            get { return _textField9; }
            set
            {
                if (_textField9 != value)
                {
                    PublishChanged("TextField9", _textField9, value);
                    if (_textField9 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField9.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField9", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField9", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField9", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField9", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField9", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField9", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField9", _textField9);
                    _textField9 = value;
                    OnPropertyChanged("TextField9");
                }
            }
        }
        private string _textField9;
    
        /// <summary>
        /// General text for "{TextField10}". Braces keep its placeholder apart from "{TextField1}".
        /// </summary>
        [DataMember]
        public string TextField10
        {
            get { return _textField10; }
            set
            {
                if (_textField10 != value)
                {
                    PublishChanged("TextField10", _textField10, value);
                    if (_textField10 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField10.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField10", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField10", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField10", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField10", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField10", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField10", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField10", _textField10);
                    _textField10 = value;
                    OnPropertyChanged("TextField10");
                }
            }
        }
        private string _textField10;
    
        /// <summary>
        /// General text for "{TextField11}". Its old value is recorded before replacement.
        /// </summary>
        [DataMember]
        public string TextField11
        {
            get { return _textField11; }
            set
            {
                if (_textField11 != value)
                {
                    PublishChanged("TextField11", _textField11, value);
                    if (_textField11 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField11.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField11", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField11", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField11", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField11", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField11", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField11", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField11", _textField11);
                    _textField11 = value;
                    OnPropertyChanged("TextField11");
                }
            }
        }
        private string _textField11;
    
        /// <summary>
        /// General text for "{TextField12}". Equal writes are ignored.
        /// </summary>
        [DataMember]
        public string TextField12
        {
            get { return _textField12; }
            set
            {
                if (_textField12 != value)
                {
                    PublishChanged("TextField12", _textField12, value);
                    if (_textField12 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField12.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField12", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField12", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField12", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField12", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField12", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField12", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField12", _textField12);
                    _textField12 = value;
                    OnPropertyChanged("TextField12");
                }
            }
        }
        private string _textField12;
    
        /// <summary>
        /// General text for "{TextField13}". A change raises PropertyChanged after any state
        /// promotion to Modified.
        /// </summary>
        [DataMember]
        public string TextField13
        {
            get { return _textField13; }
            set
            {
                if (_textField13 != value)
                {
                    PublishChanged("TextField13", _textField13, value);
                    if (_textField13 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField13.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField13", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField13", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField13", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField13", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField13", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField13", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField13", _textField13);
                    _textField13 = value;
                    OnPropertyChanged("TextField13");
                }
            }
        }
        private string _textField13;
    
        /// <summary>
        /// General text for "{TextField14}". On a Deleted record an edit leaves the state Deleted.
        /// </summary>
        [DataMember]
        public string TextField14
        {
            get { return _textField14; }
            set
            {
                if (_textField14 != value)
                {
                    PublishChanged("TextField14", _textField14, value);
                    if (_textField14 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField14.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField14", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField14", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField14", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField14", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField14", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField14", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField14", _textField14);
                    _textField14 = value;
                    OnPropertyChanged("TextField14");
                }
            }
        }
        private string _textField14;
    
        /// <summary>
        /// General text for "{TextField15}". Only templates and tracking use it.
        /// </summary>
        [DataMember]
        public string TextField15
        {
            get { return _textField15; }
            set
            {
                if (_textField15 != value)
                {
                    PublishChanged("TextField15", _textField15, value);
                    if (_textField15 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField15.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField15", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField15", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField15", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField15", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField15", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField15", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField15", _textField15);
                    _textField15 = value;
                    OnPropertyChanged("TextField15");
                }
            }
        }
        private string _textField15;
    
        /// <summary>
        /// General text for "{TextField16}". A change from null to "" counts as an edit.
        /// </summary>
        [DataMember]
        public string TextField16
        {
            get { return _textField16; }
            set
            {
                if (_textField16 != value)
                {
                    PublishChanged("TextField16", _textField16, value);
                    if (_textField16 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField16.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField16", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField16", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField16", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField16", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField16", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField16", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField16", _textField16);
                    _textField16 = value;
                    OnPropertyChanged("TextField16");
                }
            }
        }
        private string _textField16;
    
        /// <summary>
        /// General text for "{TextField17}". It is stored as given, spaces included.
        /// </summary>
        [DataMember]
        public string TextField17
        {
            get { return _textField17; }
            set
            {
                if (_textField17 != value)
                {
                    PublishChanged("TextField17", _textField17, value);
                    if (_textField17 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField17.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField17", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField17", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField17", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField17", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField17", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField17", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField17", _textField17);
                    _textField17 = value;
                    OnPropertyChanged("TextField17");
                }
            }
        }
        private string _textField17;
    
        /// <summary>
        /// General text for "{TextField18}". PublishChanged sees the old and new values before
        /// assignment.
        /// </summary>
        [DataMember]
        public string TextField18
        {
            get { return _textField18; }
            set
            {
                if (_textField18 != value)
                {
                    PublishChanged("TextField18", _textField18, value);
                    if (_textField18 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField18.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField18", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField18", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField18", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField18", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField18", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField18", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField18", _textField18);
                    _textField18 = value;
                    OnPropertyChanged("TextField18");
                }
            }
        }
        private string _textField18;
    
        /// <summary>
        /// General text for "{TextField19}". Its placeholder is replaced after "{TextField1}"; the
        /// braces keep the two distinct.
        /// </summary>
        [DataMember]
        public string TextField19
        {
            get { return _textField19; }
            set
            {
                if (_textField19 != value)
                {
                    PublishChanged("TextField19", _textField19, value);
                    if (_textField19 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField19.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField19", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField19", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField19", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField19", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField19", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField19", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField19", _textField19);
                    _textField19 = value;
                    OnPropertyChanged("TextField19");
                }
            }
        }
        private string _textField19;
    
        /// <summary>
        /// General text for "{TextField20}". No derived property reads it.
        /// </summary>
        [DataMember]
        public string TextField20
        {
            get { return _textField20; }
            set
            {
                if (_textField20 != value)
                {
                    PublishChanged("TextField20", _textField20, value);
                    if (_textField20 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField20.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField20", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField20", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField20", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField20", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField20", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField20", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField20", _textField20);
                    _textField20 = value;
                    OnPropertyChanged("TextField20");
                }
            }
        }
        private string _textField20;
    
        /// <summary>
        /// General text for "{TextField21}". An unchanged value raises no events.
        /// </summary>
        [DataMember]
        public string TextField21
        {
            get { return _textField21; }
            set
            {
                if (_textField21 != value)
                {
                    PublishChanged("TextField21", _textField21, value);
                    if (_textField21 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField21.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField21", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField21", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField21", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField21", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField21", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField21", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField21", _textField21);
                    _textField21 = value;
                    OnPropertyChanged("TextField21");
                }
            }
        }
        private string _textField21;
    
        /// <summary>
        /// General text for "{TextField22}". Its original value is recorded on the first change.
        /// </summary>
        [DataMember]
        public string TextField22
        {
            get { return _textField22; }
            set
            {
                if (_textField22 != value)
                {
                    PublishChanged("TextField22", _textField22, value);
                    if (_textField22 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField22.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField22", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField22", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField22", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField22", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField22", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField22", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField22", _textField22);
                    _textField22 = value;
                    OnPropertyChanged("TextField22");
                }
            }
        }
        private string _textField22;
    
        /// <summary>
        /// General text for "{TextField23}". Null removes its placeholder when rendering.
        /// </summary>
        [DataMember]
        public string TextField23
        {
            get { return _textField23; }
            set
            {
                if (_textField23 != value)
                {
                    PublishChanged("TextField23", _textField23, value);
                    if (_textField23 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField23.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField23", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField23", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField23", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField23", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField23", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField23", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField23", _textField23);
                    _textField23 = value;
                    OnPropertyChanged("TextField23");
                }
            }
        }
        private string _textField23;
    
        /// <summary>
        /// General text for "{TextField24}". A change only in letter case is still tracked.
        /// </summary>
        [DataMember]
        public string TextField24
        {
            get { return _textField24; }
            set
            {
                if (_textField24 != value)
                {
                    PublishChanged("TextField24", _textField24, value);
                    if (_textField24 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField24.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField24", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField24", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField24", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField24", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField24", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField24", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField24", _textField24);
                    _textField24 = value;
                    OnPropertyChanged("TextField24");
                }
            }
        }
        private string _textField24;
    
        /// <summary>
        /// General text for "{TextField25}", the last placeholder that CalculateLegalDocDescription
        /// replaces.
        /// </summary>
        [DataMember]
        public string TextField25
        {
            get { return _textField25; }
            set
            {
                if (_textField25 != value)
                {
                    PublishChanged("TextField25", _textField25, value);
                    if (_textField25 == null && typeof(string) != typeof(string))
                    {
                        Type declaredType = _textField25.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("TextField25", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("TextField25", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("TextField25", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("TextField25", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("TextField25", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("TextField25", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("TextField25", _textField25);
                    _textField25 = value;
                    OnPropertyChanged("TextField25");
                }
            }
        }
        private string _textField25;
    
        /// <summary>
        /// A nullable flag stored and tracked like the others. It has no placeholder and no logic
        /// here reads it, so rendering shows nothing of it.
        /// </summary>
        [DataMember]
        public Nullable<bool> Confidential
        {
            get { return _confidential; }
            set
            {
                if (_confidential != value)
                {
                    PublishChanged("Confidential", _confidential, value);
                    if (!_confidential.HasValue && typeof(Nullable<bool>) != typeof(string))
                    {
                        Type declaredType = _confidential.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate()) ChangeTracker.RecordOriginalValue("Confidential", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool()) ChangeTracker.RecordOriginalValue("Confidential", false);
                        else if (declaredType == TypeExtensions.GetNullableInt()) ChangeTracker.RecordOriginalValue("Confidential", (Int32)0);
                        else if (declaredType == TypeExtensions.GetNullableLong()) ChangeTracker.RecordOriginalValue("Confidential", (Int64)0);
                        else if (declaredType == TypeExtensions.GetNullableInt16()) ChangeTracker.RecordOriginalValue("Confidential", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal()) ChangeTracker.RecordOriginalValue("Confidential", (Decimal)0.0m);
                    }
                    else ChangeTracker.RecordOriginalValue("Confidential", _confidential);
                    _confidential = value;
                    OnPropertyChanged("Confidential");
                }
            }
        }
        private Nullable<bool> _confidential;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// Reference to the owning Document. Assigning the same object again is skipped, using
        /// reference equality rather than value equality. Otherwise the field is set first and
        /// FixupDocument then repairs both ends of the link, reading the new owner from this
        /// property.
        /// </summary>
        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    // The field must change before the fixup runs, because FixupDocument finds the
                    // new owner through Document and the old one through previousValue.
                    _document = value;
                    FixupDocument(previousValue);
                    // This only raises PropertyChanged. The navigation change reaches the tracker
                    // as an original value recorded inside FixupDocument, not through a state
                    // change here.
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;

        #endregion
    
        #region ChangeTracking
    
        /// <summary>
        /// The central hook for column changes. A record in any state other than Added or Deleted
        /// becomes Modified, even while ChangeTrackingEnabled is off. Added and Deleted records
        /// keep their state, so editing a new record never turns it into an update.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                // Handlers run after the state update, so a handler reading ChangeTracker.State
                // already sees Modified.
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // Dirty is set only when the state ended up Modified, so edits to an Added or Deleted
            // record leave Dirty as it was.
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }
    
        /// <summary>
        /// Called by the Document setter. It raises PropertyChanged without touching
        /// ChangeTracker.State or Dirty, so reassigning Document alone does not mark the record
        /// Modified, although the DocumentId write inside FixupDocument can.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    
        #region INotifyPropertyChanged
    
        /// <summary>
        /// The backing event is private, so subscribers must go through the explicit
        /// INotifyPropertyChanged implementation below, which means code holding a DocumentLegal
        /// reference casts to that interface to attach a handler.
        /// </summary>
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Add and remove simply forward to the private event, so handler lists are shared by every
        /// code path that raises it.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        #endregion
    
        /// <summary>
        /// Created on first read and subscribed to HandleObjectStateChanging, so even a fresh
        /// record calling OnPropertyChanged gets a tracker with the deletion hook attached. Because
        /// it is a DataMember, a tracker arriving with the entity is assigned through the setter
        /// below.
        /// </summary>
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
                // The hook is removed from the outgoing tracker so that a discarded tracker no
                // longer calls into this entity.
                if(_changeTracker != null)
                {
                   _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                // Assigning null leaves no tracker; the next read of ChangeTracker then creates a
                // new, empty one.
                if(_changeTracker != null)
                {
                   _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// When the tracker reports a change whose NewState is Deleted, the Document link is
        /// cleared. Through FixupDocument this removes the legal from the document's DocumentLegals
        /// and nulls DocumentId; any other transition is ignored.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// True only between OnDeserializingMethod and OnDeserializedMethod. While it is set, the
        /// DocumentId setter keeps the Document link and FixupDocument returns at once, so incoming
        /// members are stored as they arrive.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Marked with OnDeserializing, so the serializer calls it before any member is set.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Marked with OnDeserialized, so it runs once every member is set. Tracking is enabled
        /// only now, and the ChangeTracker getter creates a tracker if none came with the data.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        #region Association Fixup
    
        /// <summary>
        /// Virtual so that a derived type can clear further links. Here it detaches Document, which
        /// runs the full fixup of both ends.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Document = null;
        }
    
        /// <summary>
        /// Keeps both ends of the Document association consistent after the Document field changes.
        /// When skipKeys is true, a caller can detach without clearing DocumentId; the Document
        /// setter uses the default of false.
        /// </summary>
        private void FixupDocument(Document previousValue, bool skipKeys = false)
        {
            // During deserialization, membership and keys come from the stream, so no collection
            // edits, key writes or original-value records happen here.
            if (IsDeserializing)
            {
                return;
            }
    
            // The legal is removed from the old owner's list only if it is present, so a record
            // that was never added does not cause a failed removal.
            if (previousValue != null && previousValue.DocumentLegals.Contains(this))
            {
                previousValue.DocumentLegals.Remove(this);
            }
    
            // The legal is added to the new owner's list once, and the owner's Id is copied into
            // DocumentId. Because the two ids then match, the DocumentId setter does not clear
            // Document again, and that is what stops the fixup from looping.
            if (Document != null)
            {
                if (!Document.DocumentLegals.Contains(this))
                {
                    Document.DocumentLegals.Add(this);
                }
                DocumentId = Document.Id;
            }
            else if (!skipKeys)
            {
                // Detaching from every document clears the foreign key too, through DocumentId's
                // tracked setter.
                DocumentId = null;
            }
    
            // Navigation history is kept under the key "Document". If the current Document equals
            // (by ==) the value already recorded, the change is treated as a revert and the entry
            // is removed; otherwise previousValue is recorded. Moving from document A to B records
            // A, and moving back to A removes the entry.
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                // An attached Document that is not yet tracking is started, so edits to the owner
                // after this link is made are recorded as well.
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }


        #endregion
    
    }
    
    public partial class DocumentLegal : IDocumentLegal
    {
        /// <summary>
        /// Reads the taxable selling price from the Week column with decimal.TryParse under the
        /// current culture, giving 0 for null, empty or non-numeric text. The result matches what
        /// TaxableAmount returns.
        /// </summary>
        public decimal GetReetStep3TaxableSellingPrice()
        {
            decimal taxableSellingPrice;

            decimal.TryParse(Week, out taxableSellingPrice);

            return taxableSellingPrice;
        }
        /// <summary>
        /// This parcel's share of the transaction: the taxable price divided by transTotal. With
        /// Week "50000" and transTotal 200000 the share is 0.25. A zero total returns 1, so the
        /// whole amount is assigned instead of dividing by zero; negative totals are not treated
        /// specially.
        /// </summary>
        public decimal GetReetStep3PercentofSale(decimal transTotal)
        {
            if (transTotal == 0.0m)
            {
                return 1;
            }

            return GetReetStep3TaxableSellingPrice() / transTotal;
        }

        /// <summary>
        /// Splits totalStateReetTax by the share from GetReetStep3PercentofSale. With a share of
        /// 0.25 and a total of 4000, this parcel's amount is 1000. A zero transTotal returns the
        /// full total directly, which is the same value a share of 1 would give.
        /// </summary>
        public decimal GetReetStep3StateReetTax(decimal transTotal, decimal totalStateReetTax)
        {
            if (transTotal == 0.0m)
            {
                return totalStateReetTax;
            }

            return GetReetStep3PercentofSale(transTotal)* totalStateReetTax;
        }

        /// <summary>
        /// Without a state tax total the share is zero; the affidavit takes the parcel's state tax
        /// from its fee's statecip1 line instead.
        /// </summary>
        public decimal GetReetStep3StateReetTax(decimal transTotal)
        {
            // Passing decimal.Zero makes both branches return 0: the zero-total branch returns the
            // zero tax itself, and any share multiplied by zero is zero.
            return GetReetStep3StateReetTax(transTotal, decimal.Zero);
        }
    }

    public partial class DocumentLegal
    {
        /// <summary>
        /// Renders a template by replacing each "{Name}" placeholder with the current value of the
        /// property of that name, then stores the result in DocLegal through its tracked setter.
        /// Replace is ordinal and case-sensitive, so "{legal}" stays as typed. A null property
        /// value deletes its placeholder, because String.Replace with a null replacement removes
        /// every match.
        /// </summary>
        public void CalculateLegalDocDescription(string Template)
        {
            // The template is trimmed first, so leading and trailing white space never reaches
            // DocLegal; inner spacing is kept.
            string newTemplate = Template.NullSafeTrim();

            // The replacements run in this order over the growing string. A value that itself
            // contains a later placeholder, such as Legal text containing "{City}", gets that
            // placeholder filled as well.
            newTemplate = newTemplate.Replace("{Legal}", Legal);
            newTemplate = newTemplate.Replace("{CaseNumber}", CaseNumber);
            newTemplate = newTemplate.Replace("{ParcelId}", ParcelId);
            newTemplate = newTemplate.Replace("{Description}", Description);
            newTemplate = newTemplate.Replace("{Comment}", Comment);
            newTemplate = newTemplate.Replace("{Section}", Section);
            newTemplate = newTemplate.Replace("{Township}", Township);
            newTemplate = newTemplate.Replace("{Range}", Range);
            newTemplate = newTemplate.Replace("{AddressLine1}", AddressLine1);
            newTemplate = newTemplate.Replace("{AddressLine2}", AddressLine2);
            newTemplate = newTemplate.Replace("{StreetNumber}", StreetNumber);
            newTemplate = newTemplate.Replace("{StreetName}", StreetName);
            newTemplate = newTemplate.Replace("{StreetSuffix}", StreetSuffix);
            newTemplate = newTemplate.Replace("{StreetDirection}", StreetDirection);
            newTemplate = newTemplate.Replace("{City}", City);
            newTemplate = newTemplate.Replace("{State}", State);
            newTemplate = newTemplate.Replace("{Zip}", Zip);
            newTemplate = newTemplate.Replace("{PlatBook}", PlatBook);
            newTemplate = newTemplate.Replace("{PlatPage}", PlatPage);
            newTemplate = newTemplate.Replace("{FolioNumber}", FolioNumber);
            newTemplate = newTemplate.Replace("{FolioType}", FolioType);
            newTemplate = newTemplate.Replace("{Lot}", Lot);
            newTemplate = newTemplate.Replace("{Block}", Block);
            newTemplate = newTemplate.Replace("{Unit}", Unit);
            newTemplate = newTemplate.Replace("{Building}", Building);
            // "{Quarter}" takes the computed label, for example "NE" when all four NE flags are
            // set, or "" when none are set.
            newTemplate = newTemplate.Replace("{Quarter}", Quarter);
            newTemplate = newTemplate.Replace("{Subdivision}", Subdivision);
            newTemplate = newTemplate.Replace("{Period}", Period);
            newTemplate = newTemplate.Replace("{Week}", Week);
            newTemplate = newTemplate.Replace("{Apt}", Apt);
            newTemplate = newTemplate.Replace("{Tract}", Tract);
            newTemplate = newTemplate.Replace("{Phase}", Phase);
            newTemplate = newTemplate.Replace("{LandLot}", LandLot);
            newTemplate = newTemplate.Replace("{District}", District);
            newTemplate = newTemplate.Replace("{PropertySection}", PropertySection);
            newTemplate = newTemplate.Replace("{Condo}", Condo);
            newTemplate = newTemplate.Replace("{OwnerName}", OwnerName);
            newTemplate = newTemplate.Replace("{Jurisdiction}", Jurisdiction);
            newTemplate = newTemplate.Replace("{LevyCode}", LevyCode);
            newTemplate = newTemplate.Replace("{ShortPlatNumber}", ShortPlatNumber);
            newTemplate = newTemplate.Replace("{RightOfWay}", RightOfWay);
            newTemplate = newTemplate.Replace("{Easement}", Easement);
            newTemplate = newTemplate.Replace("{LegalTitle}", LegalTitle);
            // RegisteredLand is printed as "True" or "False", and null prints as "False" through
            // GetValueOrDefault.
            newTemplate = newTemplate.Replace("{RegisteredLand}", RegisteredLand.GetValueOrDefault().ToString());
            // Both amounts are parsed from the text columns Period and Week and formatted in the
            // current culture's currency format, so non-numeric text prints as a zero amount
            // rather than failing.
            newTemplate = newTemplate.Replace("{SalePrice}", SalePrice.ToString("C"));
            newTemplate = newTemplate.Replace("{TaxableAmount}", TaxableAmount.ToString("C"));
            newTemplate = newTemplate.Replace("{OwnerAddress1}", OwnerAddress1);
            newTemplate = newTemplate.Replace("{OwnerAddress2}", OwnerAddress2);
            newTemplate = newTemplate.Replace("{OwnerStreetNumber}", OwnerStreetNumber);
            newTemplate = newTemplate.Replace("{OwnerStreetName}", OwnerStreetName);
            newTemplate = newTemplate.Replace("{OwnerStreetSuffix}", OwnerStreetSuffix);
            newTemplate = newTemplate.Replace("{OwnerStreetDirection}", OwnerStreetDirection);
            newTemplate = newTemplate.Replace("{OwnerCity}", OwnerCity);
            newTemplate = newTemplate.Replace("{OwnerState}", OwnerState);
            newTemplate = newTemplate.Replace("{OwnerZip}", OwnerZip);
            // The text columns are inserted raw. TextField5 may therefore show "True" or "False"
            // written by CaseNumberMaskFreeForm, or a name written by ShortSubdivision.
            newTemplate = newTemplate.Replace("{TextField1}", TextField1);
            newTemplate = newTemplate.Replace("{TextField2}", TextField2);
            newTemplate = newTemplate.Replace("{TextField3}", TextField3);
            newTemplate = newTemplate.Replace("{TextField4}", TextField4);
            newTemplate = newTemplate.Replace("{TextField5}", TextField5);
            newTemplate = newTemplate.Replace("{TextField6}", TextField6);
            newTemplate = newTemplate.Replace("{TextField7}", TextField7);
            newTemplate = newTemplate.Replace("{TextField8}", TextField8);
            newTemplate = newTemplate.Replace("{TextField9}", TextField9);
            newTemplate = newTemplate.Replace("{TextField10}", TextField10);
            newTemplate = newTemplate.Replace("{TextField11}", TextField11);
            newTemplate = newTemplate.Replace("{TextField12}", TextField12);
            newTemplate = newTemplate.Replace("{TextField13}", TextField13);
            newTemplate = newTemplate.Replace("{TextField14}", TextField14);
            newTemplate = newTemplate.Replace("{TextField15}", TextField15);
            newTemplate = newTemplate.Replace("{TextField16}", TextField16);
            newTemplate = newTemplate.Replace("{TextField17}", TextField17);
            newTemplate = newTemplate.Replace("{TextField18}", TextField18);
            newTemplate = newTemplate.Replace("{TextField19}", TextField19);
            newTemplate = newTemplate.Replace("{TextField20}", TextField20);
            newTemplate = newTemplate.Replace("{TextField21}", TextField21);
            newTemplate = newTemplate.Replace("{TextField22}", TextField22);
            newTemplate = newTemplate.Replace("{TextField23}", TextField23);
            newTemplate = newTemplate.Replace("{TextField24}", TextField24);
            newTemplate = newTemplate.Replace("{TextField25}", TextField25);
            
            // An output identical to the current DocLegal is not written, so rendering unchanged
            // data again does not mark the record Modified. SUBID, Sequence, GroupNumber,
            // PropertyType, TemplateId, DocumentLegalLookupID and Confidential have no
            // placeholders and never appear in the result.
            DocLegal = newTemplate;
           
        }

        /// <summary>
        /// Returns a field-by-field copy of inputInstance through MemberwiseClone. Reference fields
        /// are shared rather than duplicated: the copy points at the same ObjectChangeTracker, the
        /// same Document and the same PropertyChanged handlers. A state change made through the
        /// copy's tracker is therefore visible on the source.
        /// </summary>
        public DocumentLegal CreateShallowCopy(DocumentLegal inputInstance)
        {
            return (DocumentLegal) inputInstance.MemberwiseClone();
        }

        /// <summary>
        /// True when all eight of LandLot, District, PropertySection, Subdivision, Unit, Block, Lot
        /// and Comment count as empty under IsEmpty. A single filled field, such as Lot "12", makes
        /// it false. Columns such as ParcelId, Legal or Section are not consulted.
        /// </summary>
        public bool IsBlankTalnofenLegal()
        {
            return (LandLot.IsEmpty() && District.IsEmpty() && PropertySection.IsEmpty() &&
            Subdivision.IsEmpty() && Unit.IsEmpty() && Block.IsEmpty() && Lot.IsEmpty() && Comment.IsEmpty());
        }
    
    }

    public partial interface IDocumentLegal
    {
       
        /// <summary>
        /// The key column. On a DocumentLegal, a write through the interface reaches the same
        /// setter and so the same Added-state rule.
        /// </summary>
        long Id { get; set; }

        Nullable<long> DocumentId { get; set; }

        string Legal { get; set; }

        string CaseNumber { get; set; }

        string ParcelId { get; set; }

        long CreateByUserId { get; set; }

        /// <summary>
        /// On a DocumentLegal, an unset value reads as the current time.
        /// </summary>
        System.DateTime CreateDate { get; set; }

        Nullable<long> ModifyByUserId { get; set; }

        /// <summary>
        /// On a DocumentLegal, the getter returns the current time in place of null.
        /// </summary>
        Nullable<System.DateTime> ModifyDate { get; set; }

        string DocLegal { get; set; }

        string Description { get; set; }

        string Comment { get; set; }

        string Section { get; set; }

        string Township { get; set; }

        string Range { get; set; }

        string AddressLine1 { get; set; }

        string AddressLine2 { get; set; }

        string StreetNumber { get; set; }

        string StreetName { get; set; }

        string StreetSuffix { get; set; }

        string StreetDirection { get; set; }

        string City { get; set; }

        string State { get; set; }

        string Zip { get; set; }

        string PlatBook { get; set; }

        string PlatPage { get; set; }

        string FolioNumber { get; set; }

        string FolioType { get; set; }

        string Lot { get; set; }

        string Block { get; set; }

        string Unit { get; set; }

        string Building { get; set; }

        string Subdivision { get; set; }

        /// <summary>
        /// The text column behind SalePrice.
        /// </summary>
        string Period { get; set; }

        /// <summary>
        /// The text column behind TaxableAmount and the step-3 taxable selling price.
        /// </summary>
        string Week { get; set; }

        string Apt { get; set; }

        string Tract { get; set; }

        string Phase { get; set; }

        string LandLot { get; set; }

        string District { get; set; }

        string PropertySection { get; set; }

        string Condo { get; set; }

        string SUBID { get; set; }

        /// <summary>
        /// The sixteen nullable flags from here to SWSW feed the NE, NW, SE, SW, N, S, E and W
        /// aggregates and the Quarter label.
        /// </summary>
        bool? NENE { get; set; }

        bool? NWNE { get; set; }

        bool? SENE { get; set; }

        bool? SWNE { get; set; }

        bool? NENW { get; set; }

        bool? NWNW { get; set; }

        bool? SENW { get; set; }

        bool? SWNW { get; set; }

        bool? NESE { get; set; }

        bool? NWSE { get; set; }

        bool? SESE { get; set; }

        bool? SWSE { get; set; }

        bool? NESW { get; set; }

        bool? NWSW { get; set; }

        bool? SESW { get; set; }

        bool? SWSW { get; set; }

        int? Sequence { get; set; }

        string OwnerName { get; set; }

        string Jurisdiction { get; set; }

        string LevyCode { get; set; }

        string ShortPlatNumber { get; set; }

        string RightOfWay { get; set; }

        string Easement { get; set; }

        string LegalTitle { get; set; }

        bool? RegisteredLand { get; set; }

        string OwnerAddress1 { get; set; }

        string OwnerAddress2 { get; set; }

        string OwnerStreetNumber { get; set; }

        string OwnerStreetName { get; set; }

        string OwnerStreetSuffix { get; set; }

        string OwnerStreetDirection { get; set; }

        string OwnerCity { get; set; }

        string OwnerState { get; set; }

        string OwnerZip { get; set; }

        string TextField1 { get; set; }

        string TextField2 { get; set; }

        string TextField3 { get; set; }

        string TextField4 { get; set; }

        /// <summary>
        /// The column shared by ShortSubdivision and CaseNumberMaskFreeForm on a DocumentLegal.
        /// </summary>
        string TextField5 { get; set; }

        Nullable<long> DocumentLegalLookupID { get; set; }

        Nullable<int> GroupNumber { get; set; }

        Nullable<long> TemplateId { get; set; }

        string PropertyType { get; set; }

        string TextField6 { get; set; }

        string TextField7 { get; set; }

        string TextField8 { get; set; }

        string TextField9 { get; set; }

        string TextField10 { get; set; }

        string TextField11 { get; set; }

        string TextField12 { get; set; }

        string TextField13 { get; set; }

        string TextField14 { get; set; }

        string TextField15 { get; set; }

        string TextField16 { get; set; }

        string TextField17 { get; set; }

        string TextField18 { get; set; }

        string TextField19 { get; set; }

        string TextField20 { get; set; }

        string TextField21 { get; set; }

        string TextField22 { get; set; }

        string TextField23 { get; set; }

        string TextField24 { get; set; }

        string TextField25 { get; set; }

        bool? Confidential { get; set; }

        /// <summary>
        /// The navigation reference. Setting it on a DocumentLegal runs the association fixup.
        /// </summary>
        Document Document { get; set; }

        /// <summary>
        /// On a DocumentLegal this is neither serialized nor change-tracked.
        /// </summary>
        int GroupSequence { get; set; }

        /// <summary>
        /// Maps onto TextField5 on a DocumentLegal.
        /// </summary>
        string ShortSubdivision { get; set; }

        /// <summary>
        /// Declared without a setter, because the value is derived from ParcelId.
        /// </summary>
        bool PERSONAL_PROPERTY_FLAG { get; }

        /// <summary>
        /// Parses TextField5 as a boolean on a DocumentLegal.
        /// </summary>
        bool CaseNumberMaskFreeForm { get; set; }

        string CaseNumberOptionalMask { get; set; }

        string Town { get; set; }

        /// <summary>
        /// Aggregates four flags; the setter writes all four.
        /// </summary>
        bool NE { get; set; }

        bool NW { get; set; }

        bool SE { get; set; }

        bool SW { get; set; }

        /// <summary>
        /// Aggregates NE and NW, eight flags in all.
        /// </summary>
        bool N { get; set; }

        bool S { get; set; }

        bool E { get; set; }

        bool W { get; set; }

        /// <summary>
        /// A single label for the flag selection; setting it clears all sixteen flags first.
        /// </summary>
        string Quarter { get; set; }

        /// <summary>
        /// Declared get-only here, although the class also gives it a setter.
        /// </summary>
        Guid DocFeeCrossRefLookup { get; }

        /// <summary>
        /// An alias for ParcelId.
        /// </summary>
        string ParcelIdJ { get; set; }

        /// <summary>
        /// Parsed from and written to Period.
        /// </summary>
        decimal SalePrice { get; set; }

        /// <summary>
        /// Parsed from and written to Week.
        /// </summary>
        decimal TaxableAmount { get; set; }

        /// <summary>
        /// Exposes the tracker whose state OnPropertyChanged updates on a DocumentLegal.
        /// </summary>
        ObjectChangeTracker ChangeTracker { get; set; }

        /// <summary>
        /// Not serialized or tracked on a DocumentLegal.
        /// </summary>
        DocumentType TemplateDocType { get; set; }

        /// <summary>
        /// Returns Week parsed as a decimal, with 0 on failure.
        /// </summary>
        decimal GetReetStep3TaxableSellingPrice();

        /// <summary>
        /// Returns taxable price divided by transTotal, or 1 when the total is zero.
        /// </summary>
        decimal GetReetStep3PercentofSale(decimal transTotal);

        /// <summary>
        /// Returns the share multiplied by the supplied total tax, or the whole total when
        /// transTotal is zero.
        /// </summary>
        decimal GetReetStep3StateReetTax(decimal transTotal, decimal totalStateReetTax);
    }
}
