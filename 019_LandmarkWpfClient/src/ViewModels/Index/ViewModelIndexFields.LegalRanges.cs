/*
 * Handles three jobs for the index view model: copying names between the document's direct and
 * reverse lists, adding a legal through the group-entry dialog, and expanding range notation typed
 * into legal fields. Adding a legal sets the shared `_DocLegalAddEditDuplicateWorkflow` flag to
 * eAdd, shows the dialog, and passes the accepted legal to AddDocLegalsToDb, which acts only while
 * that flag is eAdd. The range helpers chain together: GetDocumentLegalItemsForRange picks
 * eligible field names, GetLegalRangeItems reads their values, and GetLegalRanges sends each value
 * through IsNumbericRange. Each value then goes to the numeric or alphabetic parser, and both
 * parsers first rewrite the text with ProcessRangeItem using the configured escape character.
 */
using Landmark.Domain.MainModule.Entities;
using FastMember;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.Models.Index;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        #region Methods
        
        /// <summary>
        /// When both name lists already have entries, asks the user which side to overwrite;
        /// otherwise copies with mode 0. Each new name is handed to ProcessNewNameForVerifyIndex
        /// through the callback.
        /// </summary>
        public void CopyNames()
        {
            // Mode 0 is the default whenever at most one of the two lists has names, so no prompt
            // is shown.
            var copyMode = 0;

            if (Doc.DirectNames.Count > 0 && Doc.ReverseNames.Count > 0)
            {
                var genericResult = ResultGenericMessageBox.Show("Names already Exist for both Direct and Reverse Names" +
                        "\n\n" + "Click \'YES\' to replace Reverse Names with Direct Names" +
                                                              "\n\n" +
                                                              "Click \'NO\' to replace Direct Names with Reverse Names", "Cannot Copy Names",
                    GenericMessageBoxButton.YesNoCancel);
                // Yes keeps mode 0 and No selects mode 1, matching the prompt's text. Cancel
                // leaves without copying or raising any change notification.
                switch (genericResult)
                {
                    case GenericMessageBoxResult.Yes:
                        copyMode = 0;
                        break;

                    case GenericMessageBoxResult.No:
                        copyMode = 1;
                        break;

                    case GenericMessageBoxResult.Cancel:
                        return;
                }
            }

            Doc.CopyNames(copyMode, x => ProcessNewNameForVerifyIndex(x));

            // Notifies bindings on Doc so views refresh after its name lists change.
            RaisePropertyChanged(() => Doc);
        }
        
        /// <summary>
        /// Picks mode 0 when reverse names exist and mode 1 when they don't, with no prompt.
        /// </summary>
        public void CopyDirectNames()
        {
            if (Doc.ReverseNames.Count > 0)
                Doc.CopyNames(0, x => ProcessNewNameForVerifyIndex(x));
            else
                Doc.CopyNames(1, x => ProcessNewNameForVerifyIndex(x));

            // Refreshes bindings on Doc after the copy.
            RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// Mirrors CopyDirectNames: mode 1 when direct names exist, otherwise mode 0.
        /// </summary>
        public void CopyReverseNames()
        {
            if (Doc.DirectNames.Count > 0)
                Doc.CopyNames(1, x => ProcessNewNameForVerifyIndex(x));
            else
                Doc.CopyNames(0, x => ProcessNewNameForVerifyIndex(x));

            // Refreshes bindings on Doc after the copy.
            RaisePropertyChanged(() => Doc);
        }

        #region AddLegalGroupCommand

        /// <summary>
        ///  AddLegalGroupCommand DelegateCommand
        /// </summary>
        public ICommand AddLegalGroupCommand
        {
            // Each read of the property builds a new command object that calls the parameterless
            // AddLegalGroup.
            get
            {
                return new SimpleDelegateCommand(
                           () =>
                           {
                               AddLegalGroup();
                           });
            }
        }

        /// <summary>
        /// Entry point for the command; a read-only form never opens the dialog.
        /// </summary>
        public void AddLegalGroup()
        {

            if (ReadOnly) return;
            AddLegalGroup(null);
        }

        /// <summary>
        /// Add a legal using the group wizard box
        /// </summary>
        public void AddLegalGroup(IndexLegalField legal = null)
        {

            // Marks the workflow as an add; AddDocLegalsToDb ignores the dialog result unless this
            // flag is eAdd.
            _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eAdd;
            // The dialog view is resolved from the service locator by its dialog key, not
            // constructed here.
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.EditLegalGroupEntryDialog);
            var viewModel = new ViewModelLegalGroupEntry();



            if (legal == null)
            {
                // A fresh legal belongs to the currently selected group and starts with SUBID "1".
                viewModel.CurrentItem = new IndexLegalField(SelectedGroup) { SUBID = "1" };
                // idx is the legal with the highest Sequence, or null when the document has no
                // legals.
                var idx = Doc.Legals.OrderByDescending(t => t.Sequence).FirstOrDefault();
                
                // The template is carried over only when the highest-sequence legal has a template
                // and the user setting asks for the last used field group.
                if (idx != null && idx.TemplateId > 0 &&
                    Main.Instance().GetSettingValue.UseLastUsedFieldGroupWhenAddingNewLegal)
                {
                    // idx2 is the last legal in list order that has a template. It can differ from
                    // idx, but it is never null here because idx itself qualifies.
                    var idx2 = Doc.Legals.LastOrDefault(t => t.TemplateId>0);
                    viewModel.CurrentItem.TemplateId = idx2.TemplateId;
                    viewModel.CurrentItem.TemplateFormula = idx2.TemplateFormula;
                    viewModel.CurrentItem.TemplateDocType = idx2.TemplateDocType;
                    // LookupCode becomes the trimmed, upper-cased type code, or null when the
                    // template has no doc type.
                    viewModel.LookupCode = idx2.TemplateDocType?.Code.NullSafeTrimToUpper();
                }
            }
            else
            {
                viewModel.CurrentItem = legal;
            }

            // The new legal always gets the next sequence number, even when a legal was passed in.
            // Example: sequences 1, 2, 5 give 6; an empty list gives 1.
            if (Doc.Legals.Count == 0)
                viewModel.CurrentItem.Sequence = 1;
            else
                viewModel.CurrentItem.Sequence = Doc.Legals.Max(x => x.Sequence) + 1;

            viewModel.LegalGroupTitle = @"Add Legal Group";

            // With a template, the dialog gets that template's field list; otherwise it gets the
            // general group field list.
            if (viewModel.CurrentItem.TemplateId > 0)
                viewModel.GroupLegalFields = GetGroupLegalFields(viewModel.CurrentItem.TemplateId);
            else
                viewModel.GroupLegalFields = GroupLegalFields;

            // The dialog view model holds back-references to this view model and the same Doc
            // instance.
            viewModel.ViewModelIndexFields = this;
            viewModel.Doc = Doc;
            viewModel.DocType = GetDocumentType();

            // Closing at the view model's request sets DialogResult to true, which the callback
            // below treats as acceptance.
            viewModel.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            // The static ShowingLegalWindow flag is raised around the dialog, and the finally
            // block lowers it again even if showing the dialog throws.
            try
            {
                ViewModelLegalGroupEntry.ShowingLegalWindow = true;

                _modalDialogService.ShowDialog(view, viewModel, (p) =>
                {
                    // Only an accepted dialog adds anything; a dialog closed any other way leaves
                    // the document unchanged.
                    if (view.DialogResult.HasValue && view.DialogResult.Value)
                    {
                        var result = p.Result;
                        // Both parcel URLs are copied from the current settings onto the result
                        // before it is stored.
                        result.ParcelPropertyAppraiserUrl = Main.Instance().GetSettingValue.ParcelPropertyAppraiserUrl;
                        result.ParcelTaxCollectorUrl = Main.Instance().GetSettingValue.ParcelTaxCollectorUrl;
                        // Stores the legal, or the several legals its range fields expand to,
                        // because the workflow flag is eAdd at this point.
                        AddDocLegalsToDb(result);

                        // After adding, excise fees are checked, the document update is triggered
                        // and the abstract count binding is refreshed.
                        CheckLegalsForExciseFees();

                        TriggerUpdateDoc();
                        RaisePropertyChanged(() => NumAbstracts);


                    }

                    // Focus returns to the legal grid whether the dialog was accepted or not.
                    FocusLegalGrid();
                });
            }
            finally
            {
                ViewModelLegalGroupEntry.ShowingLegalWindow = false;
            }
        }

        #endregion AddLegalGroupCommand
        
        /// <summary>
        /// Returns null when there is no current legal or it has no template. Otherwise it returns
        /// the document type field of each entry in CurrentLegalGroupLegalFields.
        /// </summary>
        public List<DocumentTypeField> GetLegalDocumentTypeFields()
        {
            if (CurrentLegal == null || CurrentLegal?.TemplateId == 0)
                return null;

            var result = CurrentLegalGroupLegalFields.Select(t => t.DocTypeField).ToList();
            return result;
        }

        /// <summary>
        /// Add legals to existing doc
        /// </summary>
        /// <param name="result"></param>
        public void AddDocLegalsToDb(IndexLegalField result)
        {
            // Acts only during the add workflow and only for a non-null result; edit and duplicate
            // flows pass through untouched.
            if (_DocLegalAddEditDuplicateWorkflow == DocLegalAddEditDuplicateWorkflow.eAdd && result != null)
            {
                // CheckLegalRange returns a pair: Key tells whether the range text was valid, and
                // Value lists the legals to add.
                var rangeResult = CheckLegalRange(result);

                // Each legal is added before it is validated. GetLegalDocumentTypeFields reads
                // CurrentLegal, which is reassigned only after this loop.
                foreach (var legal in rangeResult.Value)
                {
                    Doc.AddLegal(legal);
                    legal.ValidateAllColumns(GetLegalDocumentTypeFields());
                }

                // The rules message is shown after the loop, so any legals in Value have already
                // been added even when Key is false.
                if (!rangeResult.Key)
                    ResultGenericMessageBox.Show("Legal Range information was not correct please review rules below:" +
                                                 Environment.NewLine + "    - It accepts '-' and ',' as range separators" +
                                                 Environment.NewLine + "    - ex 1-3,5,7-9 will display 1,2,3,5,7,8,9 as different records" +
                                                 Environment.NewLine + "    - even only ex  e:2-10  will display 2,4,6,8,10" +
                                                 Environment.NewLine + "    - odd only  ex  o:1-9 will display 1,3,5,7,9" +
                                                 Environment.NewLine + "    - No spaces between separators", "Legal Range Error", GenericMessageBoxButton.Ok);

                // Selects the first added legal, or null when nothing was added.
                CurrentLegal = rangeResult.Value.FirstOrDefault();
                // Keeps the new selection so it can be restored if the change notifications below
                // reset CurrentLegal to null.
                var selected = CurrentLegal;
                // Every legal's description is recalculated, not only the new ones, using the
                // current legal formula and the EmptyLegalRule setting.
                foreach (var legalItem in Doc.Legals)
                    legalItem.CalculateLegalDocDescription(GetLegalFormula(), Main.Instance().GetSettingValue.EmptyLegalRule);

                RaisePropertyChanged(() => GroupLegal);
                RaisePropertyChanged(() => CurrentLegal);
                // Restores the selection captured before the notifications if CurrentLegal was
                // cleared while they ran.
                if (CurrentLegal == null)
                {
                    CurrentLegal = selected;
                }
            }
        }
        
        /// <summary>
        /// Lists the names of document type fields that are flagged for ranges, whose format mask
        /// has no '-' or ',', and whose name starts with "DocumentLegal.". The prefix is stripped,
        /// so "DocumentLegal.X" becomes "X".
        /// </summary>
        private List<string> GetDocumentLegalItemsForRange()
        {
            var result = Main.Instance().DocTypeService.GetDocumentTypeFieldsByDocTypeId(Doc.DocumentTypeID).Where(x =>
                x.LegalRange.GetValueOrDefault() && !x.FormatMask.NullSafeTrim().Contains("-")
                    && !x.FormatMask.NullSafeTrim().Contains(",") && !string.IsNullOrWhiteSpace(x.FieldName)
                    && x.FieldName.StartsWith("DocumentLegal.")).Select(x => (x.FieldName.Replace("DocumentLegal.", ""))).ToList();

            return result;
        }

        /// <summary>
        /// Reads each named member of the legal by name through FastMember and keeps only members
        /// whose text holds ',' or '-'. Each result pairs the member name with that text.
        /// </summary>
        private List<KeyValuePair<string, string>> GetLegalRangeItems(IndexLegalField legal, List<string> legals)
        {
            var memberAccess = ObjectAccessor.Create(legal);

            var result = legals.Where(x =>
                {
                    try
                    {
                        // Convert.ToString turns a null member value into an empty string, so
                        // Contains below never sees null.
                        string val = Convert.ToString(memberAccess[x]);
                        return val.Contains(",") || val.Contains("-");
                    }
                    catch (Exception ex)
                    {
                        // A member that cannot be read, for example a name the legal does not
                        // have, is treated as holding no range.
                        return false;
                    }
                })
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => (new KeyValuePair<string, string>(x, Convert.ToString(memberAccess[x])))).ToList();

            return result;
        }

        /// <summary>
        /// Parses every range item into LegalRange entries. One item that yields nothing empties
        /// the whole result, so all fields expand together or none do.
        /// </summary>
        private List<LegalRange> GetLegalRanges(List<KeyValuePair<string, string>> rangeItems)
        {
            var result = new List<LegalRange>();
            var emptyResult = new List<LegalRange>();
            
            List<LegalRange> info = null;

            foreach (var rangeItem in rangeItems)
            {
                // IsNumbericRange decides between digit parsing and letter parsing for each item
                // separately.
                if (this.IsNumbericRange(rangeItem.Value))
                {
                    info = GetNumericLegalRange(rangeItem);
                }
                else
                {
                    info = GetStringLegalRange(rangeItem);
                }


                // Returns an empty list rather than a partial one as soon as any item fails to
                // parse.
                if (info == null || info.Count() == 0)
                    return emptyResult;

                // Copies entries in order and stops at the first one whose HasItems is false,
                // dropping that entry and any after it for this item.
                foreach (var item in info)
                {
                    if (item.HasItems)
                        result.Add(item);
                    else
                        break;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Normalizes the value, finds the first '-' (or the first ',' when there is no '-') at or
        /// after the escape character, and reports whether the text after it starts with a digit.
        /// Example: "1-3" finds '-' at index 1 and then "3", so it returns true; "A-C" returns
        /// false.
        /// </summary>
        private bool IsNumbericRange(string value)
        {

            char? escapeCharacter = Main.Instance().GetSettingValue.LegalRangeEscapeCharacter();
            value = ProcessRangeItem(value);
            var startIndex = 0;

            // A null nullable char gives an empty ToString, so the search starts at the escape
            // character only when one is configured and present.
            if (escapeCharacter.HasValue || !escapeCharacter.ToString().IsEmpty())
            {
                startIndex = value.IndexOf(escapeCharacter.Value);

                if (startIndex < 0)
                    startIndex = 0;
            }

            var commaIndex = value.IndexOf("-", startIndex);

            if (commaIndex == -1)
                commaIndex = value.IndexOf(",", startIndex);

            // A separator at position 0, or one that ends the string, makes the value non-numeric.
            if (commaIndex > 0 && value.Length > commaIndex + 1)
            {
                var cleanItem = value.Substring(commaIndex + 1).NullSafeTrim();
                var leftChar = cleanItem.Left(1)[0];

                var charIsNumeric = char.IsDigit(leftChar);

                return charIsNumeric;
            }
            else
                return false;
        }

        /// <summary>
        /// Rewrites range text before parsing, and does so only when an escape character is
        /// configured and not already in the value. With three or more hyphens, pieces with exactly
        /// three hyphens lose their third part. Pieces with several hyphens then get the escape
        /// character after every hyphen but the last. The numeric flag controls trimming of
        /// single-hyphen pieces after the first.
        /// </summary>
        private string ProcessRangeItem(string value, bool? numeric = null)
        {
            char? escapeCharacter = Main.Instance().GetSettingValue.LegalRangeEscapeCharacter();


            if (value.Count(t => t == '-') >= 3 && escapeCharacter.HasValue && !escapeCharacter.Value.ToString().IsEmpty() &&
                !value.Contains(escapeCharacter.Value.ToString()))
            {
                // With commas, each piece is handled on its own and the pieces are rejoined with
                // commas.
                if (value.Contains(","))
                {
                    var fixedValue = "";
                    var rangeItems = value.Split(new char[] { ',' });
                    foreach (var rangeItem in rangeItems)
                    {
                        // Splits a four-part piece. If nothing has been written yet it keeps parts
                        // 0, 1 and 3 ("10-1-10-5" becomes "10-1-5"); otherwise it keeps only parts
                        // 1 and 3 ("1-10-5").
                        if (rangeItem.Count(t => t == '-') == 3)
                        {
                            var itemValues = rangeItem.Split(new char[] { '-' });

                            if (fixedValue != "")
                                fixedValue += ",";

                            if (fixedValue.IsEmpty())
                                fixedValue = fixedValue + itemValues[0] + "-" + itemValues[1] + "-" + itemValues[3];
                            else
                                fixedValue = fixedValue + itemValues[1] + "-" + itemValues[3];
                        }
                        else
                        {
                            if (fixedValue != "")
                                fixedValue += ",";

                            fixedValue += rangeItem;
                        }
                    }

                    value = fixedValue;
                }
                else if (value.Count(t => t == '-') == 3)
                {
                    var values = value.Split(new char[] { '-' });
                    value = values[0] + "-" + values[1] + "-" + values[3];
                }
            }

            // The second pass is gated separately, so it also sees any value the first pass
            // rewrote.
            if (escapeCharacter.HasValue && !escapeCharacter.Value.ToString().IsEmpty() &&
                !value.Contains(escapeCharacter.Value.ToString()))
            {
                if (value.Contains(","))
                {
                    var fixedValue = "";
                    var repValue = "";
                    var rangeItems = value.Split(new char[] { ',' });

                    int count = 0;

                    foreach (var rangeItem in rangeItems)
                    {
                        count++;
                        // For a piece with more than one hyphen, the last hyphen is first swapped
                        // for a placeholder. Then every remaining hyphen gets the escape character
                        // after it, and the placeholder becomes a hyphen again. With escape '~',
                        // "10-1-5" becomes "10-~1-5".
                        if (rangeItem.Count(t => t == '-') > 1)
                        {
                            if (fixedValue != "")
                                fixedValue += ",";

                            repValue = rangeItem;
                            repValue = repValue.ReplaceLastOccurrence("-", "!@#$%^&*");
                            repValue = repValue.Replace("-", "-" + escapeCharacter.Value);
                            repValue = repValue.Replace("!@#$%^&*", "-");
                            fixedValue += repValue;
                        }
                        else
                        {
                            if (fixedValue != "")
                                fixedValue += ",";

                            repValue = rangeItem;
                            // The first piece is never trimmed; later single-hyphen pieces may be
                            // cut down to their right side.
                            if (count > 1 && rangeItem.Count(t => t == '-') == 1)
                            {
                                var cleanItem = rangeItem.Split('-');

                                // Numeric parsing: a later piece whose left side is not all digits
                                // keeps only its right side, so "1-3,x5-7" becomes "1-3,7". An
                                // empty left side counts as all digits and is kept.
                                if (numeric.HasValue && numeric.Value && !cleanItem[0].ToCharArray().All(char.IsDigit))
                                {
                                    repValue = cleanItem[1];
                                }
                                // Alphabetic parsing applies the same cut when the left side is
                                // not all letters. A null flag, as IsNumbericRange passes, cuts
                                // nothing.
                                if (numeric.HasValue && !numeric.Value && !cleanItem[0].ToCharArray().All(char.IsLetter))
                                {
                                    repValue = cleanItem[1];
                                }   
                            }
                            fixedValue += repValue;
                        }
                    }

                    value = fixedValue;
                }
                else
                {
                    // Without commas, the same last-hyphen-preserving escape insertion runs when
                    // there is more than one hyphen.
                    if (value.Count(t => t == '-') > 1)
                    {
                        value = value.ReplaceLastOccurrence("-", "!@#$%^&*");
                        value = value.Replace("-", "-" + escapeCharacter.Value);
                        value = value.Replace("!@#$%^&*", "-");
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Expands numeric range text into a sorted set of integers. At each ',' or '-' it reads
        /// the digits to the left and to the right. A comma adds both numbers, and a hyphen adds
        /// every number between them, filtered to even or odd when its piece starts with "e:" or
        /// "o:". Example: "1-3,5" adds 1, 2, 3 at the hyphen and 3, 5 at the comma, giving {1, 2,
        /// 3, 5}.
        /// </summary>
        private List<LegalRange> GetNumericLegalRange(KeyValuePair<string, string> rangeItem)
        {
            char? escapeCharacter = Main.Instance().GetSettingValue.LegalRangeEscapeCharacter();

            var result = new List<LegalRange>();
            var emptyResult = new List<LegalRange>();

            // A HashSet removes numbers added more than once, such as the 3 shared by "1-3" and
            // "3,5".
            var legalRange = new HashSet<int>();

            var delChars = new List<char> { ',', '-' };
            var firstIndex = -1;
            var lastIndex = -1;
            var leftIndex = -1;
            var rightIndex = -1;
            var odd = false;
            var even = false;

            Dictionary<char, int> position = new Dictionary<char, int>();


            var index = 0;
            var latestValidIndex = 0;

            var value = rangeItem.Value;
            value = ProcessRangeItem(value, true);

            var chars = value;

            // index tracks the position of the current character so the side scans can look around
            // it.
            foreach (char delChar in chars)
            {
                var invalidIndex = -1;

                if (!delChars.Contains(delChar))
                {
                    index++;
                    continue;
                }



                var digitLeft = "";
                // Digits are collected right to left and reversed later. leftIndex is updated only
                // until the first valid separator, so it ends at the leftmost digit of the first
                // pair.
                for (var left = index - 1; left >= 0; left--)
                {
                    if (char.IsDigit(value[left]))
                    {
                        digitLeft = digitLeft + value[left];

                        if (latestValidIndex == 0)
                            leftIndex = left;
                    }
                    else
                    {
                        break;
                    }
                }

                var digitRight = "";
                var hasError = false;
                // Letters are skipped while collecting right-hand digits, so "3a4" reads as 34.
                // The escape character ends the scan and marks the pair invalid at its position.
                for (var right = index + 1; right < value.Length; right++)
                {
                    if (char.IsDigit(value[right]))
                    {
                        digitRight = digitRight + value[right];
                        rightIndex = right;
                    }
                    else
                    {
                        if (escapeCharacter.HasValue && value[right] == escapeCharacter.Value)
                        {
                            invalidIndex = right;
                            hasError = true;
                            break;
                        }
                        else if(char.IsLetter(value[right]))
                        {
                            continue;
                        }
                        break;
                    }
                }

                // A separator without digits on both sides adds nothing. It is recorded as an
                // Invalid entry only when the escape character caused the stop.
                if ((string.IsNullOrWhiteSpace(digitLeft) || string.IsNullOrWhiteSpace(digitRight)) || (hasError))
                {
                    if (invalidIndex > -1)
                    {
                        result.Add(new LegalRange
                        {
                            Field = rangeItem.Key,
                            Value = value,
                            Invalid = true,
                            InvalidIndex = invalidIndex
                        });
                    }
                }
                else
                {
                    // FirstIndex and LastIndex mark the span from the first valid pair's left
                    // digits to the last valid pair's right digits.
                    lastIndex = rightIndex;
                    firstIndex = leftIndex;

                    digitLeft = new string(digitLeft.Reverse().ToArray());
                    // A number too large for int makes the whole item return an empty list.
                    if (int.TryParse(digitLeft, out int left) && int.TryParse(digitRight, out int right))
                    {
                        if (delChar == ',')
                        {
                            legalRange.Add(left);
                            legalRange.Add(right);
                        }
                        else if (delChar == '-')
                        {
                            // Walks back to the character after the previous comma, or to index 0,
                            // to find where this piece starts.
                            var nextIndex = index - 1;
                            while (nextIndex >= 0)
                            {
                                if (value[nextIndex] == ',')
                                {
                                    nextIndex++;
                                    break;
                                }
                                if (nextIndex == 0)
                                    break;

                                nextIndex--;
                            }

                            even = false;
                            odd = false;

                            if (!hasError)
                            {
                                if (value.Length >= 2)
                                {
                                    // Checks the piece's first two characters case-insensitively.
                                    // Example: in "e:2-10" the piece starts at 0 with "e:", so
                                    // only 2, 4, 6, 8, 10 are added.
                                    if (value.ToLower().Substring(nextIndex, 2) == "e:")
                                    {
                                        even = true;
                                    }

                                    if (value.ToLower().Substring(nextIndex, 2) == "o:")
                                    {
                                        odd = true;
                                    }
                                }
                            }

                            // The bounds are ordered, so "9-1" expands the same way as "1-9".
                            var fromNumber = Math.Min(left, right);
                            var toNumber = Math.Max(left, right);
                            foreach (int number in Enumerable.Range(fromNumber, (toNumber - fromNumber) + 1))
                            {
                                if (even)
                                {
                                    if (number % 2 == 0)
                                        legalRange.Add(number);
                                }
                                else if (odd)
                                {
                                    if (number % 2 != 0)
                                        legalRange.Add(number);
                                }
                                else
                                {
                                    legalRange.Add(number);
                                }
                            }
                        }
                    }
                    else
                        return emptyResult;

                    // Counts valid pairs; after the first one, leftIndex stops moving.
                    latestValidIndex++;
                }

                index++;
            }

            // A result is emitted only when at least one number was collected and a span was
            // recorded.
            if (legalRange.Count > 0 && firstIndex > -1 && lastIndex > -1)
            {
                // Each two-character prefix is replaced by two spaces, so the text keeps its
                // length and FirstIndex and LastIndex still line up with it.
                value = value.Replace("e:", "  ");
                value = value.Replace("o:", "  ");


                value = value.Replace("E:", "  ");
                value = value.Replace("O:", "  ");

                // LastIndex is exclusive (one past the last digit), and Range lists the numbers in
                // ascending order.
                result.Add(new LegalRange
                {
                    Field = rangeItem.Key,
                    Value = value,
                    FirstIndex = firstIndex,
                    LastIndex = lastIndex + 1,
                    Range = legalRange.OrderBy(x => x)
                });
            }

            return result;
        }

        /// <summary>
        /// Letter counterpart of GetNumericLegalRange. Each side is read as letters, with digits
        /// skipped on the right, and a hyphen range is filled by repeatedly calling
        /// Document.GetNext_A_Page until the upper bound is reached. Commas add both sides, and
        /// "e:"/"o:" prefixes are detected but do not filter the generated values.
        /// </summary>
        private List<LegalRange> GetStringLegalRange(KeyValuePair<string, string> rangeItem)
        {
            char? escapeCharacter = Main.Instance().GetSettingValue.LegalRangeEscapeCharacter();

            var result = new List<LegalRange>();
            var emptyResult = new List<LegalRange>();
            var legalRange = new HashSet<string>();

            var delChars = new List<char> { ',', '-' };
            var firstIndex = -1;
            var lastIndex = -1;
            var leftIndex = -1;
            var rightIndex = -1;
            var odd = false;
            var even = false;

            Dictionary<char, int> position = new Dictionary<char, int>();
            var index = 0;
            var latestValidIndex = 0;

            var value = rangeItem.Value;
            value = ProcessRangeItem(value, false);

            var chars = value;

            foreach (char delChar in chars)
            {
                
                var invalidIndex = -1;

                if (!delChars.Contains(delChar))
                {
                    index++;
                    continue;
                }

                var alphaLeft = "";
                // Left-hand letters are gathered backwards and reversed later; leftIndex moves
                // only before the first valid pair.
                for (var left = index - 1; left >= 0; left--)
                {
                    if (char.IsLetter(value[left]))
                    {
                        alphaLeft = alphaLeft + value[left];

                        if (latestValidIndex == 0)
                            leftIndex = left;
                    }
                    else
                    {
                        break;
                    }
                }


                var alphaRight = "";
                var hasError = false;
                // Digits between letters on the right are skipped, and the escape character ends
                // the scan as an invalid pair.
                for (var right = index + 1; right < value.Length; right++)
                {
                    if (char.IsLetter(value[right]))
                    {
                        alphaRight = alphaRight + value[right].ToString();
                        rightIndex = right;
                    }
                    else
                    {
                        if (escapeCharacter.HasValue && value[right] == escapeCharacter.Value)
                        {
                            invalidIndex = right;
                            hasError = true;
                            break;
                        } else if (char.IsDigit(value[right]))
                        { 
                            continue;
                        }
                        break;
                    }
                }

                // Entries recorded as invalid are also flagged IsAlphaRange.
                if ((string.IsNullOrEmpty(alphaLeft) || string.IsNullOrEmpty(alphaRight)) || (hasError))
                {
                    if (invalidIndex > -1)
                    {
                        result.Add(new LegalRange
                        {
                            IsAlphaRange = true,
                            Field = rangeItem.Key,
                            Value = value,
                            Invalid = true,
                            InvalidIndex = invalidIndex
                        });
                    }
                }
                else
                {
                    lastIndex = rightIndex;
                    firstIndex = leftIndex;

                    alphaLeft = new string(alphaLeft.Reverse().ToArray());
                    alphaLeft = alphaLeft.NullSafeTrim();
                    alphaRight = alphaRight.NullSafeTrim();
                    if (!alphaLeft.IsEmpty() && !alphaRight.IsEmpty())
                    {
                        if (delChar == ',')
                        {
                            legalRange.Add(alphaLeft);
                            legalRange.Add(alphaRight);
                        }
                        else if (delChar == '-')
                        {
                            var nextIndex = index - 1;
                            while (nextIndex >= 0)
                            {
                                if (value[nextIndex] == ',')
                                {
                                    nextIndex++;
                                    break;
                                }
                                if (nextIndex == 0)
                                    break;

                                nextIndex--;
                            }
                            even = false;
                            odd = false;

                            if (!hasError)
                            {
                                if (value.Length >= 2)
                                {
                                    if (value.ToLower().Substring(nextIndex, 2) == "e:")
                                    {
                                        even = true;
                                    }

                                    if (value.ToLower().Substring(nextIndex, 2) == "o:")
                                    {
                                        odd = true;
                                    }
                                }
                            }

                            var fromValue = alphaLeft;
                            var toValue = alphaRight;

                            // The shorter bound is the start, or at equal length the one that
                            // compares lower. Example: "C-A" runs from "A" to "C".
                            if (alphaLeft.Length < alphaRight.Length || string.Compare(alphaLeft, alphaRight) < 0)
                            {
                                fromValue = alphaLeft;
                                toValue = alphaRight;
                            }
                            else
                            {
                                fromValue = alphaRight;
                                toValue = alphaLeft;
                            }

                            var value1 = fromValue;
                            var destinationValue = toValue;

                            legalRange.Add(value1);

                            // Generation stops when the destination is reached. It gives up with
                            // an empty result once a generated value grows longer than the
                            // destination, so a target that is never produced cannot loop forever.
                            do
                            {
                                value1 = Document.GetNext_A_Page(value1);
                                legalRange.Add(value1);

                                if (value1.Length > destinationValue.Length)
                                    return emptyResult;

                            } while (value1 != destinationValue);
                        }
                    }
                    else
                        return emptyResult;


                    latestValidIndex++;
                }
                
                index++;
            }

            // As in the numeric parser, the prefixes are blanked with two spaces so the recorded
            // indexes still match the text.
            if (legalRange.Count > 0 && firstIndex > -1 && lastIndex > -1)
            {
                value = value.Replace("e:", "  ");
                value = value.Replace("o:", "  ");
                value = value.Replace("E:", "  ");
                value = value.Replace("O:", "  ");

                // AlphaRange is ordered by length first, so "Z" comes before "AA".
                result.Add(new LegalRange
                {
                    IsAlphaRange = true,
                    Field = rangeItem.Key,
                    Value = value,
                    FirstIndex = firstIndex,
                    LastIndex = lastIndex + 1,
                    AlphaRange = legalRange.OrderBy(x=>x.Length).ThenBy(y=>y)
                });
            }

            return result;
        }

        /// <summary>
        /// Starts with one single-item list for each value of the first set, then folds every
        /// further set in through AddExtraSet. It needs at least one set, since sets[0] is read
        /// directly, and an empty first set yields no combinations.
        /// </summary>
        public static List<List<T>> AllCombinationsOf<T>(params List<T>[] sets)
        {
            var combinations = new List<List<T>>();

            // prime the data
            foreach (var value in sets[0])
                combinations.Add(new List<T> { value });

            foreach (var set in sets.Skip(1))
                combinations = AddExtraSet(combinations, set);

            return combinations;
        }

        #endregion Methods
    }
}
