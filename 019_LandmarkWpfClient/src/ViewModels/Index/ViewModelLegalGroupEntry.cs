/*
 * Backs the screen for entering one group of legal-description fields (an IndexLegalField held in
 * CurrentItem) for an indexed document. CurrentItem is filled in several ways: lookups by
 * indexing-group code, parcel id, assessor data, plat book and page, or a legal or abstract search
 * dialog. Record-based lookups copy same-named string and bool? properties from a
 * DocumentLegalLookup onto CurrentItem by reflection and then call OnLinkedRecordChanged. Choosing
 * a group template sets the template fields on CurrentItem and assigns GroupLegalFields, whose
 * setter writes that group's default values into CurrentItem. The _original* fields remember the
 * last parcel and plat values that were checked, so lost-focus commands only query again after the
 * user changes them. GetDocumentTypeFieldView builds the field layout for DocType and, as side
 * effects, seeds Doc.Legals and sets ShowTown and ShowLegal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels.Search;

namespace Landmark.Wpf.Client.ViewModels.Index;
using Application = System.Windows.Application;

/// <summary>
/// Most commands are rebuilt on every property get and read application settings at that moment, so
/// which behaviour a command has depends on the settings when the view binds to it.
/// </summary>
public class ViewModelLegalGroupEntry : ViewModelBase
{
public static bool ShowingLegalWindow { get; set; }

/// <summary>
/// ReadOnly is read from the LegalFieldsReadOnly setting once, here; later changes to that setting
/// only take effect if ReadOnly or IsEnabled is assigned again.
/// </summary>
public ViewModelLegalGroupEntry() : base(false)
{
        ReadOnly = Main.Instance().GetSettingValue.LegalFieldsReadOnly;
}

public event Action RequestClose;

/// <summary>
/// Returns CurrentItem, so reading Result before any item was assigned creates and returns a new
/// blank item rather than null.
/// </summary>
public Landmark.Domain.MainModule.Entities.Business.IndexLegalField Result
{
        get
        {
                return CurrentItem;
        }
}

public ViewModelIndexFields ViewModelIndexFields { get; set; }

private string _lookupCode;
/// <summary>
/// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
/// </summary>
public string LookupCode
{
        get
        {
                return _lookupCode;
        }
        set
        {
                _lookupCode = value;
                RaisePropertyChanged(() => LookupCode);
        }
}

/// <summary>
/// A new DelegateCommand is made on each get; its action calls LookupFieldCodeResult and discards
/// the bool it returns.
/// </summary>
public ICommand LookupFieldCodeCommand
{
        get
        {
                return new DelegateCommand(LookupFieldCode);
        }
}
private void LookupFieldCode()
{
        LookupFieldCodeResult();
}
/// <summary>
/// Finds the indexing-group document type whose Code equals LookupCode after both are trimmed and
/// lowercased, so " ab " matches "AB". It returns true only when the group template on CurrentItem
/// actually changed and the group's fields were reloaded. It returns false for an empty code, for
/// no match (after showing a "Not Found" box), and when the same template is already applied, so
/// the fields are not reloaded or reset to their defaults.
/// </summary>
public bool LookupFieldCodeResult()
{
        if (LookupCode.IsEmpty())
        {
                return false;
        }
        DocumentType docType;
        docType = Main.DocumentTypes.FirstOrDefault(t => t.DocCategory == DocTypeCategory.IndexingGroup
                && t.Code.NullSafeTrimToLower() == LookupCode.NullSafeTrimToLower());
        // A match whose Id is 0 is handled the same way as no match.
        if (docType == null || docType.Id == 0)
        {
                adr.Show("Code: " + LookupCode + " Not Found", "Not Found", GenericMessageBoxButton.Ok, Landmark.Wpf.Client.Views.Index.LegalGroupEntryView.GetInstance());
                return false;
        }
        // All three template values must already equal the match for the call to be treated as a
        // no-op; if any one differs, the template is applied again.
        if (CurrentItem.TemplateId == docType.Id && CurrentItem.TemplateFormula == docType.DocLegalFormula
                && CurrentItem.TemplateDocType == docType)
        {
                return false;
        }
        // The cached group list is dropped before the template properties change; the new list is
        // assigned at the end.
        _groupLegalFields = null;
        CurrentItem.TemplateId = docType.Id;
        CurrentItem.TemplateFormula = docType.DocLegalFormula;
        CurrentItem.TemplateDocType = docType;

        // Rewrites LookupCode in the stored form of the match: trimmed and uppercased, so " ab "
        // becomes "AB".
        if (_currentItem != null && _currentItem.TemplateDocType != null)
        {
                LookupCode = _currentItem.TemplateDocType.Code.NullSafeTrimToUpper();
        }

        // Assigning through the property setter writes the new group's default values into
        // CurrentItem.
        GroupLegalFields = Landmark.Wpf.Client.Models.Index.GroupLegalEntry.GetFields(docType);
        return true;
}

/// <summary>
/// ReadOnly and IsEnabled are two views of one flag. The setter raises change notifications for
/// both, so bindings to either one update.
/// </summary>
private bool _readonly = false;
public bool ReadOnly
{
        get
        {
                return _readonly;
        }
        set
        {
                _readonly = value;
                RaisePropertyChanged(() => ReadOnly);
                RaisePropertyChanged(() => IsEnabled);
        }
}
public bool IsEnabled
{
        get
        {
                return !ReadOnly;
        }
        set
        {
                ReadOnly = !value;
        }
}

/// <summary>
/// Built from settings on every get. The setter does nothing, so the list always reflects the
/// current settings.
/// </summary>
public List<string> TownList
{
        get
        {
                return Main.Instance().GetSettingValue.Towns();
        }
        set
        {
        }
}

public ICommand JurisdictionLegalSearchCommand
{
        get
        {
                return new SimpleDelegateCommand(JurisdictionLegalSearch);
        }
}
/// <summary>
/// Opens the jurisdiction lookup dialog modally. Only a close raised through the dialog view
/// model's RequestClose sets DialogResult to true, so closing the dialog any other way leaves
/// CurrentItem unchanged. A picked jurisdiction stores its Code, and the CurrentItem notification
/// makes the bound fields refresh.
/// </summary>
private void JurisdictionLegalSearch()
{
        IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupJurisdictionDialog);
        ViewModelLookupJurisdiction viewModel = new Landmark.Wpf.Client.ViewModels.Orders.ViewModelLookupJurisdiction();
        viewModel.RequestClose += () =>
        {
                view.DialogResult = true;
                view.Close();
        };
        _modalDialogService.ShowDialog(view, viewModel, p =>
        {
                if (view.DialogResult == true)
                {
                        var jurisdiction = p.Result;
                        if (jurisdiction != null)
                        {
                                CurrentItem.Jurisdiction = jurisdiction.Code;
                                this.RaisePropertyChanged(() => CurrentItem);
                        }
                }
        });
}

/// <summary>
/// Chooses the behaviour when the command is fetched. Assessor lookup takes priority. Otherwise a
/// tax-district lookup runs if LookupTaxDistrictByParcelId is on, and a jurisdiction lookup runs if
/// it is off. The assessor path only queries when the parcel differs from the last one checked.
/// </summary>
public ICommand LookupJurisdictionCommand
{
        get
        {
                if (Main.Instance().GetSettingValue.AssessorParcelLookup)
                {
                        return new SimpleDelegateCommand(x =>
                        {
                                if (_originalParcel != CurrentItem.ParcelId) ValidateParcelWithAssessor();
                        });
                }
                else
                {
                        return new SimpleDelegateCommand(x =>
                        {
                                if (Main.Instance().GetSettingValue.LookupTaxDistrictByParcelId)
                                {
                                        LookupTaxDistrict();
                                }
                                else
                                {
                                        LookupJurisdiction();
                                }
                        });
                }
        }
}
/// <summary>
/// Never overwrites a jurisdiction that is already filled in. It also does nothing when no
/// jurisdictions are loaded or the parcel id is empty. Only the first returned ParcelJurisdiction
/// is used.
/// </summary>
private void LookupJurisdiction()
{
        //Only lookup jurisdiction if it is not already set
        if (!CurrentItem.Jurisdiction.IsEmpty() || Main.Jurisdictions.Count == 0) return;

        string activeParcelID = CurrentItem.ParcelId;
        if (activeParcelID.IsEmpty()) return;

        List<ParcelJurisdiction> parcelJurisdictions = Main.Instance().OrderService.GetParcelJurisdictions(new ParcelJurisdictionFilter() { ParcelID = activeParcelID, Document = Doc.Document });
        if (parcelJurisdictions == null || parcelJurisdictions.Count == 0) return;
        CurrentItem.Jurisdiction = parcelJurisdictions[0].NewJurisdiction;

        RaisePropertyChanged(() => CurrentItem);
}
public ICommand LookupTaxDistrictCommand
{
        get
        {
                return new DelegateCommand(LookupTaxDistrict);
        }
}
/// <summary>
/// Repeats the setting check because LookupTaxDistrictCommand can call this directly, whatever the
/// setting. When several tax districts come back, the first one wins.
/// </summary>
private void LookupTaxDistrict()
{
        //Only lookup jurisdiction if it is not already set
        if (!CurrentItem.Jurisdiction.IsEmpty() || !Main.Instance().GetSettingValue.LookupTaxDistrictByParcelId) return;

        string activeParcelID = CurrentItem.ParcelId;
        if (activeParcelID.IsEmpty()) return;

        List<ParcelTaxDistrict> parcelJurisdictions = Main.Instance().OrderService.GetParcelTaxDistricts(activeParcelID);
        if (parcelJurisdictions == null || parcelJurisdictions.Count == 0) return;
        CurrentItem.Jurisdiction = parcelJurisdictions[0].TaxDistrict;

        RaisePropertyChanged(() => CurrentItem);
}

/// <summary>
/// Used as a lost-focus handler on the parcel field, chosen by the same settings order as
/// LookupJurisdictionCommand. The tax-district branch runs on every lost focus without comparing
/// against _originalParcel, and relies on LookupTaxDistrict skipping items that already have a
/// jurisdiction. The local-lookup branch also needs ParcelNumberLookup to be on.
/// </summary>
public ICommand ParcelIdChanged
{
        get
        {
                ICommand lostFocus = null;

                if (Main.Instance().GetSettingValue.AssessorParcelLookup)
                {
                        lostFocus = new SimpleDelegateCommand(x =>
                        {
                                if (_originalParcel != CurrentItem.ParcelId) ValidateParcelWithAssessor();
                        });
                }
                else
                {
                        if (Main.Instance().GetSettingValue.LookupTaxDistrictByParcelId)
                        {
                                lostFocus = new SimpleDelegateCommand(LookupTaxDistrict);
                        }
                        else
                        {
                                lostFocus = new SimpleDelegateCommand(x =>
                                {
                                        if (_originalParcel != CurrentItem.ParcelId && Main.Instance().GetSettingValue.ParcelNumberLookup) ValidateParcel();
                                });
                        }
                }

                return lostFocus;
        }
}

/// <summary>
/// The last parcel id that was validated or loaded through the CurrentItem setter. It starts as
/// null, so the first non-null parcel id always counts as changed.
/// </summary>
private string _originalParcel = null;
/// <summary>
/// _originalParcel is updated before the lookup, so a failed or rejected lookup is not repeated
/// until the parcel changes again. A blank parcel id skips everything, including the busy
/// indicator. The sale date sent is AcknowledgementDate, or default(DateTime) when that is null.
/// </summary>
private void ValidateParcelWithAssessor()
{
        _originalParcel = CurrentItem.ParcelId;
        var parcelId = CurrentItem.ParcelId;
        if (!string.IsNullOrWhiteSpace(parcelId))
        {
                try
                {
                        // DisplayMessage pumps the dispatcher, so the busy message is drawn before
                        // the synchronous assessor call blocks the UI thread.
                        DisplayMessage("Retrieving from Assessor...");
                        Domain.MainModule.Entities.Business.Services.Assessor.ParcelLookupResponse lookupResult = Main.Instance().AssessorService.DoParcelLookup(
                                new Domain.MainModule.Entities.Business.Services.Assessor.ParcelLookupRequest
                                {
                                        ParcelId = parcelId,
                                        SaleDate = Doc.Document.AcknowledgementDate.GetValueOrDefault(),
                                });
                        if (lookupResult != null)
                        {
                                if (lookupResult.HasError)
                                {
                                        // Each error goes on its own line of a single message box.
                                        var errorMessage = string.Join(Environment.NewLine, lookupResult.Errors);
                                        MessageBoxService.Show(errorMessage, "Assessor Parcel Lookup", null);
                                }
                                // When a result is flagged both as an error and as not found, the
                                // error box is shown first and the not-found handling still runs.
                                // Field data is only copied when neither flag is set.
                                if (lookupResult.ParcelNotFound)
                                {
                                        if (!Main.DoesHavePermission(RightConstants.ParcelNumberLookupNoMatch.ToString(), Main.Instance().CurrentLoggedInUserID()))
                                        {
                                                // Local User then run the Local User Autherization override
                                                if (!ViewModelOverride.GetOverride(string.Empty, RightConstants.ParcelNumberLookupNoMatch.ToString(), 0, 0)) _originalParcel = _currentItem.ParcelId = "";
                                        }
                                }
                                else if (!lookupResult.ParcelNotFound && !lookupResult.HasError)
                                {
                                        if (!string.IsNullOrWhiteSpace(lookupResult.Jurisdiction))
                                        {
                                                // The assessor returns a jurisdiction description.
                                                // It is matched case-insensitively against
                                                // Description and the Code is stored; no match
                                                // leaves the jurisdiction as it is.
                                                var jurisdiction = Main.Jurisdictions.FirstOrDefault(x => string.Equals(x.Description, lookupResult.Jurisdiction, StringComparison.CurrentCultureIgnoreCase));
                                                if (jurisdiction != null)
                                                {
                                                        CurrentItem.Jurisdiction = jurisdiction.Code;
                                                }
                                        }
                                        // These fields are overwritten even when the assessor
                                        // value is empty, which clears any earlier entry.
                                        CurrentItem.Lot = lookupResult.Lot;
                                        CurrentItem.Block = lookupResult.Block;
                                        CurrentItem.Quarter = lookupResult.Quarter;
                                        CurrentItem.Range = lookupResult.Range;
                                        CurrentItem.Section = lookupResult.Section;
                                        CurrentItem.Subdivision = lookupResult.Subdivision;
                                        CurrentItem.Township = lookupResult.Township;
                                        // A zero or negative assessed value keeps the sale price
                                        // already entered.
                                        if (lookupResult.AssessedValue > 0) CurrentItem.SalePrice = lookupResult.AssessedValue;
                                }
                        }
                }
                catch (Exception)
                {
                }
                finally
                {
                        // Clears the busy indicator whether the lookup succeeded, returned errors
                        // or threw.
                        IsBusy = false;
                }
        }
}

/// <summary>
/// Looks up local legal records by parcel id and applies only the first match. As in
/// ValidateParcelWithAssessor, _originalParcel is set first so the same value is not looked up
/// twice.
/// </summary>
private void ValidateParcel()
{
        _originalParcel = CurrentItem.ParcelId;
        var parcelId = CurrentItem.ParcelId;
        if (!string.IsNullOrWhiteSpace(parcelId))
        {
                DocumentLegalLookup lookup = null;
                DocumentLegalSearchFilter filter = new DocumentLegalSearchFilter();
                filter.ParcelID = parcelId;
                var lookups = Main.Instance().OrderService.GetLegalLookups(filter);
                if (lookups != null && lookups.Count > 0) lookup = lookups[0];
                if (lookup != null)
                {
                        CurrentItem.DocumentLegalLookupID = lookup.Id;
                        // The same copy appears in ValidatePlatBookPage, LookupLegal and
                        // LookupAbstract. Every public CurrentItem property with a same-named
                        // DocumentLegalLookup property of type bool? or string receives its value.
                        // Only the source type is checked, so same-named properties must share
                        // that type.
                        System.Reflection.PropertyInfo[] lookupProperty = typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup).GetProperties();
                        System.Reflection.PropertyInfo[] currentItemProperty = CurrentItem.GetType().GetProperties();
                        foreach (var prop in currentItemProperty)
                        {
                                var sourcenal = lookupProperty.FirstOrDefault(z => z.Name == prop.Name);
                                if (sourcenal != null)
                                {
                                        if (sourcenal.PropertyType == typeof(bool?) || sourcenal.PropertyType == typeof(string))
                                        {
                                                object sourceValue = sourcenal.GetValue(lookup);
                                                object prevValue = prop.GetValue(CurrentItem);

                                                if (sourcenal.PropertyType == typeof(bool?)) prop.SetValue(CurrentItem, sourceValue);
                                                else
                                                {
                                                        var prevVal = Convert.ToString(prevValue);
                                                        // Convert.ToString turns a null object into an empty
                                                        // string, so a null string in the lookup becomes ""
                                                        // on CurrentItem.
                                                        var sourceVal = Convert.ToString(sourceValue);
                                                        prop.SetValue(CurrentItem, sourceVal);
                                                }
                                        }
                                }
                        }
                        // Runs only after a record was applied; with no match the no-match
                        // permission path below runs instead.
                        CurrentItem.OnLinkedRecordChanged();
                }
                else
                {
                        if (!Main.DoesHavePermission(RightConstants.ParcelNumberLookupNoMatch.ToString(), Main.Instance().CurrentLoggedInUserID()))
                        {
                                // Local User then run the Local User Autherization override
                                if (!ViewModelOverride.GetOverride(string.Empty, RightConstants.ParcelNumberLookupNoMatch.ToString(), 0, 0)) _originalParcel = _currentItem.ParcelId = "";
                        }
                }
        }
}


/// <summary>
/// Runs ValidatePlatBookPage on lost focus only when book or page differs from the last validated
/// pair and the PlatBookPageLookup setting is on.
/// </summary>
public ICommand PlatBookPageChanged
{
        get
        {
                ICommand lostFocus = null;
                lostFocus = new SimpleDelegateCommand(x =>
                {
                        if ((_originalPlatBook != CurrentItem.PlatBook
                                        || _originalPlatPage != CurrentItem.PlatPage)
                                        && Main.Instance().GetSettingValue.PlatBookPageLookup)
                                ValidatePlatBookPage();
                });

                return lostFocus;
        }
}
/// <summary>
/// The last plat book and page that were validated, stored as a pair; a change to either one
/// triggers a new lookup.
/// </summary>
private string _originalPlatBook = null;
private string _originalPlatPage = null;
/// <summary>
/// Needs both book and page to be non-blank. The search is limited to plat id, book and page, and
/// runs in abstract mode when ShowAbstractLookup is on. It returns true only when a different
/// lookup record was copied onto CurrentItem.
/// </summary>
public bool ValidatePlatBookPage()
{
        _originalPlatBook = CurrentItem.PlatBook;
        _originalPlatPage = CurrentItem.PlatPage;

        var platBook = CurrentItem.PlatBook;
        var platPage = CurrentItem.PlatPage;
        if (!string.IsNullOrWhiteSpace(platBook) && !string.IsNullOrWhiteSpace(platPage))
        {
                DocumentLegalLookup lookup = null;
                DocumentLegalSearchFilter filter = new DocumentLegalSearchFilter();
                filter.SearchType = DocumentLegalSearchType.PlatIDPlatBookPlatPageOnly;
                filter.PlatBook = platBook;
                filter.PlatPage = platPage;

                filter.AbstractMode = ShowAbstractLookup;
                var lookups = Main.Instance().OrderService.GetLegalLookups(filter);
                if (lookups != null && lookups.Count > 0) lookup = lookups[0];
                if (lookup != null)
                {
                        // When the first match is the record already linked, nothing is copied
                        // again, so edits made after the earlier lookup stay.
                        if (lookup.Id == CurrentItem.DocumentLegalLookupID)
                        {
                                return false;
                        }
                        CurrentItem.DocumentLegalLookupID = lookup.Id;
                        System.Reflection.PropertyInfo[] lookupProperty = typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup).GetProperties();
                        System.Reflection.PropertyInfo[] currentItemProperty = CurrentItem.GetType().GetProperties();
                        foreach (var prop in currentItemProperty)
                        {
                                var sourcenal = lookupProperty.FirstOrDefault(z => z.Name == prop.Name);
                                if (sourcenal != null)
                                {
                                        if (sourcenal.PropertyType == typeof(bool?) || sourcenal.PropertyType == typeof(string))
                                        {
                                                object sourceValue = sourcenal.GetValue(lookup);
                                                object prevValue = prop.GetValue(CurrentItem);

                                                if (sourcenal.PropertyType == typeof(bool?)) prop.SetValue(CurrentItem, sourceValue);
                                                else
                                                {
                                                        var prevVal = Convert.ToString(prevValue);
                                                        var sourceVal = Convert.ToString(sourceValue);
                                                        prop.SetValue(CurrentItem, sourceVal);
                                                }
                                        }
                                }
                        }
                        CurrentItem.OnLinkedRecordChanged();

                        // In abstract mode this can also switch the legal group template to the
                        // one named on the matched record.
                        CheckToSetLegalGroup(lookup);

                        return true;
                }
                else
                {
                        // Without the no-match right and without an override, both values and
                        // their remembered originals are cleared, so the empty pair does not
                        // trigger another lookup.
                        if (!Main.DoesHavePermission(RightConstants.PlatBookPageLookupNoMatch.ToString(), Main.Instance().CurrentLoggedInUserID()))
                        {
                                // Local User then run the Local User Autherization override
                                if (!ViewModelOverride.GetOverride(string.Empty, RightConstants.PlatBookPageLookupNoMatch.ToString(), 0, 0))
                                {
                                        _currentItem.PlatBook = _originalPlatBook = "";
                                        _currentItem.PlatPage = _originalPlatPage = "";
                                        return false;
                                }
                        }
                }
        }
        return false;
}

/// <summary>
/// Acts only in abstract mode and only for a lookup that has at least one detail row. TextField24
/// of the record is treated as an indexing-group code and applied through LookupFieldCodeResult, so
/// an unknown code shows the "Not Found" box.
/// </summary>
private void CheckToSetLegalGroup(Domain.MainModule.Entities.DocumentLegalLookup lookup)
{
        if (ShowAbstractLookup
                && lookup != null
                && lookup.DocumentLegalLookupDetails != null
                && lookup.DocumentLegalLookupDetails.Count > 0)
        {
                LookupCode = lookup.TextField24;
                LookupFieldCodeResult();
        }

}
/// <summary>
/// Synchronously invokes an empty delegate at Background priority. Because Background runs after
/// render and input work, the call returns once pending layout and drawing are done, so UI changes
/// made just before it appear on screen.
/// </summary>
public static void DoEvents()
{
        Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
}

public string ProcessingMessage
{
        get
        {
                return _processingMessage;
        }
        set
        {
                _processingMessage = value;
                RaisePropertyChanged(() => ProcessingMessage);
        }
}

/// <summary>
/// The order matters: the busy flag and message are set first, then the dispatcher is pumped so
/// they are drawn before the caller starts blocking work.
/// </summary>
public void DisplayMessage(string message)
{
        IsBusy = true;
        ProcessingMessage = message;
        DoEvents();
}
/// <summary>
/// Shown until DisplayMessage sets another message.
/// </summary>
private string _processingMessage = "Searching...";

private bool _isBusy = false;
public bool IsBusy
{
        get
        {
                return _isBusy;
        }
        set
        {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
        }
}

/// <summary>
/// Raises no change notification, so it must be set before the view reads it.
/// </summary>
public string LegalGroupTitle { get; set; }
private List<Landmark.Wpf.Client.Models.Index.GroupLegalEntry> _groupLegalFields;
/// <summary>
/// Assigning a non-empty list writes each entry's non-blank DefaultValue into the CurrentItem
/// member named by its FieldName, overwriting what was there. Names that cannot be set are skipped,
/// and the rest continue. A null or empty list writes nothing, and only the change notification is
/// raised.
/// </summary>
public List<Landmark.Wpf.Client.Models.Index.GroupLegalEntry> GroupLegalFields
{
        get
        {
                return _groupLegalFields;
        }
        set
        {
                _groupLegalFields = value;
                if (_groupLegalFields != null && _groupLegalFields.Count > 0)
                {
                        var accessorCurrentItem = FastMember.ObjectAccessor.Create(CurrentItem);
                        foreach (var item in _groupLegalFields.Where(f => !string.IsNullOrWhiteSpace(f.DefaultValue)))
                        {
                                try
                                {
                                        accessorCurrentItem[item.FieldName] = item.DefaultValue;
                                }
                                catch
                                {

                                }
                        }
                }
                RaisePropertyChanged(() => GroupLegalFields);
        }
}

public IndexField Doc { get; set; }
public DocumentType DocType { get; set; }
/// <summary>
/// The getter creates a blank item on first use, tied to the selected group of ViewModelIndexFields
/// (null when that is not set) with SUBID "1". Any member that touches CurrentItem, such as Result
/// or a lookup command, can trigger this. The setter records the item's parcel as already
/// validated, so a lost-focus check does not query again for a loaded parcel. It also syncs
/// LookupCode to the template's trimmed, uppercased code.
/// </summary>
private IndexLegalField _currentItem = null;
public IndexLegalField CurrentItem
{
        get
        {
                if (_currentItem == null)
                {
                        _currentItem = new IndexLegalField(ViewModelIndexFields?.SelectedGroup)
                        {
                                SUBID = "1",
                        };
                }
                return _currentItem;
        }
        set
        {
                _currentItem = value;
                _originalParcel = _currentItem.ParcelId;
                RaisePropertyChanged(() => CurrentItem);
                if (_currentItem != null && _currentItem.TemplateDocType != null)
                {
                        LookupCode = _currentItem.TemplateDocType.Code.NullSafeTrimToUpper();
                }
        }
}

/// <summary>
/// The same message service that LookupFieldCodeResult uses for its "Not Found" box.
/// </summary>
public IMessageBoxService MessageBoxService
{
        get
        {
                return adr;
        }
}

/// <summary>
/// Copies the argument, not this instance. MemberwiseClone copies fields only, so the copy shares
/// reference fields such as _currentItem, Doc and the event's subscribers with the input.
/// </summary>
public ViewModelLegalGroupEntry CreateShallowCopy(ViewModelLegalGroupEntry inputInstance)
{
        return (ViewModelLegalGroupEntry)inputInstance.MemberwiseClone();
}

public ICommand LookupLegalCommand
{
        get
        {
                return new SimpleDelegateCommand(LookupLegal);
        }
}
/// <summary>
/// In abstract mode this defers to LookupAbstract. Otherwise it needs ShowLegalLookup, opens the
/// legal search, and copies the picked record the same way ValidateParcel does. It skips TextField1
/// to TextField3, compared trimmed and lowercased, so those keep their current values.
/// </summary>
public void LookupLegal()
{
        if (ShowAbstractLookup)
        {
                LookupAbstract();
                return;
        }
        if (!ShowLegalLookup) return;
        LegalSearchParms lsp = new LegalSearchParms();
        lsp = NavigationController.ShowLegalSearch(lsp);
        if (lsp.LegalLookup != null)
        {
                var result = lsp.LegalLookup;
                CurrentItem.DocumentLegalLookupID = lsp.LegalLookup.Id;
                System.Reflection.PropertyInfo[] lookupProperty = typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup).GetProperties();
                System.Reflection.PropertyInfo[] currentItemProperty = CurrentItem.GetType().GetProperties();
                foreach (var prop in currentItemProperty)
                {
                        if (prop.Name.NullSafeTrimToLower() == "textfield1"
                        || prop.Name.NullSafeTrimToLower() == "textfield2"
                        || prop.Name.NullSafeTrimToLower() == "textfield3")
                        {
                                continue;
                        }
                        var sourcenal = lookupProperty.FirstOrDefault(z => z.Name == prop.Name);
                        if (sourcenal != null)
                        {
                                if (sourcenal.PropertyType == typeof(bool?) || sourcenal.PropertyType == typeof(string))
                                {
                                        object sourceValue = sourcenal.GetValue(result);
                                        object prevValue = prop.GetValue(CurrentItem);

                                        if (sourcenal.PropertyType == typeof(bool?)) prop.SetValue(CurrentItem, sourceValue);
                                        else
                                        {
                                                var prevVal = Convert.ToString(prevValue);
                                                var sourceVal = Convert.ToString(sourceValue);
                                                prop.SetValue(CurrentItem, sourceVal);
                                        }
                                }
                        }
                }
        }

        // Runs even when the search closed without a pick.
        CurrentItem.OnLinkedRecordChanged();
}
/// <summary>
/// Always false while ShowAbstractLookup is true, so only one of LookupLegal's two paths is offered
/// at a time.
/// </summary>
public bool ShowLegalLookup
{
        get
        {
                if (ShowAbstractLookup) return false;
                return Main.Instance().GetSettingValue.ShowLegalLookupSearch
                                || Main.Instance().GetSettingValue.ShowAbstract;
        }
}
public bool ShowAbstractLookup
{
        get
        {
                return Main.Instance().GetSettingValue.ShowAbstract;
        }
}
public ICommand LookupAbstractCommand
{
        get
        {
                return new SimpleDelegateCommand(LookupAbstract);
        }
}
/// <summary>
/// Copies the picked abstract record like LookupLegal, keeping TextField1 to TextField3.
/// CheckToSetLegalGroup then may apply the group template the record names; it is also called when
/// nothing was picked and returns at once.
/// </summary>
public void LookupAbstract()
{
        if (!ShowAbstractLookup) return;
        AbstractSearchParms asp = new AbstractSearchParms();
        asp = NavigationController.ShowAbstractSearch(asp);
        if (asp.LegalLookup != null)
        {
                var result = asp.LegalLookup;
                CurrentItem.DocumentLegalLookupID = asp.LegalLookup.Id;
                System.Reflection.PropertyInfo[] lookupProperty = typeof(Landmark.Domain.MainModule.Entities.DocumentLegalLookup).GetProperties();
                System.Reflection.PropertyInfo[] currentItemProperty = CurrentItem.GetType().GetProperties();
                foreach (var prop in currentItemProperty)
                {
                        if (prop.Name.NullSafeTrimToLower() == "textfield1"
                        || prop.Name.NullSafeTrimToLower() == "textfield2"
                        || prop.Name.NullSafeTrimToLower() == "textfield3")
                        {
                                continue;
                        }
                        var sourcenal = lookupProperty.FirstOrDefault(z => z.Name == prop.Name);
                        if (sourcenal != null)
                        {
                                if (sourcenal.PropertyType == typeof(bool?) || sourcenal.PropertyType == typeof(string))
                                {
                                        object sourceValue = sourcenal.GetValue(result);
                                        object prevValue = prop.GetValue(CurrentItem);

                                        if (sourcenal.PropertyType == typeof(bool?)) prop.SetValue(CurrentItem, sourceValue);
                                        else
                                        {
                                                var prevVal = Convert.ToString(prevValue);
                                                var sourceVal = Convert.ToString(sourceValue);
                                                prop.SetValue(CurrentItem, sourceVal);
                                        }
                                }
                        }
                }
        }
        CurrentItem.OnLinkedRecordChanged();


        CheckToSetLegalGroup(asp.LegalLookup);
}

private List<DocumentTypeField> _documentTypeFieldView = null;
/// <summary>
/// Built once on first read. Assigning null forces a rebuild on the next read, which repeats the
/// side effects on Doc.Legals, ShowTown and ShowLegal.
/// </summary>
public List<DocumentTypeField> DocumentTypeFieldView
{
        get
        {
                if (_documentTypeFieldView == null) _documentTypeFieldView = GetDocumentTypeFieldView();
                return _documentTypeFieldView;
        }
        set
        {
                _documentTypeFieldView = value;
                RaisePropertyChanged(() => DocumentTypeFieldView);
        }
}

private List<DocumentTypeField> _allDocFields = null;
/// <summary>
/// Keeps the reference to Main.DocumentTypeFields taken on first read; later reassignment of that
/// list is not seen here.
/// </summary>
public List<DocumentTypeField> AllDocFields
{
        get
        {
                if (_allDocFields == null)
                        _allDocFields = Main.DocumentTypeFields;
                return _allDocFields;
        }
}
/// <summary>
/// A docTypeId of 0 falls back to DocType's Id, or 0 when DocType is null. The field rows for that
/// type are taken in DisplayOrder. When Doc is set, it also seeds legal rows, applies combo
/// defaults to Doc, and adds a group placeholder. Finally it decides ShowTown and ShowLegal from
/// the current group fields.
/// </summary>
private List<DocumentTypeField> GetDocumentTypeFieldView(long docTypeId = 0)
{
        long documentTypeID = docTypeId;
        if (documentTypeID == 0) documentTypeID = DocType?.Id ?? 0;
        bool showLegal = true;
        bool showTown = ShowTownSetting;
        string parcelPropertyAppraiserUrl = Main.Instance().GetSettingValue.ParcelPropertyAppraiserUrl;
        string parcelTaxCollectorUrl = Main.Instance().GetSettingValue.ParcelTaxCollectorUrl;
        List<DocumentTypeField> fields = AllDocFields.Where(x => x.DocumentTypeId == documentTypeID)
                                        .OrderBy(t => t.DisplayOrder)
                                        .ToList();
        if (Doc != null)
        {
                // In verify mode without ShowBitField1InVerifyScreen, the BitField1 row is
                // removed; if several match, only the last one is removed.
                if (Doc.IsVerifyMode && !Main.Instance().GetSettingValue.ShowBitField1InVerifyScreen)
                {
                        bool found = false;
                        DocumentTypeField remove = new DocumentTypeField();
                        foreach (DocumentTypeField dtf in fields.Where(x => x.FieldName.Equals("BitField1")))
                        {
                                found = true;
                                remove = dtf;
                        }
                        if (found) fields.Remove(remove);
                }
                // With no legals yet, one new legal is added for each ungrouped DocumentLegal.*
                // field, with that property set to "". For example, DocumentLegal.Lot and
                // DocumentLegal.Block give two rows: one with Lot "" and one with Block "".
                if (Doc.Legals.Count == 0)
                {
                        Doc.Legals.Clear();
                        foreach (var field in fields.Where(x => x.FieldName.StartsWith("DocumentLegal.")
                                && x.LegalGroup.GetValueOrDefault() == 0))
                        {
                                try
                                {
                                        var newLegal = new IndexLegalField(ViewModelIndexFields?.SelectedGroup);
                                        Type otype = newLegal.GetType();
                                        var propy = otype.GetProperty(field.FieldName.Replace("DocumentLegal.", ""));
                                        if (propy != null) propy.SetValue(newLegal, "", null);
                                        Doc.AddLegal(newLegal);
                                }
                                catch
                                {
                                }
                        }
                }
                else
                {
                        // With existing legals, a row for a field is added only when no existing
                        // legal has a non-null value in that property.
                        bool alreadyAdded = false;
                        foreach (var field in fields.Where(x => x.FieldName.StartsWith("DocumentLegal.")
                                && x.LegalGroup.GetValueOrDefault() == 0))
                        {
                                try
                                {
                                        var newLegal = new IndexLegalField(ViewModelIndexFields?.SelectedGroup);
                                        Type otype = newLegal.GetType();
                                        var propy = otype.GetProperty(field.FieldName.Replace("DocumentLegal.", ""));
                                        if (propy != null) propy.SetValue(newLegal, "", null);

                                        alreadyAdded = false;
                                        foreach (IndexLegalField lt in Doc.Legals)
                                        {
                                                if (propy.GetValue(lt, null) != null)
                                                {
                                                        alreadyAdded = true;
                                                        break;
                                                }
                                        }
                                        if (!alreadyAdded) Doc.AddLegal(newLegal);
                                }
                                catch
                                {
                                }
                        }
                }

                // Default values go onto Doc only for non-legal fields that have both a combo list
                // and a default; fields that cannot be set are skipped.
                FastMember.ObjectAccessor accessorCurrentDoc = FastMember.ObjectAccessor.Create(Doc);
                foreach (var field in fields.Where(f => !string.IsNullOrWhiteSpace(f.ComboList) && !string.IsNullOrWhiteSpace(f.DefaultValue) && !f.FieldName.StartsWith("DocumentLegal.")))
                {
                        try
                        {
                                accessorCurrentDoc[field.FieldName] = field.DefaultValue;

                        }
                        catch
                        {

                        }
                }
                RaisePropertyChanged(() => GroupLegalFields);
                // When any legal field belongs to group 1, a synthetic DocumentLegal.Group row
                // takes the DisplayOrder of the first such field. The stable sort at the end
                // places it after other rows with the same order. For example, group fields at
                // order 5 put the placeholder after them, still at order 5.
                if (fields.Where(x => x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup == 1).Count() > 0)
                {
                        int? gps = fields.FirstOrDefault(x => x.FieldName.StartsWith("DocumentLegal.") && x.LegalGroup == 1).DisplayOrder;
                        fields.Add(new DocumentTypeField() { FieldName = "DocumentLegal.Group", DisplayOrder = gps, LegalGroup = 1 });
                }
        }

        // The parcel field is detected case-insensitively, either as DocumentLegal.ParcelId among
        // the document fields or as ParcelId among the current group fields.
        if (Doc != null && (fields.Any(x => string.Equals(x.FieldName, "documentlegal.parcelid", StringComparison.CurrentCultureIgnoreCase))
                || (_groupLegalFields?.Any(x => string.Equals(x.FieldName, "parcelid", StringComparison.CurrentCultureIgnoreCase))??false)))
        {
                // This runs only when Doc is set and a parcel field is present.
                foreach (var legal in Doc.Legals)
                {
                        if (!string.IsNullOrWhiteSpace(parcelPropertyAppraiserUrl))
                        {
                                legal.ParcelPropertyAppraiserUrl = parcelPropertyAppraiserUrl;
                                // Each link is shown only on legals that have a parcel id, and
                                // only when its URL setting is non-blank.
                                legal.ShowParcelPropertyAppraiserUrl = !string.IsNullOrWhiteSpace(legal.ParcelId);
                        }
                        if (!string.IsNullOrWhiteSpace(parcelTaxCollectorUrl))
                        {
                                legal.ParcelTaxCollectorUrl = parcelTaxCollectorUrl;
                                legal.ShowParcelTaxCollectorUrl = !string.IsNullOrWhiteSpace(legal.ParcelId);
                        }
                }
        }

        // A group made of the town field alone hides the other legal fields. A non-empty group
        // without a town field hides the town, so a Lot and Block group sets ShowTown false. Both
        // rules apply only when the town setting is on.
        if (ShowTownSetting && _groupLegalFields != null && _groupLegalFields.Count == 1 && _groupLegalFields.Any(t => t.FieldName.NullSafeTrimToLower() == "town"))
                showLegal = false;
        if (ShowTownSetting && _groupLegalFields != null && _groupLegalFields.Count > 0 && !_groupLegalFields.Any(t => t.FieldName.NullSafeTrimToLower() == "town"))
                showTown = false;
        ShowTown = showTown;
        ShowLegal = showLegal;

        var newFields = fields.OrderBy(y => y.DisplayOrder).ToList();

        return newFields;
}

public bool AllowPickingLegalFields
{
        get
        {
                return Main.Instance().GetSettingValue.AllowPickingLegalFields;
        }
}
/// <summary>
/// Offers indexing-group document types for a single pick, and shows the Clear option only when a
/// template is already applied. Clear drops the template and restores the default group fields from
/// ViewModelIndexFields, which must be set. A pick applies the template like LookupFieldCodeResult
/// but always reloads the fields, even when the same group is chosen.
/// </summary>
public void PickLegalFields()
{
        Views.Administration.SelectItemsView view = new Views.Administration.SelectItemsView();
        Landmark.Wpf.Client.ViewModels.Administration.SelectItemParmas parms = new ViewModels.Administration.SelectItemParmas();
        parms.SelectOne = true;
        foreach (var dt in Main.DocumentTypes.Where(t => t.Category.GetValueOrDefault() == (int)DocTypeCategory.IndexingGroup))
        {
                dt.Selected = false;
                if (Main.DocumentTypes.Where(t => t.Category.GetValueOrDefault() == (int)DocTypeCategory.IndexingGroup).Any(t => t.Id == 111111))
                {
                        dt.Selected = true;
                }
        }
        parms.view = view;
        parms.Items = Main.DocumentTypes.Where(t => t.Category.GetValueOrDefault() == (int)DocTypeCategory.IndexingGroup)
                                        .ToList<Publisher>();
        parms.DisplayMember = "Legal Field Groups";
        if (CurrentItem.TemplateId > 0) parms.ClearText = "   Clear Legal Field Group - Show Default Legal Fields for DocType   ";
        ((Landmark.Wpf.Client.ViewModels.Administration.ViewModelSelectItems)view.DataContext).Parms = parms;
        view.ShowDialog();
        if (parms.Clear)
        {
                _groupLegalFields = null;
                CurrentItem.TemplateId = 0;
                CurrentItem.TemplateFormula = "";
                CurrentItem.TemplateDocType = null;
                LookupCode = "";
                GroupLegalFields = ViewModelIndexFields.GroupLegalFields;
        }
        else if (parms.Selected)
        {
                _groupLegalFields = null;
                CurrentItem.TemplateId = ((DocumentType)parms.SelectedItem).Id;
                CurrentItem.TemplateFormula = ((DocumentType)parms.SelectedItem).DocLegalFormula;
                CurrentItem.TemplateDocType = parms.SelectedItem as DocumentType;
                if (_currentItem != null && _currentItem.TemplateDocType != null)
                {
                        LookupCode = _currentItem.TemplateDocType.Code.NullSafeTrimToUpper();
                }
                GroupLegalFields = Landmark.Wpf.Client.Models.Index.GroupLegalEntry.GetFields(parms.SelectedItem as Landmark.Domain.MainModule.Entities.DocumentType);
        }
}
/// <summary>
/// Created from Main.LookupLists on first access and then shared by every instance; a later
/// replacement of Main.LookupLists is not picked up.
/// </summary>
private static LookupListRetriever _lookupListsRetriever = null;
public static LookupListRetriever LookupListRetriever
{
        get
        {
                if (_lookupListsRetriever == null)
                {
                        _lookupListsRetriever = new LookupListRetriever(Main.LookupLists);
                }
                return _lookupListsRetriever;
        }
}
/// <summary>
/// Read from settings on every get. It is also the starting value for ShowTown in
/// GetDocumentTypeFieldView.
/// </summary>
public bool ShowTownSetting
{
        get
        {
                return Main.Instance().GetSettingValue.GetShowTownInSearch();
        }
}

/// <summary>
/// ShowTown and ShowLegal stay true until GetDocumentTypeFieldView sets them from the group fields.
/// </summary>
private bool _showtown = true;
public bool ShowTown
{
        get
        {
                return _showtown;
        }
        set
        {
                _showtown = value;
                RaisePropertyChanged(() => ShowTown);
        }
}

private bool _showLegal = true;
public bool ShowLegal
{
        get
        {
                return _showLegal;
        }
        set
        {
                _showLegal = value;
                RaisePropertyChanged(() => ShowLegal);
        }
}

}
