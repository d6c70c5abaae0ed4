/*
 * Answers, for bit fields 4 to 20 and numeric fields 1 to 20, whether the selected document type
 * defines each field. It also gives the label for bit fields 5 to 20 and all numeric fields, plus
 * a grid format string for the numeric ones. Every getter forwards a fixed key string to
 * SelectedDocumentType's FieldExists, GetFieldLabel or GetFieldGridFormat and keeps no value of
 * its own. Existence is forced to false while IsNotChronicleTypeSearch is true, whereas labels and
 * formats are looked up regardless of that flag. A null SelectedDocumentType yields false for
 * existence and null for labels and formats.
 */
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public partial class ViewModelSearch : ViewModelBase
    {
        /// <summary>
        /// Static, so a single flag, starting true, is shared by every ViewModelSearch instance for
        /// as long as the process runs.
        /// </summary>
        private static bool _firstTime = true;

        #region BitField 4
        
        /// <summary>
        /// The IsNotChronicleTypeSearch check comes first, so while it is true no document type is
        /// consulted at all and the answer is false.
        /// </summary>
        public bool BitField4Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // With SelectedDocumentType null, ?. skips FieldExists and yields null, which ??
                // turns into false; otherwise FieldExists decides for the key "bitfield4".
                return SelectedDocumentType?.FieldExists("bitfield4") ?? false;
            }
        }
        #endregion

        #region BitField 5
        /// <summary>
        /// Read without the IsNotChronicleTypeSearch gate, so this can return text while
        /// BitField5Exists is false; the two properties are computed independently.
        /// </summary>
        public string BitField5Label
        {
            get
            {
                // With no document type selected the result is null, not an empty string;
                // otherwise whatever GetFieldLabel returns for "bitfield5" is passed through as
                // is.
                return SelectedDocumentType?.GetFieldLabel("bitfield5");
            }
        }
        /// <summary>
        /// Trace: with the gate false and a selected type whose FieldExists("bitfield5") is true,
        /// the result is true. A true gate, no selected type, or FieldExists answering false each
        /// give false.
        /// </summary>
        public bool BitField5Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield5") ?? false;
            }
        }
        #endregion

        #region BitField 6
        /// <summary>
        /// Nothing is cached: each read asks whichever document type is selected at that moment, so
        /// the label follows a change of SelectedDocumentType on the next read.
        /// </summary>
        public string BitField6Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield6");
            }
        }
        /// <summary>
        /// Gives the same three-way outcome as the other Exists getters, here for the key
        /// "bitfield6".
        /// </summary>
        public bool BitField6Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield6") ?? false;
            }
        }
        #endregion

        #region BitField 7
        /// <summary>
        /// The key string "bitfield7" is the only link between this property and the document
        /// type's field, so a renamed property must keep the key exactly as written.
        /// </summary>
        public string BitField7Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield7");
            }
        }
        /// <summary>
        /// With no document type selected, the getter returns false instead of dereferencing null.
        /// </summary>
        public bool BitField7Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield7") ?? false;
            }
        }
        #endregion
        #region BitField 8
        /// <summary>
        /// A binding that reads BitField8Label while no document type is selected receives null.
        /// </summary>
        public string BitField8Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield8");
            }
        }
        /// <summary>
        /// Returns false while IsNotChronicleTypeSearch is true, even if the selected type defines
        /// "bitfield8"; the gate overrides the field definition.
        /// </summary>
        public bool BitField8Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield8") ?? false;
            }
        }
        #endregion

        #region BitField 9
        /// <summary>
        /// Passes "bitfield9" to GetFieldLabel; the number in the property name and the number in
        /// the key match one to one.
        /// </summary>
        public string BitField9Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield9");
            }
        }
        /// <summary>
        /// The FieldExists lookup for "bitfield9" runs only when the gate is false and a document
        /// type is selected.
        /// </summary>
        public bool BitField9Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield9") ?? false;
            }
        }
        #endregion

        #region BitField 10
        /// <summary>
        /// Key "bitfield10": it has two digits but is still lowercase and has no separator, like
        /// every bit field key here.
        /// </summary>
        public string BitField10Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield10");
            }
        }
        /// <summary>
        /// False either from the gate or from a missing document type, before
        /// FieldExists("bitfield10") is even reached.
        /// </summary>
        public bool BitField10Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield10") ?? false;
            }
        }
        #endregion

        #region BitField 11
        /// <summary>
        /// Returns the label for "bitfield11" from the currently selected type, whatever the search
        /// type flag says.
        /// </summary>
        public string BitField11Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield11");
            }
        }
        /// <summary>
        /// True only when the gate is false, a type is selected, and that type reports "bitfield11"
        /// as existing.
        /// </summary>
        public bool BitField11Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield11") ?? false;
            }
        }
        #endregion

        #region BitField 12
        /// <summary>
        /// Nothing here raises PropertyChanged; the getter only returns the current lookup for
        /// "bitfield12".
        /// </summary>
        public string BitField12Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield12");
            }
        }
        /// <summary>
        /// Example: if the selected type does not define "bitfield12", FieldExists answers false
        /// and so does this property, even with the gate false.
        /// </summary>
        public bool BitField12Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield12") ?? false;
            }
        }
        #endregion

        #region BitField 13
        /// <summary>
        /// GetFieldLabel receives "bitfield13"; a null type short-circuits to null before the call.
        /// </summary>
        public string BitField13Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield13");
            }
        }
        /// <summary>
        /// For "bitfield13" the result is true only when all of these hold: the gate is false, a
        /// document type is selected, and FieldExists answers true.
        /// </summary>
        public bool BitField13Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield13") ?? false;
            }
        }
        #endregion

        #region BitField 14
        /// <summary>
        /// Returns GetFieldLabel("bitfield14") of the selected type, independent of
        /// BitField14Exists.
        /// </summary>
        public string BitField14Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield14");
            }
        }
        /// <summary>
        /// The gate check and the null-tolerant lookup run in this fixed order on every read of
        /// BitField14Exists.
        /// </summary>
        public bool BitField14Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield14") ?? false;
            }
        }



        #endregion

        #region BitField 15
        /// <summary>
        /// Key "bitfield15"; the result is null when SelectedDocumentType is null.
        /// </summary>
        public string BitField15Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield15");
            }
        }
        /// <summary>
        /// Example: switching SelectedDocumentType to a type without "bitfield15" makes the next
        /// read return false, and a null type also gives false.
        /// </summary>
        public bool BitField15Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield15") ?? false;
            }
        }
        #endregion

        #region BitField 16
        /// <summary>
        /// Key "bitfield16"; the value comes straight from the selected type's label lookup.
        /// </summary>
        public string BitField16Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield16");
            }
        }
        /// <summary>
        /// Forced to false during a search where IsNotChronicleTypeSearch is true, otherwise
        /// decided by FieldExists("bitfield16").
        /// </summary>
        public bool BitField16Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield16") ?? false;
            }
        }
        #endregion

        #region BitField 17
        /// <summary>
        /// Label for "bitfield17"; it is read again from the selected type each time a binding
        /// asks.
        /// </summary>
        public string BitField17Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield17");
            }
        }
        /// <summary>
        /// Checks the gate first, then the null-tolerant FieldExists lookup for "bitfield17".
        /// </summary>
        public bool BitField17Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield17") ?? false;
            }
        }

        #endregion

        #region BitField 18
        /// <summary>
        /// Passes "bitfield18" to GetFieldLabel and returns null when no type is selected.
        /// </summary>
        public string BitField18Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield18");
            }
        }
        /// <summary>
        /// A null SelectedDocumentType and a true gate both give false here, whatever "bitfield18"
        /// would answer.
        /// </summary>
        public bool BitField18Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield18") ?? false;
            }
        }
        #endregion

        #region BitField 19
        /// <summary>
        /// Label lookup for "bitfield19", not affected by IsNotChronicleTypeSearch.
        /// </summary>
        public string BitField19Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield19");
            }
        }
        /// <summary>
        /// Decided by FieldExists("bitfield19") once the gate is false and a type is selected.
        /// </summary>
        public bool BitField19Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield19") ?? false;
            }
        }



        #endregion

        #region BitField 20
        /// <summary>
        /// Key "bitfield20", the highest bit field key in this file.
        /// </summary>
        public string BitField20Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("bitfield20");
            }
        }
        /// <summary>
        /// A true gate gives false even when the selected type defines "bitfield20".
        /// </summary>
        public bool BitField20Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("bitfield20") ?? false;
            }
        }
        #endregion

        #region Numeric 1

        /// <summary>
        /// Numeric keys begin with a capital N, as in "Numericfield1", unlike the all-lowercase bit
        /// field keys; each getter passes its key exactly as written.
        /// </summary>
        public string NumericField1Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield1");
            }
        }
        /// <summary>
        /// Numeric fields use the same gate as bit fields: false whenever IsNotChronicleTypeSearch
        /// is true, else FieldExists("Numericfield1"), or false for a null type.
        /// </summary>
        public bool NumericField1Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield1") ?? false;
            }
        }

        /// <summary>
        /// Returns the selected type's grid format string for "Numericfield1", or null with no type
        /// selected; unlike NumericField1Exists, it ignores the gate.
        /// </summary>
        public string NumericField1GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield1");
            }
        }
        #endregion

        #region Numeric 2

        public string NumericField2Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield2");
            }
        }
        /// <summary>
        /// Key "Numericfield2"; a null type or a true gate gives false.
        /// </summary>
        public bool NumericField2Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield2") ?? false;
            }
        }

        /// <summary>
        /// The format for "Numericfield2" is read fresh on each access, so it reflects the type
        /// selected at that moment.
        /// </summary>
        public string NumericField2GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield2");
            }
        }
        #endregion

        #region Numeric 3

        public string NumericField3Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield3");
            }
        }
        public bool NumericField3Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield3") ?? false;
            }
        }

        /// <summary>
        /// Whatever GetFieldGridFormat returns for "Numericfield3" is passed through untouched; no
        /// default format is supplied here.
        /// </summary>
        public string NumericField3GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield3");
            }
        }
        #endregion

        #region Numeric 4

        public string NumericField4Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield4");
            }
        }
        public bool NumericField4Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // The lookup key is "Numericfield4"; the gate is checked before it.
                return SelectedDocumentType?.FieldExists("Numericfield4") ?? false;
            }
        }

        public string NumericField4GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield4");
            }
        }
        #endregion

        #region Numeric 5

        public string NumericField5Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield5");
            }
        }
        public bool NumericField5Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield5") ?? false;
            }
        }

        /// <summary>
        /// Format for "Numericfield5"; it does not depend on NumericField5Exists, so it can be
        /// non-null while that property is false.
        /// </summary>
        public string NumericField5GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield5");
            }
        }
        #endregion

        #region Numeric 6

        public string NumericField6Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield6");
            }
        }
        public bool NumericField6Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield6") ?? false;
            }
        }

        public string NumericField6GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield6");
            }
        }
        #endregion

        #region Numeric 7

        public string NumericField7Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield7");
            }
        }
        public bool NumericField7Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // Returns false unless the gate is false, a type is selected, and
                // FieldExists("Numericfield7") is true.
                return SelectedDocumentType?.FieldExists("Numericfield7") ?? false;
            }
        }

        public string NumericField7GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield7");
            }
        }
        #endregion

        #region Numeric 8

        public string NumericField8Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield8");
            }
        }
        public bool NumericField8Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield8") ?? false;
            }
        }

        public string NumericField8GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield8");
            }
        }
        #endregion

        #region Numeric 9

        public string NumericField9Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield9");
            }
        }
        public bool NumericField9Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield9") ?? false;
            }
        }

        public string NumericField9GridFormat
        {
            get
            {
                // Null when no document type is selected; otherwise the grid format string for
                // "Numericfield9".
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield9");
            }
        }
        #endregion

        #region Numeric 10

        public string NumericField10Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield10");
            }
        }
        public bool NumericField10Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield10") ?? false;
            }
        }

        public string NumericField10GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield10");
            }
        }
        #endregion

        #region Numeric 11

        public string NumericField11Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield11");
            }
        }
        public bool NumericField11Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield11") ?? false;
            }
        }

        public string NumericField11GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield11");
            }
        }
        #endregion

        #region Numeric 12

        public string NumericField12Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield12");
            }
        }
        public bool NumericField12Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // Key "Numericfield12"; it follows the same gate-then-lookup order as every Exists
                // getter in this file.
                return SelectedDocumentType?.FieldExists("Numericfield12") ?? false;
            }
        }

        public string NumericField12GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield12");
            }
        }
        #endregion

        #region Numeric 13

        public string NumericField13Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield13");
            }
        }
        public bool NumericField13Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield13") ?? false;
            }
        }

        public string NumericField13GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield13");
            }
        }
        #endregion

        #region Numeric 14

        public string NumericField14Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield14");
            }
        }
        public bool NumericField14Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield14") ?? false;
            }
        }

        public string NumericField14GridFormat
        {
            get
            {
                // Reads the grid format for "Numericfield14" without the chronicle gate.
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield14");
            }
        }
        #endregion

        #region Numeric 15

        public string NumericField15Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield15");
            }
        }
        public bool NumericField15Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield15") ?? false;
            }
        }

        public string NumericField15GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield15");
            }
        }
        #endregion

        #region Numeric 16

        public string NumericField16Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield16");
            }
        }
        public bool NumericField16Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield16") ?? false;
            }
        }

        public string NumericField16GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield16");
            }
        }
        #endregion

        #region Numeric 17

        public string NumericField17Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield17");
            }
        }
        public bool NumericField17Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // Example: with a selected type that defines "Numericfield17" and the gate false,
                // the result is true; a gate that turns true makes the next read false.
                return SelectedDocumentType?.FieldExists("Numericfield17") ?? false;
            }
        }

        public string NumericField17GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield17");
            }
        }
        #endregion

        #region Numeric 18

        public string NumericField18Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield18");
            }
        }
        public bool NumericField18Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield18") ?? false;
            }
        }

        public string NumericField18GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield18");
            }
        }
        #endregion

        #region Numeric 19

        public string NumericField19Label
        {
            get
            {
                return SelectedDocumentType?.GetFieldLabel("Numericfield19");
            }
        }
        public bool NumericField19Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                return SelectedDocumentType?.FieldExists("Numericfield19") ?? false;
            }
        }

        public string NumericField19GridFormat
        {
            get
            {
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield19");
            }
        }
        #endregion

        #region Numeric 20

        public string NumericField20Label
        {
            get
            {
                // Label for "Numericfield20", the last numeric key; it is null when no type is
                // selected.
                return SelectedDocumentType?.GetFieldLabel("Numericfield20");
            }
        }
        public bool NumericField20Exists
        {
            get
            {
                if (IsNotChronicleTypeSearch)
                    return false;

                // A true gate or a null type gives false before "Numericfield20" is looked up.
                return SelectedDocumentType?.FieldExists("Numericfield20") ?? false;
            }
        }

        public string NumericField20GridFormat
        {
            get
            {
                // The last of the grid formats, for key "Numericfield20"; it is null with no
                // document type selected and is read without the gate.
                return SelectedDocumentType?.GetFieldGridFormat("Numericfield20");
            }
        }
        #endregion
    }

}
