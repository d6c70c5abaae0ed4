/*
 * Backs the document index-fields panel: it exposes properties and commands that the view binds
 * to, and reads and writes the shared Doc, OrderVM and DocumentTypeFieldView state. PT-61
 * transfer-tax numbers are validated through the BelmeTro service while a status message shows on
 * the order view model held in MyView.DataContext. Results are shown in a dialog or, for more than
 * three numbers, in a temporary text file. Other commands toggle confidential flags on legal
 * fields, show fade tooltips (optionally filled with text fetched from a web page), and open
 * lookup dialogs that write exempt codes or return-name data into Doc. Most settings-backed
 * properties reread Main.Instance().GetSettingValue on every get, and the ETAX, POETA, document
 * and consideration commands are built once and cached in backing fields.
 */
using CefSharp.Wpf;
using ExpressMath;
using Fizzler.Systems.HtmlAgilityPack;
using HtmlAgilityPack;
using iTextSharp.text.pdf;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models.Index;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ViewModels.Processes;
using Landmark.Wpf.Client.Views.Index;
using Landmark.Wpf.Client.Views.Orders;
using Microsoft.Practices.Prism;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        #region private variables

        /// <summary>
        /// Created on first read of Groups, so the getter never returns null.
        /// </summary>
        private ObservableCollection<IndexGroup> _groups;
        /// <summary>
        /// Built once by TextSearchTypes; callers rely on each entry's position.
        /// </summary>
        private List<string> _textSearchTypes;
        private IndexFieldsView _indexView;
        /// <summary>
        /// Text of the last tooltip shown. ShowFadeTooltip compares against it so that asking again
        /// for the same text while it is visible hides it instead.
        /// </summary>
        private string _previousToolTip;
        private bool _changingPOETA;
        private bool _changingConsideration1;
        private bool _changingConsideration2;
        private bool _changingConsideration3;
        private bool _changingConsideration4;
        private bool _changingConsideration5;
        private ObservableCollection<string> _errorsToDisplay;
        private ObservableCollection<string> _transactionAlertToDisplay;
        private List<DocumentTypeField> _documentTypeFieldView;
        private List<DocumentTypeField> _olv;
        private List<GroupLegalEntry> _groupLegalFields;
        private ObservableCollection<Document> _orderDocuments;
        private DateTime? _lastMergeTime;
        private bool _triggering;
        private List<AutoWordMenuItem> _verifyConfirmationDocTypesList;
        private TextBox tbxDirectNameEntry;
        private TextBox tbxReverseNameEntry;
        private bool? _trimNames;
        private bool? _commanInNames;
        public DateTime _FocusingConfDV;
        public DateTime _FocusingConfDL;
        private IndexDocLinkField _verifyDocLink;
        private List<AutoWordMenuItem> _verifyConfirmationDocLinksList;
        public DateTime _FocusingConfRV;
        private bool? _readOnlyOverride;
        private IndexGroup _selectedGroup;
        private static LookupListRetriever _lookupListsRetriever;
        private List<DocumentType> _documentTypes;

        #endregion private variables

        #region ICommand ValidatePT61NumberCommand

        /// <summary>
        /// Creating the empty collection on a read does not raise a property change; only assigning
        /// through the setter does.
        /// </summary>
        public ObservableCollection<IndexGroup> Groups
        {
            get
            {
                if (_groups == null)
                    _groups = new ObservableCollection<IndexGroup>();

                return _groups;
            }
            set
            {
                _groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }

        public bool ShowValidatePT61Number
        {
            get
            {
                // Read from settings on every access; nothing raises a change notification for it.
                return Main.Instance().GetSettingValue.TalnofenExport;
            }
        }

        public ICommand ValidatePT61NumberCommand
        {
            get
            {
                // A new command object is returned on every get rather than a cached one.
                return new SimpleDelegateCommand((x) => ValidatePT61Number());
            }
        }

        /// <summary>
        /// Validates the PT 61 number.
        /// </summary>
        private void ValidatePT61Number()
        {
            // A value containing a comma is treated as a list and each part is validated on its
            // own. Any other value goes to ValidatePT61NumberOrig.
            string PT61Number = Doc.TransferTaxNumber;
            if (!PT61Number.NullSafeTrim().Contains(","))
                ValidatePT61NumberOrig();
            else
            {
                // The BelmeTro passed to the service is the last one on the current order. It
                // stays null when there is no order view model, no current order, or the order has
                // no BelmeTros.
                Order order = null;
                BelmeTro belmetro = null;
                if (OrderVM != null)
                    order = OrderVM.CurrentItem;
                if (order != null)
                {
                    if (order.BelmeTros != null && order.BelmeTros.Count() != 0)
                        belmetro = order.BelmeTros.LastOrDefault();
                }

                // This direct cast throws if the view's DataContext is some other type; a null
                // DataContext leaves oVM null and skips the status message.
                ViewModelOrder oVM = (ViewModelOrder)MyView.DataContext;
                // Records whether the status message was already showing, so the finally block
                // only hides a message that this call made visible.
                Visibility showToolTip = Visibility.Collapsed;
                List<PT61Validation> validationResults = new List<PT61Validation>();
                int numberOfValidations = 0;

                try
                {
                    if (oVM != null)
                    {
                        showToolTip = oVM.ShowMessage;
                        oVM.Message = "Checking GSCCCA PT-61 Validation...";
                        // Each DoEvents call lets the UI repaint the new message text and
                        // visibility before the synchronous service calls block the thread.
                        ViewModelOrder.DoEvents();
                        oVM.ShowMessage = Visibility.Visible;
                        ViewModelOrder.DoEvents();
                    }

                    // Parts are neither trimmed nor filtered. For example, "A, B" yields "A" and "
                    // B", and "A,,B" yields three parts, one of them empty, and each is sent to
                    // the service.
                    string[] parts = PT61Number.Split(',');
                    numberOfValidations = parts.Length;

                    //if more than 3 pt-61s are being processed, we will not use modal to display results.
                    //instead, we will save results to file and open in .txt. 
                    foreach (string pt61num in parts)
                    {
                        // One blocking service call per part. The typed text is written back onto
                        // the result so the report shows exactly what was entered.
                        PT61Validation pt61 = Main.Instance().BelmeTroService.GetPT61Status(pt61num, belmetro);
                        pt61.PT61Number = pt61num;
                        validationResults.Add(pt61);
                    }
                }
                finally
                {
                    // Runs even when a service call throws. The exception still propagates
                    // afterwards, so no results are shown in that case.
                    if (showToolTip != Visibility.Visible && oVM != null)
                        oVM.HideMessage();
                }

                string rawXMLs = "";
                string message = "";
                foreach (PT61Validation p in validationResults)
                {
                    TraceLogging.LogInfo("PT-61 Validation for: " + p.PT61Number + "  XML=" + p.RawXML);
                    rawXMLs = rawXMLs + p.RawXML + "  ";

                    // The separator goes only between entries, never before the first one.
                    if (!message.IsEmpty())
                    {
                        message += "\r\n###############################\r\n\r\n";
                    }

                    // Each block holds the number, a blank line, then the result object's ToString
                    // text.
                    message += "PT-61 # " + p.PT61Number + "\r\n\r\n" + p.ToString() + "\r\n\r\n";
                }

                // The count covers every part, including empty ones. For example, "A,B,C" opens a
                // dialog, while "A,B,C,D" writes a file.
                if (numberOfValidations <= 3)
                {
                    adr.Show(message, "PT-61 Validation");
                }
                else
                {
                    //more than 3 PT61 validations.
                    //create a temp file containing the results.
                    string sFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";
                    // The random name with a .txt extension lets Process.Start open the file in
                    // the shell's default text viewer. The file is not removed here.
                    File.WriteAllText(sFileName, message);
                    System.Diagnostics.Process.Start(sFileName);
                }
                // Returns focus to the transfer-tax box whichever way the results were shown.
                FocusTransferTaxNumberBox();
            }
        }

        /// <summary>
        /// Single-number form of the same flow: status message, one service call, a log entry, and
        /// a dialog with the result.
        /// </summary>
        private void ValidatePT61NumberOrig()
        {
            string PT61Number = Doc.TransferTaxNumber;

            Order order = null;
            BelmeTro belmetro = null;
            if (OrderVM != null)
                order = OrderVM.CurrentItem;
            if (order != null)
            {
                if (order.BelmeTros != null && order.BelmeTros.Count() != 0)
                    belmetro = order.BelmeTros.LastOrDefault();
            }

            ViewModelOrder oVM = (ViewModelOrder)MyView.DataContext;
            Visibility showToolTip = Visibility.Collapsed;
            PT61Validation pt61 = new PT61Validation();

            try
            {
                if (oVM != null)
                {
                    showToolTip = oVM.ShowMessage;
                    oVM.Message = "Checking GSCCCA PT-61 Validation...";
                    ViewModelOrder.DoEvents();
                    oVM.ShowMessage = Visibility.Visible;
                    ViewModelOrder.DoEvents();
                }

                // Replaces the placeholder result. If the call throws, the method exits after the
                // finally block without logging or showing anything.
                pt61 = Main.Instance().BelmeTroService.GetPT61Status(PT61Number, belmetro);
            }
            finally
            {
                if (showToolTip != Visibility.Visible && oVM != null)
                    oVM.HideMessage();
            }
            TraceLogging.LogInfo("PT-61 Validation for: " + PT61Number + "  XML=" + pt61.RawXML);
            adr.Show("PT-61 # " + PT61Number + "\r\n\r\n" + pt61.ToString(), "PT-61 Validation");

            FocusTransferTaxNumberBox();
        }

        #endregion ICommand ValidatePT61NumberCommand

        public void OCRRaised(OCREventArgs value)
        {
        }


        /// <summary>
        /// Falls back to "CONFIDENTIAL" when the setting is null, empty or only whitespace;
        /// otherwise returns the trimmed setting text.
        /// </summary>
        public string DocumentFieldConfidentialText
        {
            get
            {
                if (Main.Instance().GetSettingValue.DocumentFieldConfidentialText.NullSafeTrim().IsEmpty())
                    return "CONFIDENTIAL";
                else
                    return Main.Instance().GetSettingValue.DocumentFieldConfidentialText.NullSafeTrim();
            }
        }

        public bool ShowLegalColumnForConfidential
        {
            get
            {
                // Tests the setting without trimming, whereas ConfidentialVisibility uses
                // IsNullOrWhiteSpace.
                return !Main.Instance().GetSettingValue.DocumentFieldConfidentialText.IsEmpty();
            }
        }

        public Visibility ConfidentialVisibility
        {
            get
            {
                // Documents whose type is in the Legal category never show the confidential
                // control.
                if (Doc != null && Doc.Document != null && Doc.Document.DocType != null && (Doc.Document.DocType.Category == (int)DocTypeCategory.Legal))
                    return Visibility.Collapsed;

                // Otherwise the control shows only when all of these hold: the doc-type combo is
                // shown, search mode is off, the view is not read-only, and the confidential text
                // setting has non-whitespace content.
                return ((ShowDocTypeCombo && !SearchMode) && !ReadOnly && !string.IsNullOrWhiteSpace(Main.Instance().GetSettingValue.DocumentFieldConfidentialText)) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public ICommand ToggleConfidentialAddressLegal
        {
            get
            {
                // The bool parameter is the new confidential state, applied to every matching
                // field shown for the current document type.
                return new DelegateCommand<bool>((x) =>
               {
                   // Matched by exact field name, so only these address parts of DocumentLegal
                   // change.
                   var fieldsToSet = new[] {
                       "DocumentLegal.AddressLine1",
                       "DocumentLegal.AddressLine2",
                       "DocumentLegal.StreetNumber",
                       "DocumentLegal.StreetDirection",
                       "DocumentLegal.StreetName",
                       "DocumentLegal.StreetSuffix",
                       "DocumentLegal.City",
                       "DocumentLegal.State",
                       "DocumentLegal.Zip"};

                   foreach (var f in DocumentTypeFieldView)
                   {
                       if (fieldsToSet.Contains(f.FieldName))
                           f.Confidential = x;
                   }
               });
            }
        }

        public ICommand ToggleConfidentialOwnerLegal
        {
            get
            {
                return new DelegateCommand<bool>((x) =>
                {
                    foreach (var f in DocumentTypeFieldView)
                    {
                        // A prefix match, so every field whose name begins with
                        // DocumentLegal.Owner is included.
                        if (f.FieldName.StartsWith("DocumentLegal.Owner"))
                            f.Confidential = x;
                    }
                });
            }
        }

        /// <summary>
        /// Displays a floating tool tip.
        /// </summary>
        public ICommand ShowTooltip
        {
            get
            {
                return new SimpleDelegateCommand((x) => ShowToolTip(x));
            }
        }

        /// <summary>
        /// A string parameter is shown as given, with no placeholder formatting. A
        /// DocumentTypeField uses its selected lookup item's tooltip when that is non-blank,
        /// otherwise the field's own tooltip. Any other parameter type is ignored.
        /// </summary>
        public void ShowToolTip(object param)
        {
            DocumentTypeField item = param as DocumentTypeField;
            if (param is string)
            {
                ShowFadeTooltip(null, Convert.ToString(param));
            }
            else
            {
                if (item == null) return;

                LookupListComboItem selectedComboItem = GetSelectedComboItem(item);

                string tooltip = item.Tooltip;

                if (selectedComboItem != null && !string.IsNullOrWhiteSpace(selectedComboItem.Tooltip))
                    tooltip = selectedComboItem.Tooltip;

                ShowFadeTooltip(selectedComboItem, tooltip);
            }
        }

        private void ShowFadeTooltip(LookupListComboItem selectedComboItem, string tooltip)
        {
            // Acts as a toggle: requesting the same text while a fade message is visible hides it.
            // _previousToolTip changes only when something is shown.
            if (FadeMessage.FadeMessageVisible() && _previousToolTip == tooltip)
                FadeMessage.HideFadeMessage();
            else
            {
                _previousToolTip = tooltip;
                // Placeholder and web formatting apply only when a lookup item was selected.
                if (selectedComboItem != null && !string.IsNullOrWhiteSpace(tooltip))
                    tooltip = FormatTooltip(tooltip, selectedComboItem);

                FadeMessage.ShowFadeMessage(tooltip, 120000); // 2 minutes
            }
        }

        /// <summary>
        /// Replaces {Description}, {Display} and {Value} with the item's values, and a null value
        /// removes the placeholder. Text wrapped in square brackets is then treated as an address
        /// to download, optionally followed by "||" and a CSS selector.
        /// </summary>
        private string FormatTooltip(string tooltip, LookupListComboItem selectedComboItem)
        {
            tooltip = tooltip.Replace("{Description}", selectedComboItem.Description);
            tooltip = tooltip.Replace("{Display}", selectedComboItem.Display);
            tooltip = tooltip.Replace("{Value}", selectedComboItem.Value);

            if (tooltip.StartsWith("[") && tooltip.EndsWith("]"))
            {
                // For example, "[page||.note]" becomes "page||.note" and splits into "page" and
                // ".note". The brackets are already gone, so a failure below returns this
                // unbracketed text.
                tooltip = tooltip.Substring(1, tooltip.Length - 2);
                string[] parts = tooltip.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    // Downloads with the view model's _cookies, so the request carries the same
                    // cookie state as other requests made through that container.
                    using (var client = new CookieAwareWebClient(_cookies))
                    {
                        var html = client.DownloadString(parts[0]);
                        
                        // With no selector, the result is the address, a blank line, and the whole
                        // page converted to text.
                        if (parts.Length == 1)
                        {
                            // get whole document
                            var page = HtmlToText.ConvertHtml(html);
                            tooltip = tooltip + Environment.NewLine + Environment.NewLine + page;
                        }
                        else
                        {
                            HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                            doc.LoadHtml(html);
                            // With a selector, only the first matching element's inner HTML is
                            // converted, and the result starts with the address rather than the
                            // whole unbracketed string.
                            var res = doc.DocumentNode.QuerySelector(parts[1]);
                            var popup = HtmlToText.ConvertHtml(res.InnerHtml);
                            tooltip = parts[0] + Environment.NewLine + Environment.NewLine + popup;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            return tooltip;
        }



        public ICommand ToggleCaseNumberMaskCommand
        {
            get
            {
                return new SimpleDelegateCommand((x) => ToggleCaseNumberMask(x));
            }
        }

        /// <summary>
        /// Only an IndexLegalField parameter flips its DisableCaseNumberMask. A null or any other
        /// object does nothing.
        /// </summary>
        public void ToggleCaseNumberMask(object param)
        {
            if (param is object)
            {
                IndexLegalField legal = param as IndexLegalField;
                if (legal != null)
                {
                    legal.DisableCaseNumberMask = !legal.DisableCaseNumberMask;
                }
            }
        }

        /// <summary>
        /// These lookup commands are rebuilt on every get, unlike the cached event commands further
        /// down.
        /// </summary>
        public ICommand ReturnNameAgentSearchCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => ReturnNameAgentSearch());
            }
        }

        public ICommand DistrictStreetSearchCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => DistrictStreetSearch());
            }
        }

        public ICommand JurisdictionSearchCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => JurisdictionSearch());
            }
        }

        public ICommand GetLookupCommand
        {
            get
            {
                return new SimpleDelegateCommand((p) => GetLookup(p));
            }
        }

        public ICommand ClearLookupCommand
        {
            get
            {
                return new SimpleDelegateCommand((p) => ClearLookup(p));
            }
        }

        public ICommand ShowExemptListCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => ShowExemptList());
            }
        }

        /// <summary>
        /// Opens the exempt lookup dialog with an empty search. RequestClose marks the dialog
        /// result true before closing, so only a close requested by the view model lets the
        /// callback copy the chosen exempt value.
        /// </summary>
        private void ShowExemptList()
        {
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupExemptDialog);

            var viewModelLookupExempt = new ViewModelLookupExempt();
            viewModelLookupExempt.SearchExempt = "";
            viewModelLookupExempt.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog<ViewModelLookupExempt>(view, viewModelLookupExempt, p =>
            {
                // A dialog closed any other way leaves DialogResult null or false, and Doc is left
                // untouched.
                if (!view.DialogResult.HasValue || !view.DialogResult.Value)
                    return;

                var exempt = p.Result;
                if (exempt != null)
                {
                    Doc.ExemptCode = exempt.ExemptValue;
                    // Raising a change for Doc as a whole makes bindings on its sub-properties
                    // refresh.
                    RaisePropertyChanged(() => Doc);
                }
            });
        }

        public bool ShowDocTypeCombo
        {
            get { return _showDocTypeCombo; }
            set
            {
                _showDocTypeCombo = value;
                RaisePropertyChanged(() => ShowDocTypeCombo);
            }
        }

        public List<string> TextSearchTypes
        {
            get
            {
                if (_textSearchTypes == null)
                {
                    _textSearchTypes = new List<string>();
                    //do not change order, we are running off index value, so if order is changed it will break
                    _textSearchTypes.Add("Starts With");
                    _textSearchTypes.Add("Ends With");
                    _textSearchTypes.Add("Contains");
                    _textSearchTypes.Add("Exact");
                }
                // The same list instance is returned on every later call.
                return _textSearchTypes;
            }
        }

        public bool SearchDetailsScreen
        {
            get { return _searchDetailsScreen; }
            set
            {
                _searchDetailsScreen = value;
                RaisePropertyChanged(() => SearchDetailsScreen);
            }
        }

        public bool SearchMode
        {
            get { return _searchMode; }
            set
            {
                _searchMode = value;
                RaisePropertyChanged(() => SearchMode);
                // NotSearchMode and ShowIndexGrouping derive from SearchMode, so their bindings
                // are told to refresh as well.
                RaisePropertyChanged(() => NotSearchMode);
                RaisePropertyChanged(() => ShowIndexGrouping);
            }
        }

        public bool NotSearchMode
        {
            get { return !SearchMode; }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                RaisePropertyChanged(() => Enabled);
            }
        }

        #region IndexTabPostTax Eqators

        /// <summary>
        /// Raise the ETAXFormChanged event that is being listened to by the GroupSelect for the
        /// PostTax Index.  We do it via this command because currently the trigger
        /// for event notification must be on a control not in a DataTemplate, which we
        /// have this checkbox in.
        /// </summary>
        public ICommand RaiseETAXPenaltyWaivedChangedEventCommand
        {
            get
            {
                // Created once and cached, so the binding always receives the same command
                // instance; the other ETAX commands below follow the same pattern.
                if (_raiseETAXPenaltyWaivedChangedEventCommand == null)
                    _raiseETAXPenaltyWaivedChangedEventCommand = new DelegateCommand(RaiseETAXPenaltyWaivedChangedEvent);
                return _raiseETAXPenaltyWaivedChangedEventCommand;
            }
        }
        public ICommand RaiseETAXInterestWaivedChangedEventCommand
        {
            get
            {
                if (_raiseETAXInterestWaivedChangedEventCommand == null)
                    _raiseETAXInterestWaivedChangedEventCommand = new DelegateCommand(RaiseETAXInterestWaivedChangedEvent);
                return _raiseETAXInterestWaivedChangedEventCommand;
            }
        }
        public ICommand RaiseETAXForestLandOrCurrentUseChangedEventCommand
        {
            get
            {
                if (_raiseETAXForestLandOrCurrentUseChangedEventCommand == null)
                    _raiseETAXForestLandOrCurrentUseChangedEventCommand = new DelegateCommand(RaiseETAXForestLandOrCurrentUseChangedEvent);
                return _raiseETAXForestLandOrCurrentUseChangedEventCommand;
            }
        }
        public ICommand RaiseETAXPartialSaleChangedEventCommand
        {
            get
            {
                if (_raiseETAXPartialSaleChangedEventCommand == null)
                    _raiseETAXPartialSaleChangedEventCommand = new DelegateCommand(RaiseETAXPartialSaleChangedEvent);
                return _raiseETAXPartialSaleChangedEventCommand;
            }
        }
        public ICommand RaiseETAXLandUseCodeChangedEventCommand
        {
            get
            {
                if (_raiseETAXLandUseCodeChangedEventCommand == null)
                    _raiseETAXLandUseCodeChangedEventCommand = new DelegateCommand(RaiseETAXLandUseCodeChangedEvent);
                return _raiseETAXLandUseCodeChangedEventCommand;
            }
        }

        #endregion

        #region IndexTabPostMerge Eqators

        public ICommand RaisePOETAAccountNumberChangedEventCommand
        {
            get
            {
                // Cached the same way as the ETAX commands, one per POETA value whose change the
                // view reports.
                if (_raisePOETAAccountNumberChangedEventCommand == null)
                    _raisePOETAAccountNumberChangedEventCommand = new DelegateCommand(RaisePOETAAccountNumberChangedEvent);
                return _raisePOETAAccountNumberChangedEventCommand;
            }
        }
        public ICommand RaisePOETAProjectChangedEventCommand
        {
            get
            {
                if (_raisePOETAProjectChangedEventCommand == null)
                    _raisePOETAProjectChangedEventCommand = new DelegateCommand(RaisePOETAProjectChangedEvent);
                return _raisePOETAProjectChangedEventCommand;
            }
        }

        #endregion

        #region IndexTabMortgage Eqators

        /// <summary>
        /// Raise the DocumentChanged event that is being listened to by the GroupSelect for the
        /// Mortgage Index.  We do it via this command because currently the trigger
        /// for event notification must be on a control not in a DataTemplate, which we
        /// have this checkbox in.
        /// </summary>
        public ICommand RaiseDocumentChangedEventCommand
        {
            get
            {
                // Built on first access and reused afterwards.
                if (_raiseDocumentChangedEventCommand == null)
                    _raiseDocumentChangedEventCommand = new DelegateCommand(RaiseDocumentChangedEvent);
                return _raiseDocumentChangedEventCommand;
            }
        }

        #endregion

        #region IndexTabDeeds Eqators

        public ICommand RaiseConsideration1ChangedEventCommand
        {
            get
            {
                // One cached command for each of the five consideration slots, each wired to its
                // own numbered change handler.
                if (_raiseConsideration1ChangedEventCommand == null)
                    _raiseConsideration1ChangedEventCommand = new DelegateCommand(RaiseConsideration1ChangedEvent);
                return _raiseConsideration1ChangedEventCommand;
            }
        }
        public ICommand RaiseConsideration2ChangedEventCommand
        {
            get
            {
                if (_raiseConsideration2ChangedEventCommand == null)
                    _raiseConsideration2ChangedEventCommand = new DelegateCommand(RaiseConsideration2ChangedEvent);
                return _raiseConsideration2ChangedEventCommand;
            }
        }
        public ICommand RaiseConsideration3ChangedEventCommand
        {
            get
            {
                if (_raiseConsideration3ChangedEventCommand == null)
                    _raiseConsideration3ChangedEventCommand = new DelegateCommand(RaiseConsideration3ChangedEvent);
                return _raiseConsideration3ChangedEventCommand;
            }
        }
        public ICommand RaiseConsideration4ChangedEventCommand
        {
            get
            {
                if (_raiseConsideration4ChangedEventCommand == null)
                    _raiseConsideration4ChangedEventCommand = new DelegateCommand(RaiseConsideration4ChangedEvent);
                return _raiseConsideration4ChangedEventCommand;
            }
        }
        public ICommand RaiseConsideration5ChangedEventCommand
        {
            get
            {
                if (_raiseConsideration5ChangedEventCommand == null)
                    _raiseConsideration5ChangedEventCommand = new DelegateCommand(RaiseConsideration5ChangedEvent);
                return _raiseConsideration5ChangedEventCommand;
            }
        }

        #endregion

        /// <summary>
        /// Its DataContext is cast to ViewModelOrder to show the PT-61 status message.
        /// </summary>
        public global::Landmark.Wpf.Client.Views.Orders.OrderView1 MyView { get; set; }

        public ImageViewerView ImageView { get; set; }

        public ViewModelDocumentProcesses DocumentProcesses { get; set; }

        public IndexFieldsView IndexView
        {
            get { return _indexView; }
            set
            {
                _indexView = value;
            }
        }

        /// <summary>
        /// Pushes the value into the current document and each of its legal entries so they follow
        /// the view model's flag. When _doc is null, only the flag is stored. IndexingIsEnabled is
        /// also refreshed because it depends on this flag.
        /// </summary>
        public bool AllowEditing
        {
            get { return _allowEditing; }
            set
            {
                _allowEditing = value;

                if (_doc != null)
                {
                    _doc.AllowEditing = value;
                    foreach (IndexLegalField legal in _doc.Legals)
                        legal.AllowEditing = value;
                }

                RaisePropertyChanged(() => AllowEditing);
                RaisePropertyChanged(() => IndexingIsEnabled);
            }
        }

        public bool Queue { get; set; }

        public bool AbbreviateFirstWord
        {
            get
            {
                // The setting key is matched case-insensitively. A missing setting means true.
                Setting dict = Main.Instance().GetSettingValue.Prefs.FirstOrDefault(s => s.SettingKey.ToLower() == "abbreviatefirstword");
                if (dict == null)
                    return true;

                bool result = true;
                // TryParse writes false when parsing fails. So a stored value such as "yes" yields
                // false, not the default of true.
                bool.TryParse(dict.SettingValue, out result);
                return result;
            }
        }

        public bool AllowSingleWordAbbreviaionReplacement
        {
            get
            {
                return Main.Instance().GetSettingValue.AllowSingleWordAbbreviaionReplacement;
            }
        }

        public ICommand PullOrderReturnFieldsCommand
        {
            get
            {
                return new SimpleDelegateCommand(()=>PullOrderReturnFields());
            }
        }

        /// <summary>
        /// Copies the current order's contact name and address into the return fields, overwriting
        /// them even with null values. Returns with no change when there is no order view model or
        /// current order.
        /// </summary>
        private void PullOrderReturnFields()
        {   
            if (OrderVM == null)
                return;

            var order = this.OrderVM.CurrentItem;

            if (order == null)
                return;

            Doc.ReturnName = order.ContactName;
            Doc.ReturnAddress1 = order.Address1;
            Doc.ReturnAddress2 = order.Address2;
            Doc.ReturnCity = order.City;
            Doc.ReturnState = order.State;
            Doc.ReturnZip = order.Zip;

           RaisePropertyChanged(() => Doc);
        }

        /// <summary>
        /// Opens the agent lookup dialog. It follows the same accept rule as the exempt lookup:
        /// only a close requested by the view model marks the dialog result true.
        /// </summary>
        private void ReturnNameAgentSearch()
        {
            var view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.LookupAgentDialog);

            var viewModelLookupAgent = new ViewModelLookupAgent();
            viewModelLookupAgent.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };

            _modalDialogService.ShowDialog<ViewModelLookupAgent>(view, viewModelLookupAgent, p =>
            {
                if (!view.DialogResult.HasValue || !view.DialogResult.Value)
                    return;
                var agent = p.Result;
                if (agent != null)
                {
                    Doc.ReturnName = agent.AgentName;
                    // Each address part is copied only when some field name shown for the document
                    // type contains that part's name; otherwise it is set to null. For example,
                    // with ReturnAddress1 shown but no ReturnCity, Address1 is copied and
                    // ReturnCity is cleared. ReturnZip is not changed here.
                    Doc.ReturnAddress1 = DocumentTypeFieldView.Any(x => x.FieldName.Contains("ReturnAddress1")) ? agent.Address1 : null;
                    Doc.ReturnAddress2 = DocumentTypeFieldView.Any(x => x.FieldName.Contains("ReturnAddress2")) ? agent.Address2 : null;
                    Doc.ReturnCity = DocumentTypeFieldView.Any(x => x.FieldName.Contains("ReturnCity")) ? agent.City : null;
                    Doc.ReturnState = DocumentTypeFieldView.Any(x => x.FieldName.Contains("ReturnState")) ? agent.State : null;
                    RaisePropertyChanged(() => Doc);
                }
            });
        }
    }   // End of Index viewmodel.
}
