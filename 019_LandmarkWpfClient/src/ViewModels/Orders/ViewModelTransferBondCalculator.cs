/*
 * Drives a fee calculator window. Picking a document type builds a scratch copy of that type. The
 * copy holds only the fields needed by the fees in effect on the chosen date, and it is registered
 * under a fixed negative Id in the shared Main caches. A new document of that type is then loaded
 * into the embedded index-fields view. Calculate copies the user's entries back into the document,
 * recomputes its fees and refreshes the total. Every change of the selected type, including one
 * made through the effective date, first drops the previous scratch type from Main, so at most one
 * copy stays registered. A print-friendly flag swaps brushes and theme while the window prints.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Landmark.Wpf.Client.Properties;
using Landmark.Wpf.Client.Views.Index;
using System.Windows.Threading;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Orders;
using Landmark.Domain.MainModule.Entities.Business;


namespace Landmark.Wpf.Client.ViewModels.Orders
{
    /// <summary>
    /// Serves as the binding source of the calculator view, but reaches that view directly through
    /// TransferBondCalculatorView.GetInstance(). Calculate and SetIndex skip their work when the
    /// view or its index-fields view model is missing.
    /// </summary>
    public class ViewModelTransferBondCalculator : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the fee whose calculation log ShowFeeCalcLog writes out; while null, the log
        /// command does nothing.
        /// </summary>
        private DocumentFee _currentFee = null;

        private TransferBondCalculatorParams _parms;

        public event PropertyChangedEventHandler PropertyChanged;

        private ObservableCollection<FeeDetail> _feeOutput;
        private ObservableCollection<FeeDetail> _feeInput;
        /// <summary>
        /// Starts as the date part of the current time when the view model is built, so fees are
        /// first filtered against today.
        /// </summary>
        DateTime? _effectiveDate = DateTime.Now.Date;
        private bool _showPrintFriendly = false;
        /// <summary>
        /// Matches the theme that ShowPrintFriendly sets back when printing ends.
        /// </summary>
        private string _theme = "Expression_Dark";
        private ObservableCollection<Fee> _documentFeeTypes;
        private Document _doc;
        private ObservableCollection<DocumentType> _documentTypes;
        private DocumentType _documentType;

        private Brush _windowBackColor;
        private Brush _windowFontColor;

        public ViewModelTransferBondCalculator() : base(false)
        {
        }

        public TransferBondCalculatorParams Parms
        {
            get { return _parms; }
            // Sets the field before initializing the fee calculation class so the change
            // notification and the restore below see the new value. A saved Id of zero or less
            // restores nothing. An Id no longer in DocumentTypes yields null, which still clears
            // the scratch type through the SelectedDocumentType setter.
            set { _parms = value;
                Main.DomainServiceCalls.InitFeeCalculationClass(true);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Parms"));
                long dt = Settings.Default.FeeCalcDT;
                if (dt > 0)
                    SelectedDocumentType = DocumentTypes.FirstOrDefault(t => t.Id == dt);
            }
        }

        public ObservableCollection<FeeDetail> FeeOutput
        {
            get { return _feeOutput; }
            set
            {
                _feeOutput = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FeeOutput"));
            }
        }

        public ObservableCollection<FeeDetail> FeeInput
        {
            get { return _feeInput; }
            set
            {
                _feeInput = value; 
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FeeInput"));
            }
        }

        public ICommand CalculateCommand
        {
            // Builds a new command on every read, with CanCalculate as its availability check.
            get { return new DelegateCommand(Calculate, CanCalculate); }
        }

        public void Calculate()
        {
            // Any of three states leaves the document and its fees untouched: no document loaded,
            // the fees grid focused, or the index-fields view not yet supplying an index field.
            if (CurrentDocument == null) return;
            if (FeeGridHasFocus) return;
            IndexField index = ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.GetIndexField();
            if (index == null) return;
            // Copies the user's index entries into the document before UpdateFees, so the fees are
            // computed from what is on screen; the final argument is passed as false.
            CurrentDocument.UpdateFromIndexField(index, Main.Instance().GetSettingValue.UseBulkOperations, ((ViewModelIndexFields)GetIndexFieldsView()?.DataContext)?.DocumentTypeFieldView, false);
            DocumentExtensions.UpdateFees(CurrentDocument);
            // Only the total string is re-announced; CurrentDocument itself is not replaced.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentDocumentFees"));
        }


        public string CurrentDocumentFees
        {
            get
            {
                // Sums TotalAmount over every fee and formats it with the current culture's
                // currency format. For example, fees of 10.00 and 5.50 give "Total Fees: $15.50"
                // under a US culture. With no document or no fees, a fixed dollar string is
                // returned whatever the culture.
                if (CurrentDocument != null && CurrentDocument.DocumentFees.Count > 0)
                {
                    decimal fee = 0;
                    foreach (var f in CurrentDocument.DocumentFees)
                        fee += f.TotalAmount;
                    return string.Format("Total Fees: {0:C}", fee);
                }

                return "Total Fees: $0.00";
            }
        }


        public bool FeeGridHasFocus
        {
            // Asks the live view instance directly; if GetInstance() returns null this getter
            // throws.
            get { return TransferBondCalculatorView.GetInstance().FeesGridFocused(); }
        }

        private bool CanCalculate()
        {
            // Runs a full Calculate whenever WPF re-queries the command's availability, and always
            // reports the command as enabled.
            Calculate();
            return true;
        }


        public void SetupDocType()
        {
            // A null selection leaves CurrentDocument and the saved setting as they were.
            if (SelectedDocumentType == null)
                return;
            Document doc = Document.CreateNew();
            DocumentType dt = new DocumentType();
            dt = SelectedDocumentType;
            // Works on a copy without IDs, so removing fields below never touches the cached type,
            // then stamps the copy with the fixed Id used to find and remove it later.
            dt = dt.CopyWithoutIDsInFieldOrder();
            dt.Id = -8675309;

            AddAndRemoveFields(dt, doc);
            LoadDoc(doc, dt);
            // Persists the Id of the cached type, not of the copy, so Parms can restore the
            // selection next time.
            Settings.Default.FeeCalcDT = SelectedDocumentType.Id;
            Settings.Default.Save();
        }


        public DocumentFee CurrentFee
        {
            get { return _currentFee; }
            set
            {
                _currentFee = value;
                RaisePropertyChanged(() => CurrentFee);
            }
        }

        public ICommand ShowFeeCalcLogCommand
        {
            get { return new DelegateCommand(ShowFeeCalcLog2); }
        }

        private void ShowFeeCalcLog2()
        {
            ShowFeeCalcLog(true);
        }

        private void ShowFeeCalcLog(bool notepad = false)
        {
            if (CurrentFee == null)
                return;
            string caption = "Fee Calculation";
            // Only the notepad path uses the log; it writes the text to a new randomly named .txt
            // file in the temp folder and opens it with the shell's default handler for that
            // extension.
            string text = CurrentFee.CalcLog;

            if (notepad)
            {
                string fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                File.WriteAllText(fileName, text);
                Process.Start(fileName);
            }
        }


        public ObservableCollection<Fee> DocumentFeeTypes
        {
            get
            {
                // Caches active fees sorted by description on first use. An empty cache is rebuilt
                // on every read, so this picks up fees once Main.Fees is filled.
                if (_documentFeeTypes == null || _documentFeeTypes.Count == 0)
                    _documentFeeTypes = new ObservableCollection<Fee>(
                       Main.Fees.Where(t => t.Active == true).OrderBy(t => t.Description));
                return _documentFeeTypes;
            }
        }

        public Document CurrentDocument
        {
            get { return _doc; }
            set
            {
                _doc = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentDocument"));
            }
        }

        public DateTime? EffectiveDate
        {
            get { return _effectiveDate; }
            set
            {
                // Re-assigning the current type forces the scratch type to be dropped and rebuilt,
                // so the fee filter in AddAndRemoveFields is applied again with the new date.
                _effectiveDate = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EffectiveDate"));
                SelectedDocumentType = _documentType;
            }
        }

        private void AddAndRemoveFields(DocumentType dt, Document doc)
        {
            List<string> docFields = new List<string>();

            // A null effective date falls back to today.
            DateTime effDateTime = DateTime.Now.Date;
            if (EffectiveDate.HasValue)
                effDateTime = EffectiveDate.GetValueOrDefault().Date;

            foreach (DocumentTypeFee dtfee in dt.DocumentTypeFees)
            {
                // Fee links whose FeeId has no match in Main.Fees are skipped; a null FeeId is
                // looked up as zero.
                var fee = Main.Fees.FirstOrDefault(t => t.Id == dtfee.FeeId.GetValueOrDefault());
                if (fee != null && fee.Id == dtfee.FeeId.GetValueOrDefault())
                {
                    var addFee = true;


                    // A fee counts only if it has started by the effective date and has not ended
                    // before it. A start date later than the effective date excludes it. A missing
                    // end date reads as DateTime.MinValue and means open-ended. For example, with
                    // the date set to today, a fee whose end date was yesterday is dropped.
                    if (dtfee.StartEffectiveDate.GetValueOrDefault().Date > effDateTime)
                    {
                        addFee = false;
                    }
                    if (dtfee.EndEffectiveDate.GetValueOrDefault() != DateTime.MinValue &&
                        dtfee.EndEffectiveDate.GetValueOrDefault().Date < effDateTime)
                    {
                        addFee = false;
                    }
                    if (addFee)
                    {
                        doc.AddFee(fee);
                        // Collects each distinct disbursement variable name of the included fees;
                        // these names decide which fields survive below.
                        foreach (var disbursement in fee.FeeDisbursements)
                        {
                            if (!docFields.Contains(disbursement.VariableName))
                                docFields.Add(disbursement.VariableName);
                        }
                    }
                }
            }

            // Walks backwards so removing a field does not shift the indexes still to be visited.
            for (int i = dt.DocumentTypeFields.Count - 1; i >= 0 ; i--)
            {
                DocumentTypeField field = dt.DocumentTypeFields[i];

                // Clears every tooltip, including on fields that are kept.
                field.Tooltip = "";
            
                if (!docFields.Contains(field.FieldName))
                {
                    // Five fields have no disbursement variable of their own name and are kept
                    // when a related variable is present. For example, PageCount survives when
                    // PageCountMT is used, and FilingDateTime survives when FilingDate is used.
                    // Every other unused field is removed.
                    if (field.FieldName == "Consideration5x")
                    {
                        if (!docFields.Contains("Consideration5"))
                            dt.DocumentTypeFields.Remove(field);
                    }
                    else if (field.FieldName == "FilingDateTime")
                    {
                        if (!docFields.Contains("FilingDate"))
                            dt.DocumentTypeFields.Remove(field);
                    }
                    else if (field.FieldName == "TransferConsideration1")
                    {
                        if (!docFields.Contains("Consideration1"))
                            dt.DocumentTypeFields.Remove(field);
                    }
                    else if (field.FieldName == "TransferCityDistrict")
                    {
                        if (!docFields.Contains("CityDistrict"))
                            dt.DocumentTypeFields.Remove(field);
                    }
                    else if (field.FieldName == "PageCount")
                    {
                        if (!docFields.Contains("PageCountMT"))
                            dt.DocumentTypeFields.Remove(field);
                    }
                    else
                    {
                        dt.DocumentTypeFields.Remove(field);
                    }
                }
            }
        
        }

        private void LoadDoc(Document doc, DocumentType dt)
        {
            // First build fake document type.

            if (!Main.DocumentTypes.Any(t => t.Id == -8675309))
            {
                Main.DocumentTypes.Add(dt);
                foreach (var field in dt.DocumentTypeFields)
                {
                    field.DocumentTypeId = dt.Id;
                    Main.DocumentTypeFields.Add(field);
                }
            }
            // Both type properties are set to the same copy.
            doc.DocType = dt;
            doc.DocumentType = dt;
            // Setting CurrentDocument before SetIndex raises its change notification before the
            // index view is filled.
            CurrentDocument = doc;
            SetIndex(doc, true);
        }

        private IndexFieldsView GetIndexFieldsView()
        {
            if (TransferBondCalculatorView.GetInstance() != null)
                return TransferBondCalculatorView.GetInstance().IndexFieldsView;
            else
                return null;
        }

        private void SetIndex(Document doc, bool disable = true)
        {
            var vm = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;

            if (vm != null)
            {

                // Hides the type picker, since the type is chosen by this window's own list.
                vm.ShowDocTypeCombo = false;

                vm.Doc =
                    doc.GetIndexField();
                if (doc.DocumentType != null)
                {
                    foreach (var legal in vm.Doc.Legals)
                    {
                        // Legals that point at a template type get that type and its legal formula
                        // loaded, unless the matching type is already attached.
                        // GetDocumentTypeByID returning null here would throw on the next line.
                        if (legal.TemplateId > 0)
                        {
                            if (legal.TemplateDocType == null || legal.TemplateDocType.Id != legal.TemplateId)
                            {
                                legal.TemplateDocType = Main.GetDocumentTypeByID(legal.TemplateId);
                                legal.TemplateFormula = legal.TemplateDocType.DocLegalFormula;
                            }
                        }
                    }
                    // Refreshes the document's collections using the type's legal formula and the
                    // configured empty-legal rule.
                    vm.Doc.UpdateCollectionItems(doc.DocumentType.DocLegalFormula, Main.Instance().GetSettingValue.EmptyLegalRule);
                }

                Main.SetDocTypeDescriptionInDoclinks(vm.Doc);

                vm.SetDocumentDefaults(true);

            }
            // Runs even when the view model is missing; SetFocusToFieldGrid then returns early on
            // its own.
            SetFocusToFieldGrid();
        }

        public void SetFocusToFieldGrid()
        {
            if (GetIndexFieldsView() == null)
                return;

            var vm = (ViewModelIndexFields)GetIndexFieldsView()?.DataContext;

            if (vm != null)
            {
                vm.SetProperFocus(GetIndexFieldsView());
            }

        }

        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                {
                    // The description-only setting is pushed into a static on DocumentType as the
                    // list is built, and it affects every DocumentType display.
                    DocumentType.DisplayDescriptionOnly = Main.Instance().GetSettingValue.ClientDocumentTypeDropDownDescriptionOnly;

                    // Keeps active types that are not in the Legal category, one per Code (the
                    // first met in Main's order), sorted by code. For example, two active types
                    // sharing a code yield a single entry.
                    var dts = 
                        Main.DocumentTypes.Where(t => 
                            t.Active.GetValueOrDefault() && t.Category != (int)DocTypeCategory.Legal).GroupBy(c => c.Code).Select(grp => grp.First()).OrderBy(x => x.Code).ToList();
                    // In description-only mode the list is re-sorted by description instead.
                    if (DocumentType.DisplayDescriptionOnly)
                        dts = dts.OrderBy(x => x.Description).ToList();
                    _documentTypes = new ObservableCollection<DocumentType>(dts);
                }

                return _documentTypes;
            }
        }

        public DocumentType SelectedDocumentType
        {
            get { return _documentType; }
            set
            {
                // The previous scratch type is removed first, along with each of its fields from
                // the shared field list. This clears the way for LoadDoc to register the new copy.
                if (Main.DocumentTypes.Any(t => t.Id == -8675309))
                {
                    foreach (DocumentTypeField @field in Main.DocumentTypes.FirstOrDefault(t=>t.Id == -8675309).DocumentTypeFields)
                    {
                        Main.DocumentTypeFields.Remove(@field);
                    }
                    Main.DocumentTypes.Remove(Main.DocumentTypes.FirstOrDefault(t => t.Id == -8675309));
                }
                _documentType = value; 
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedDocumentType"));
                // SetupDocType runs even when the same type is assigned again, which is how
                // EffectiveDate forces a rebuild.
                SetupDocType();
            }
        }

        public ICommand PrintWindowCommand
        {
            get { return new DelegateCommand(PrintWindow); }
        }

        private void PrintWindow()
        {
            PrintDialog printDialog = new PrintDialog();
            // Landscape is preset before the dialog opens; cancelling leaves the window unchanged.
            printDialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
            if (printDialog.ShowDialog() == false)
                return;

            // The view switches to print-friendly colours and theme before the visual is captured.
            // The finally block restores both the colours and the index view's mode even if
            // printing throws.
            ShowPrintFriendly = true;
            try
            {
                GetIndexFieldsView().SetPrintFriendlyMode();
                printDialog.PrintVisual(TransferBondCalculatorView.GetInstance(), "Fee Calculator");
            }
            finally
            {
                ShowPrintFriendly = false;
                GetIndexFieldsView().SetSearchMode();
            }
            
        }

        public Brush WindowBackColor
        {
            get
            {
                // Rebuilds the brush from ShowPrintFriendly whenever the cached one is null or
                // unfrozen. ShowPrintFriendly nulls the cache, so the next read picks the matching
                // colour. Freezing marks the brush as built; an unfrozen brush assigned through
                // the setter is replaced on the next read.
                if (_windowBackColor == null || !_windowBackColor.IsFrozen)
                {
                    var bc = new BrushConverter();
                    if(ShowPrintFriendly)
                        _windowBackColor = (Brush)bc.ConvertFrom("#FFFFFFFF");
                    else
                        _windowBackColor = (Brush)bc.ConvertFrom("#FF334959");
                    _windowBackColor.Freeze();
                }
                return _windowBackColor;
            }
            set
            {
                _windowBackColor = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WindowBackColor"));
            }
        }

        public Brush WindowFontColor
        {
            get
            {
                // Uses the same rebuild rule as WindowBackColor, with a different colour pair.
                if (_windowFontColor == null || !_windowFontColor.IsFrozen)
                {
                    var bc = new BrushConverter();
                    if (ShowPrintFriendly)
                        _windowFontColor = (Brush)bc.ConvertFrom("#FF04263C");
                    else
                        _windowFontColor = (Brush)bc.ConvertFrom("#FFFFFFFF");
                    _windowFontColor.Freeze();
                }
                return _windowFontColor;
            }
            set
            {
                _windowFontColor = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WindowFontColor"));
            }
        }

        public bool ShowPrintFriendly
        {
            get { return _showPrintFriendly; }
            // The field is set before the brushes are nulled, so when the brush setters raise
            // their notifications the getters rebuild the brushes for the new mode.
            set { _showPrintFriendly = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowPrintFriendly"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NotShowPrintFriendly"));
                WindowBackColor = null;
                WindowFontColor = null;
                if (value)
                    Theme = "Transparent";
                else
                    Theme = "Expression_Dark";
            }
        }

        public string Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Theme"));
            }
        }

        public bool NotShowPrintFriendly
        {
            // Has no setter; ShowPrintFriendly raises its change notification.
            get { return !_showPrintFriendly; }
        }


    }

    /// <summary>
    /// Has no members; assigning any instance to Parms is what starts fee-calculation setup and
    /// restores the saved document type.
    /// </summary>
    public class TransferBondCalculatorParams
    {
    }
}
