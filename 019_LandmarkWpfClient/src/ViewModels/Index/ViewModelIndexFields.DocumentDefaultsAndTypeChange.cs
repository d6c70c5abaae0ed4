/*
 * Fills a document's fields from its document type's defaults and keeps its counts in step with
 * settings. It also handles a change of document type, including a second blind-keyed type that a
 * verifier accepts or rejects from a context menu. DocumentTypeChanged is the main path: it sets
 * the new id, may demand an override or a Yes/No answer and roll back to _previousDocumentTypeId,
 * then reloads DocumentTypeFieldView, clears unattached fields and applies defaults. It then saves
 * the view as OldDocumentTypeFieldView, which the next SetDocumentDefaults call compares against.
 * The _changingDoc flag is set around each RaiseDocumentTypeChange call, so a call arriving while
 * it is set skips the id assignment, prompts, field clearing and defaults. The count properties
 * recompute their values inside their getters whenever the matching auto-populate setting applies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Orders;
using System.Reflection;
using Brushes = System.Windows.Media.Brushes;
using Style = System.Windows.Style;
using Landmark.Domain.MainModule.Entities.ExtensionMethods;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Application = System.Windows.Application;
public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Copies the default of each field in DocumentTypeFieldView onto the Doc property of the
        /// same name, using reflection. A value is replaced only if it is null, equals the previous
        /// type's default, or is a date equal to the previous type's default date. force lets this
        /// run with no OrderVM and skips the order type filter.
        /// </summary>
        public void SetDocumentDefaults(bool force = false)
        {
            // Returns while a document type change is being raised, so defaults are not applied
            // twice in the middle of a rollback or a reject.
            if (_changingDoc)
            {
                return;
            }
            // OrderVM may be null only when force is true; then the next condition short-circuits
            // before OrderVM is read, so this is the only null check needed.
            if (Doc != null 
             && (force || OrderVM != null) 
             && !Doc.Document.IsRecorded())
            {
                // Passes when force is true, when the selected order type id is 0, 2, 4, 5 or 7,
                // or when it is 8. For example, id 3 without force skips all defaults.
                if (!(!force && OrderVM.SelectedOrderType.Id != 0
                 && OrderVM.SelectedOrderType.Id != 2
                 && OrderVM.SelectedOrderType.Id != 5
                 && OrderVM.SelectedOrderType.Id != 4
                 && OrderVM.SelectedOrderType.Id != 7)
                 || OrderVM.SelectedOrderType.Id == 8)
                {
                    // Index and verify modes keep the keyed values untouched.
                    if (!Doc.IsIndexMode && !Doc.IsVerifyMode)
                    {
                        foreach (var fld in DocumentTypeFieldView)
                        {
                            var type = Doc.GetType();
                            // Fields with no public property of exactly that name on Doc are
                            // skipped, because GetProperty returns null for them.
                            var prop = type.GetProperty(fld.FieldName);
                            if (prop != null)
                            {
                                // Set to true when the current value is a date equal to the old
                                // type's default date, so a date that came from the old type is
                                // replaced by the new type's default.
                                bool dateMatchesDoctypeEntrySee = false;
                                if (prop.GetValue(Doc, null) != null && OldDocumentTypeFieldView != null)
                                {
                                    // Only fields the old type also had, except the two filing
                                    // date names, and only when the new default text starts with
                                    // "{".
                                    if ((OldDocumentTypeFieldView.FirstOrDefault(x => x.FieldName.CompareValue() == fld.FieldName.CompareValue()) != null)
                                     && fld.FieldName != "FilingDateTime" && fld.FieldName != "FilingDateTimex" && fld.DefaultValue.NullSafeTrim().StartsWith("{"))
                                    {
                                        var currentDefDt = OldDocumentTypeFieldView.FirstOrDefault(x => x.FieldName.CompareValue() == fld.FieldName.CompareValue()).GetDefaultValue(false);
                                        if (currentDefDt != null)
                                        {
                                            var docDateObj = prop.GetValue(Doc, null);

                                            DateTime currDefDate;
                                            // A failed parse leaves DateTime.MinValue, so an
                                            // unparsable value matches only another unparsable
                                            // value or a MinValue date.
                                            DateTime.TryParse(currentDefDt.ToString(), out currDefDate);

                                            DateTime docDate;
                                            DateTime.TryParse(docDateObj.ToString(), out docDate);

                                            // Only the day is compared: 9:00 and 17:30 on the same
                                            // day count as a match.
                                            dateMatchesDoctypeEntrySee = currDefDate.Date == docDate.Date;
                                        }
                                    }
                                }

                                var @last = prop.GetValue(Doc, null);
                                // Both sides are object, so == here is reference equality, not
                                // value equality. Any other non-null value is treated as
                                // user-entered and kept, apart from the special fields in the
                                // else-if chain below.
                                if ((dateMatchesDoctypeEntrySee
                                 || @last == null)
                                 || (OldDocumentTypeFieldView != null
                                  && @last == OldDocumentTypeFieldView.FirstOrDefault(x => x.FieldName.CompareValue() == fld.FieldName.CompareValue())?.GetDefaultValue(false)))
                                {
                                    // Any exception from reading the default or from SetValue is
                                    // discarded, and the loop goes on to the next field.
                                    try
                                    {
                                        if (prop.PropertyType == typeof(DateTime?)&& "" != fld.GetDefaultValue(false))
                                        {
                                            prop.SetValue(Doc, fld.GetDefaultValue(false), null);
                                        }
                                        // A "false" or empty default never overwrites, so this can
                                        // only switch a flag on. Text that is not a valid bool is
                                        // ignored by TryParse.
                                        if (prop.PropertyType == typeof(Boolean?) && fld.GetDefaultValue(false).ToString() != "" && fld.GetDefaultValue(false).ToString() != "false")
                                        {
                                            var boolStr = fld.GetDefaultValue(false).ToString();
                                            bool parsedbool;
                                            if (bool.TryParse(boolStr, out parsedbool))
                                            {
                                                prop.SetValue(Doc, parsedbool, null);
                                            }
                                        }
                                        if (prop.PropertyType == typeof(string))
                                        {
                                            // String defaults apply only to fields with no combo
                                            // list, and never when the default text is a reference
                                            // to a combo list.
                                            if (fld.ComboList.IsEmpty())
                                            {
                                                if (fld.GetDefaultValue(false) != "")
                                                {
                                                    if (!fld.GetDefaultValue(false).ToString().NullSafeTrimToLower().Contains("combolist"))
                                                    {
                                                        prop.SetValue(Doc, fld.GetDefaultValue(false), null);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                                else if (fld.FieldName == "DirectNames")
                                {
                                    // Reached when the property already holds a value that is not
                                    // the old default, which is the usual case for a name
                                    // collection. Names are added only to an empty list; "|"
                                    // separates several, so "A|B" adds A and B to SelectedGroup,
                                    // and "A||B" also adds an empty name.
                                    string defDNames = fld.GetDefaultValue(false).ToString();
                                    if (Doc.DirectNames.Count == 0 && defDNames.Length > 0)
                                    {
                                        if (defDNames.Contains("|"))
                                        {
                                            foreach (string s in defDNames.Split('|'))
                                            {
                                                Doc.AddDirectName(s, SelectedGroup);
                                            }
                                        }
                                        else
                                        {
                                            Doc.AddDirectName(defDNames.ToString(), SelectedGroup);
                                        }
                                    }
                                }
                                else if (fld.FieldName == "ReverseNames")
                                {
                                    // Same rule as the direct names, applied to the reverse names
                                    // list.
                                    string defRNames = fld.GetDefaultValue(false).ToString();
                                    if (Doc.ReverseNames.Count == 0 && defRNames.Length > 0)
                                    {
                                        if (defRNames.Contains("|"))
                                        {
                                            foreach (string s in defRNames.Split('|'))
                                            {
                                                Doc.AddReverseName(s, SelectedGroup);
                                            }
                                        }
                                        else
                                        {
                                            Doc.AddReverseName(defRNames.ToString(), SelectedGroup);
                                        }
                                    }
                                }
                                else if (fld.FieldName == "NameCount")
                                {
                                    // The counts below take their default only when the current
                                    // count is exactly 0 and the trimmed default parses as an int;
                                    // " 3 " sets NameCount to 3. A null count has already taken
                                    // the first branch.
                                    string defNameCount = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defNameCount.IsEmpty())
                                    {
                                        if (Doc.NameCount == 0)
                                        {
                                            int ivalidDefNameCount = 0;
                                            if (int.TryParse(defNameCount, out ivalidDefNameCount))
                                                Doc.NameCount = ivalidDefNameCount;
                                        }
                                    }
                                }
                                else if (fld.FieldName == "PageCount")
                                {
                                    // Page count default, following the same rule as the name
                                    // count.
                                    string defPgCount = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defPgCount.IsEmpty())
                                    {
                                        if (Doc.PageCount == 0)
                                        {
                                            int ivalidDefPageCount = 0;
                                            if (int.TryParse(defPgCount, out ivalidDefPageCount))
                                                Doc.PageCount = ivalidDefPageCount;
                                        }
                                    }
                                }
                                else if (fld.FieldName == "ItemCount1")
                                {
                                    // Item count 1 default, following the same rule.
                                    string defItemCount1 = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defItemCount1.IsEmpty())
                                    {
                                        if (Doc.ItemCount1 == 0)
                                        {
                                            int ivalidDefItemCount1 = 0;
                                            if (int.TryParse(defItemCount1, out ivalidDefItemCount1))
                                                Doc.ItemCount1 = ivalidDefItemCount1;
                                        }
                                    }
                                }
                                else if (fld.FieldName == "ItemCount2")
                                {
                                    // Item count 2 default, following the same rule.
                                    string defItemCount2 = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defItemCount2.IsEmpty())
                                    {
                                        if (Doc.ItemCount2 == 0)
                                        {
                                            int ivalidDefItemCount2 = 0;
                                            if (int.TryParse(defItemCount2, out ivalidDefItemCount2))
                                                Doc.ItemCount2 = ivalidDefItemCount2;
                                        }
                                    }
                                }
                                else if (fld.FieldName == "TranserFormPageCount" || fld.FieldName == "TransferFormPageCount")
                                {
                                    // Both spellings of the field name write the same
                                    // TranserFormPageCount property.
                                    string defTFPgCount = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defTFPgCount.IsEmpty())
                                    {
                                        if (Doc.TranserFormPageCount == 0)
                                        {
                                            int ivalidDefPageCount = 0;
                                            if (int.TryParse(defTFPgCount, out ivalidDefPageCount))
                                                Doc.TranserFormPageCount = ivalidDefPageCount;
                                        }
                                    }
                                }
                                else if (fld.FieldName == "Consideration5x")
                                {
                                    // The field named Consideration5x fills Consideration5 with a
                                    // decimal, using the same zero-only rule.
                                    string defCons5 = fld.GetDefaultValue(false).ToString().NullSafeTrim();
                                    if (!defCons5.IsEmpty())
                                    {
                                        if (Doc.Consideration5 == 0)
                                        {
                                            var defaultConsideration5 = 0.00m;
                                            if (decimal.TryParse(defCons5, out defaultConsideration5))
                                                Doc.Consideration5 = defaultConsideration5;
                                        }
                                    }
                                }
                                else if (fld.FieldName.Contains("BitField"))
                                {
                                    // Bit fields holding a value that differs from the old default
                                    // can still be switched on by a true default, following the
                                    // same rule as the bool branch above.
                                    if (prop.PropertyType == typeof(Boolean?) && fld.GetDefaultValue(false).ToString() != "" && fld.GetDefaultValue(false).ToString() != "false")
                                    {
                                        var boolStr = fld.GetDefaultValue(false).ToString();
                                        bool parsedbool;
                                        if (bool.TryParse(boolStr, out parsedbool))
                                        {
                                            prop.SetValue(Doc, parsedbool, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The getter has a side effect. When abstract counts are auto-populated globally, or for
        /// BelmeTro orders only and this order is one, every read sets AbstractCount to the number
        /// of legals with a lookup id above 0.
        /// </summary>
        public int NumAbstracts
        {
            get
            {
                if (Main.Instance().GetSettingValue.AutoPopulateAbstractCount
                    || ((Main.Instance().GetSettingValue.AutoPopulateAbstractCountForOnlyBelmeTros)
                        && IsBelmeTroOrder))
                    Doc.AbstractCount = Doc.Legals.Count(x => x.DocumentLegalLookupID > 0);
                return Doc.AbstractCount;
            }
            set
            {
                // This is the exact negation of the getter's condition, so a typed value is
                // dropped whenever the count is computed, and the next read shows the computed
                // count again.
                if (!Main.Instance().GetSettingValue.AutoPopulateAbstractCount
                    && (!Main.Instance().GetSettingValue.AutoPopulateAbstractCountForOnlyBelmeTros
                        || !IsBelmeTroOrder))
                    Doc.AbstractCount = value;
            }
        }

        /// <summary>
        /// Same scheme as NumAbstracts, but the computed value is the sum of the direct and reverse
        /// name counts; for example, 2 direct and 3 reverse names give 5.
        /// </summary>
        public int NumNames
        {
            get
            {
                if (Main.Instance().GetSettingValue.AutoPopulateNumNames
                    || ((Main.Instance().GetSettingValue.AutoPopulateNumNamesForOnlyBelmeTros)
                        && IsBelmeTroOrder))
                    Doc.NameCount = Doc.DirectNames.Count + Doc.ReverseNames.Count;
                return Doc.NameCount.GetValueOrDefault();
            }
            set
            {
                if (!Main.Instance().GetSettingValue.AutoPopulateNumNames
                    && (!Main.Instance().GetSettingValue.AutoPopulateNumNamesForOnlyBelmeTros
                        || !IsBelmeTroOrder))
                    Doc.NameCount = value;
            }
        }

        public int NumPages
        {
            get
            {
                // SkipAutoPopulatePageCount lets a typed value win over the image count until it
                // is cleared.
                if (Main.Instance().GetSettingValue.AutoPopulatePageCount && !SkipAutoPopulatePageCount)
                    Doc.PageCount = Doc.Document.DocumentImagesCount(DocumentImageType.All, true);
                return Doc.PageCount.GetValueOrDefault();
            }
            set
            {
                // Typing 5 sets the flag and stores 5, so later reads return 5 rather than the
                // image count. Typing 0 clears the flag, and with auto-populate on, the 0 is not
                // stored, so the next read recomputes the count.
                if (value > 0)
                    SkipAutoPopulatePageCount = true;
                else
                    SkipAutoPopulatePageCount = false;
                if (!Main.Instance().GetSettingValue.AutoPopulatePageCount || SkipAutoPopulatePageCount)
                    Doc.PageCount = value;
            }
        }

        /// <summary>
        /// Unlike NumPages, there is no skip flag here: while auto-populate is on, a typed value is
        /// always ignored and the transfer page count comes from the document.
        /// </summary>
        public int NumTransferPages
        {
            get
            {
                if (Main.Instance().GetSettingValue.AutoPopulatePageCount)
                    Doc.TranserFormPageCount = Doc.Document.TransferPageCount;
                return Doc.TranserFormPageCount.GetValueOrDefault();
            }
            set
            {
                if (!Main.Instance().GetSettingValue.AutoPopulatePageCount)
                    Doc.TranserFormPageCount = value;
            }
        }

        /// <summary>
        /// Raising the notices makes the bindings read the getters again, which recompute both
        /// counts from the current images.
        /// </summary>
        public void UpdatePageCounts()
        {
            RaisePropertyChanged(() => NumPages);
            RaisePropertyChanged(() => NumTransferPages);
        }
        
        public Boolean IsBelmeTroOrder
        {
            get
            {
                // False when there is no order view model or no current item.
                return OrderVM?.CurrentItem?.BelmeTroOrder ?? false;
            }
        }

        public string Error
        {
            // No whole-object error; errors are reported per column through the indexer.
            get { return null; }
        }
        /// <summary>
        /// Maps the view model's count property names to the Doc error lookups of the fields they
        /// store into; every other column reports no error. Assignments through the setter are
        /// ignored.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "NumNames")
                    return Doc["NameCount"];
                else if (columnName == "NumAbstracts")
                    return Doc["AbstractCount"];
                else
                    return null;
            }
            set { return; }

        }

        /// <summary>
        /// Handles edits in the blind-key document type combo. A drop-down selection stores the id
        /// in DocumentTypeIDB. A typed id that differs from the original type opens the
        /// Accept/Reject menu. A typed id that equals the original is recorded at once.
        /// </summary>
        public void DocumentTypebChanged(long? documentTypeId, bool selection)
        {
            if (_doc == null)
                return;

            if (selection)
            {
                // Pushes pending edits before the blind type id is replaced.
                TriggerUpdateDoc();
                _doc.DocumentTypeIDB = documentTypeId ?? 0;
            }
            // we don't want to diplay the Confirm Accept / Reject button if we are just changing the text and not actually selecting a doctype from the drop down list
            // so we add a new boolean "selection" this only returns true if we hit a key in the drop down
            else if ((documentTypeId ?? 0) != _doc.DocumentTypeID)
            {
                // Holds the blind choice until the verifier accepts or rejects it;
                // VerifyConfirmationDocTypesList and both commands read this value.
                _doctypeBlindChanging = documentTypeId ?? 0;

                var cmbDocType = IndexView.cboDocumentTypesb;

                cmbDocType.IsDropDownOpen = false; // pop up the context menu instead of the Doc Type dropdown

                // The placement is set both on the menu itself and through ContextMenuService, so
                // it opens to the right of the combo either way.
                cmbDocType.ContextMenu.PlacementTarget = cmbDocType;
                cmbDocType.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
                cmbDocType.ContextMenu.VerticalOffset = -28;

                ContextMenuService.SetPlacementTarget(cmbDocType, cmbDocType);
                ContextMenuService.SetPlacement(cmbDocType, System.Windows.Controls.Primitives.PlacementMode.Right);
                ContextMenuService.SetVerticalOffset(cmbDocType, -28);

                _isVerifyConfirmationDocTypesOpen = true;

                cmbDocType.ContextMenu.IsOpen = _isVerifyConfirmationDocTypesOpen;


                // Raising the list change makes the menu rebuild its two items for the new blind
                // type.
                if (_isVerifyConfirmationDocTypesOpen)
                    RaisePropertyChanged(() => VerifyConfirmationDocTypesList);
                else
                    RaisePropertyChanged(() => IsVerifyConfirmationDocTypesOpen);
            }
            else
            {
                // The blind type matches the original, so it is recorded directly on both the
                // entity and the wrapper with no prompt, and the combo visibility and validation
                // are refreshed.
                _doc.Document.BlindKeyDocumentTypeID = documentTypeId ?? 0;
                _doc.BlindKeyDocumentTypeID = _doc.Document.BlindKeyDocumentTypeID;
                RaisePropertyChanged(() => BlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => NotBlindKeyDocumentTypesComboVisibility);
                ValidationChanged(null, false, "");
            }
        }

        public bool IsVerifyConfirmationDocTypesOpen
        {
            get
            {
                return _isVerifyConfirmationDocTypesOpen;
            }
            set
            {
                // Opening notifies first. If the list turns out empty, the flag is reset and
                // notified again, so an empty menu closes at once. Setting false raises no notice.
                _isVerifyConfirmationDocTypesOpen = value;

                if (_isVerifyConfirmationDocTypesOpen)
                {
                    RaisePropertyChanged(() => IsVerifyConfirmationDocTypesOpen);

                    if (VerifyConfirmationDocTypesList.Count == 0)
                    {
                        _isVerifyConfirmationDocTypesOpen = false;
                        RaisePropertyChanged(() => IsVerifyConfirmationDocTypesOpen);
                    }

                }
            }
        }

        public List<AutoWordMenuItem> VerifyConfirmationDocTypesList
        {
            get
            {
                // Rebuilt on every read and also cached in _verifyConfirmationDocTypesList. The
                // list is empty outside verifying mode or when no blind type is pending.
                List<AutoWordMenuItem> results = new List<AutoWordMenuItem>();
                string originalDocTypeDisplayText = "";
                if (_doc.DocumentTypeID > 0)
                    originalDocTypeDisplayText = Main.GetDocumentTypeByID(_doc.DocumentTypeID).DisplayText;
                string blindChangeDocTypeDisplayText = "";
                if (_doctypeBlindChanging > 0)
                    blindChangeDocTypeDisplayText = Main.GetDocumentTypeByID(_doctypeBlindChanging).DisplayText;

                if (VerifyingMode && _doctypeBlindChanging > 0)
                {
                    // The underscore before A and R makes those letters access keys in WPF menu
                    // headers. Accept is labelled with the original type and Reject with the blind
                    // type.
                    results.Add(new AutoWordMenuItem(originalDocTypeDisplayText + " - _Accept original")
                    { Command = AcceptDocTypeCommand, InputGestureText = "A" });
                    results.Add(new AutoWordMenuItem(blindChangeDocTypeDisplayText + " - _Reject original")
                    { Command = RejectDocTypeCommand, InputGestureText = "R" });
                }

                _verifyConfirmationDocTypesList = results;
                return results;
            }
        }

        public ICommand AcceptDocTypeCommand
        {
            get
            {
                // A new command object is created on every read.
                return new SimpleDelegateCommand(AcceptDocType);
            }
        }

        public ICommand RejectDocTypeCommand
        {
            get
            {
                return new SimpleDelegateCommand(RejectDocType);
            }
        }

        /// <summary>
        /// Rejecting the original records action "R" and the blind id, then switches the document
        /// to the blind type.
        /// </summary>
        private void RejectDocType()
        {
            if (VerifyingMode && _doctypeBlindChanging > 0)
            {
                _doc.Document.BlindKeyVerifierAction = "R";
                _doc.Document.BlindKeyDocumentTypeID = _doctypeBlindChanging;

                _doc.BlindKeyVerifierAction = _doc.Document.BlindKeyVerifierAction;
                _doc.BlindKeyDocumentTypeID = _doc.Document.BlindKeyDocumentTypeID;

                // Pending edits are pushed before the type change. skipConfirmation is true, so no
                // override or prompt is shown for a choice the verifier has already made.
                TriggerUpdateDoc();
                DocumentTypeChanged(_doctypeBlindChanging, false, true);

                // The flag stops SetDocumentDefaults and the prompts from running again while the
                // change is raised.
                _changingDoc = true;
                _doc.RaiseDocumentTypeChange();
                _changingDoc = false;

                RaisePropertyChanged(() => Doc);
                RaisePropertyChanged(() => BlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => NotBlindKeyDocumentTypesComboVisibility);
            }

            if (IndexView != null)
                IndexView.SetProperFocus();
        }

        /// <summary>
        /// Accepting records action "A" and the blind id but keeps DocumentTypeID unchanged. Unlike
        /// reject, it checks only VerifyingMode.
        /// </summary>
        private void AcceptDocType()
        {
            if (VerifyingMode)
            {
                _doc.Document.BlindKeyVerifierAction = "A";
                _doc.Document.BlindKeyDocumentTypeID = _doctypeBlindChanging;

                _doc.BlindKeyVerifierAction = _doc.Document.BlindKeyVerifierAction;
                _doc.BlindKeyDocumentTypeID = _doc.Document.BlindKeyDocumentTypeID;

                RaisePropertyChanged(() => BlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => NotBlindKeyDocumentTypesComboVisibility);
                RaisePropertyChanged(() => Doc);
            }

            if (IndexView != null)
                IndexView.SetProperFocus();
        }

        /// <summary>
        /// Central handler for a new document type. It returns at once on a null id or an unchanged
        /// one, so reverting to the same type does nothing.
        /// </summary>
        public void DocumentTypeChanged(long? documentTypeId, bool selection, bool skipConfirmation = false)
        {
            if (!documentTypeId.HasValue || _doc.DocumentTypeID == documentTypeId.Value)
                return;

            TraceLogging.LogInfo(string.Format("{0}.{1} - documentTypeId={2}, selection={3}",
               "ViewModelIndexFields"
             , "DocumentTypeChanged"
             , documentTypeId.GetValueOrDefault()
             , selection
            ));

            // During a raised rollback the id has already been set by the caller. Otherwise errors
            // are cleared and announced before the new id is stored.
            if (!_changingDoc)
            {
                HasErrors = false;
                EventAggregator.GetEvent<IndexValidationChangedEvent>().Publish(HasErrors);

                _doc.DocumentTypeID = documentTypeId.Value;
            }

            // BelmeTro orders can require confirmation even where queue or search rules would not.
            var confirmDocTypeForBelmeTroOnly = 
                 (OrderVM?.CurrentItem?.BelmeTroOrder ?? false )
                && Main.Instance().GetSettingValue.BelmeTroDocumentTypeChangeWarning;

            if (!skipConfirmation)
            {
                // Rights mode applies when this setting is above 0. A document already in the
                // queue with a previous type, search mode, a recorded document, or the BelmeTro
                // rule calls for either an override or a Yes/No confirmation.
                if (Main.Instance().GetSettingValue.CheckRightsWhenChangingDocTypeAfterDocRecorded > 0)
                {
                    if (!_changingDoc
                     && (((_doc._previousDocumentTypeId != 0 && Queue) || Search || _doc?.Document?.IsRecorded() == true )
                     || confirmDocTypeForBelmeTroOnly))
                    {
                        // A setting of 2 demands an override even from users who hold the right.
                        // Otherwise the override is asked only of users without it.
                        if ((Main.Instance().GetSettingValue.CheckRightsWhenChangingDocTypeAfterDocRecorded == 2 || !ViewModelOrder.HasPermission(RightConstants.ChangeDocTypeAfterDocRecorded.ToString())))
                        {

                            if (!ViewModelOverride.GetOverride("Change DocType", RightConstants.ChangeDocTypeAfterDocRecorded.ToString(), 0, 0))
                            {
                                // A refused override restores the previous type and raises the
                                // change under _changingDoc. It returns before the field view and
                                // defaults are touched.
                                _doc.DocumentTypeID = _doc._previousDocumentTypeId; ;

                                _changingDoc = true;
                                _doc.RaiseDocumentTypeChange();
                                _changingDoc = false;

                                if (IndexView != null)
                                    IndexView.SetProperFocus();

                                return;
                            }
                        }
                        else if (Main.Instance().GetSettingValue.GetPreference<bool>("ConfirmDocumentTypeChangeInQueue"))
                        {
                            // While the user is still moving through the drop-down, the id is put
                            // back without a prompt and without raising a change, so the question
                            // is asked only for a committed value.
                            if (selection)
                            {
                                TriggerUpdateDoc();
                                _doc.DocumentTypeID = _doc._previousDocumentTypeId;
                                return;
                            }
                            else if (adr.Show("Are you sure you want to change the Document Type for this Document?", "Document Type", GenericMessageBoxButton.YesNo)
                                     == GenericMessageBoxResult.No)
                            {
                                // Answering No rolls back exactly as a refused override does.
                                _doc.DocumentTypeID = _doc._previousDocumentTypeId; ;

                                _changingDoc = true;
                                _doc.RaiseDocumentTypeChange();
                                _changingDoc = false;

                                if (IndexView != null)
                                    IndexView.SetProperFocus();

                                return;
                            }
                        } 
                    }
                }
                else if (!_changingDoc
                && (((_doc._previousDocumentTypeId != 0 && Queue
                && Main.Instance().GetSettingValue.GetPreference<bool>("ConfirmDocumentTypeChangeInQueue"))
                || Search) || confirmDocTypeForBelmeTroOnly))
                {
                    // Without rights mode, confirmation applies to queued documents with a
                    // previous type when the queue preference is on, to search mode, and to the
                    // BelmeTro rule. Selection and No are handled as above.
                    if (selection)
                    {
                        TriggerUpdateDoc();
                        _doc.DocumentTypeID = _doc._previousDocumentTypeId;

                        return;
                    }
                    else if (adr.Show("Are you sure you want to change the Document Type for this Document?", "Document Type", GenericMessageBoxButton.YesNo) 
                        == GenericMessageBoxResult.No)
                    {
                        _doc.DocumentTypeID = _doc._previousDocumentTypeId; ;

                        _changingDoc = true;
                        _doc.RaiseDocumentTypeChange();
                        _changingDoc = false;

                        if (IndexView != null)
                            IndexView.SetProperFocus();

                        return;
                    }
                }
            }

            DocumentTypeFieldView = GetDocumentTypeFieldView(0); // varibale field should always be 0

            // Skipped during a raised rollback so the restored type keeps its values.
            if (!_changingDoc)
                ClearFieldsNotAttachedToDocType();

            try
            {
                // The flag is cleared in finally, so it is reset even if applying defaults throws.
                _settingDefaultsWhenDocTypeChanging = true;
                SetDocumentDefaults();
            }
            finally
            {
                _settingDefaultsWhenDocTypeChanging = false;
            }

            // Must follow SetDocumentDefaults, which compares the current values against the
            // previous type's view; saving earlier would make it compare against the new defaults.
            OldDocumentTypeFieldView = DocumentTypeFieldView;

            // Passport documents get false instead of null for their four flags, so they show as
            // unchecked and not as unset.
            if (IsPassportApplicationDocument())
            {
                if (!Doc.BitField8.HasValue)
                    Doc.BitField8 = false;
                if (!Doc.BitField9.HasValue)
                    Doc.BitField9 = false;
                if (!Doc.ExpeditedService.HasValue)
                    Doc.ExpeditedService = false;
                if (!Doc.SpecialHandling.HasValue)
                    Doc.SpecialHandling = false;
            }

            DocValidate();

            // BookType follows the book of the new type; if the type or its book is not found, the
            // old BookType stays.
            if (_doc != null && _doc.DocumentTypeID > 0)
            {
                var doctype = Main.GetDocumentTypeByID(_doc.DocumentTypeID);
                if (doctype != null)
                {
                    var book = Main.GetBookByID(doctype.BookId ?? 0);
                    if (book != null)
                    {
                        _doc.BookType = book.Code;
                    }
                }
            }

            // Restamping runs only in the queue, outside a raised rollback, when processes exist
            // and the document has no back-post batch (0 or null).
            if (Queue && !_changingDoc && DocumentProcesses != null && _doc.Document.BackPostBatchId.GetValueOrDefault() == 0)
            {
                // The entity's type and the image type are captured on the UI thread before the
                // background task reads them.
                _doc.Document.DocumentTypeId = _doc.DocumentTypeID;
                _doc.Document.DocType = Main.DocumentTypes.FirstOrDefault(x => x.Id == _doc.Document.DocumentTypeId);
                int imgType = (int)ImageView.ImageType;

                // The UI stays disabled until the finally block re-enables it on the dispatcher,
                // whether restamping succeeds or fails.
                DocumentProcesses.IsBusy = true;
                Enabled = false;
                // Service calls run off the UI thread. Image loading, error display and
                // re-enabling are sent back through Dispatcher.Invoke.
                var task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        _doc.Document = Main.Instance().OrderService.RestampDocument(_doc.Document);
                        // Images come from Source() when there is one, otherwise from the
                        // restamped document.
                        var imageBytes = _doc.Document.Source() != null 
                            ? Main.Instance().OrderService.GetDocumentImagePages(
                                _doc.Document.Source(), imgType, ImageRequestLocation.Indexing)
                            : Main.Instance().OrderService.GetDocumentImagePages(
                                _doc.Document, imgType, ImageRequestLocation.Indexing);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            ImageView.LoadDocument(imageBytes, _doc.Document.ImagesSaveFormat);
                        }));
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and shown. The document keeps its new type id and
                        // only the restamp and image reload are lost.
                        TraceLogging.LogInfo(string.Format("{0}.{1} - restamp failed: {2}",
                           "ViewModelIndexFields", "DocumentTypeChanged", ex));
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MessageBox.Show("The document could not be restamped for the new Document Type: " + ex.Message,
                                "Document Type", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                    finally
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            DocumentProcesses.IsBusy = false;
                            Enabled = true;
                            DocumentProcesses.FocusDocType();
                        }));
                    }
                });
            }

            // The task is not awaited, so the processes are told about the change before the
            // restamp finishes.
            if (DocumentProcesses != null)
                DocumentProcesses.DocumentTypeChanged();

            // The order view model gets both the new and the previous type ids.
            if (MyView != null)
            {
                AddTransactionAlert();
                ((ViewModelOrder)MyView.DataContext).DocTypeChanged(_doc.DocumentTypeID, _doc._previousDocumentTypeId, false);
            }
        }

        private void AddTransactionAlert()
        {
            // Cleared first, so no alert is shown when there is no view, no type, or no alert
            // text.
            this.TransactionAlertToDisplay = null;

            if (MyView == null || _doc.DocumentTypeID == 0)
                return;
            var doctype = Main.DocumentTypesDictionary[_doc.DocumentTypeID];

            if (!string.IsNullOrWhiteSpace(doctype.TransactionAlert))
                this.TransactionAlertToDisplay = new ObservableCollection<String>() { doctype.TransactionAlert };
        }



        public System.Windows.Input.ICommand RemoveLegalCommand
        {
            get
            {
                return new SimpleDelegateCommand(RemoveLegal);
            }
        }

        /// <summary>
        /// After the current legal is removed, the selection moves to the last remaining legal. For
        /// example, removing the second of three selects the one that was third. With none left,
        /// the selection is null.
        /// </summary>
        public void RemoveLegal()
        {
            Doc.Legals.Remove(CurrentLegal);
            if (Doc.Legals.Count > 0)
                CurrentLegal = Doc.Legals[Doc.Legals.Count - 1];
            else
                CurrentLegal = null;
        }

        public System.Windows.Input.ICommand RemoveAllLegalGroupsCommand
        {
            get
            {
                return new SimpleDelegateCommand(RemoveAllLegalGroups);
            }
        }
    }
}
