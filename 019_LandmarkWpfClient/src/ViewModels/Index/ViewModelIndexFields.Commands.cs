/*
 * Holds the command side of the index-fields view model: ICommand properties that wrap methods,
 * and the methods that edit the indexed document's names, legals and fees. Many actions only
 * forward to the ViewModelOrder held in MyView.DataContext, and they return without doing anything
 * when no view is attached. Edits go through Doc and then raise property-change notifications so
 * that bindings reread counts, selections and full names. Fee rules add and remove named fees on
 * OrderVM based on document flags and the passport date of birth, and RecalcFees ends by raising
 * the document-changed event. The legal and abstract lookups copy matching properties from the
 * chosen lookup rows onto new legal entries, give each the next sequence number, and store it
 * through AddDocLegalsToDb.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using Landmark.Wpf.Client.ViewModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using Unity;
using System.IO;
using Landmark.Wpf.Client.Events;
using Telerik.Windows.Controls;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Wpf.Client.ViewModels.Search;
using Telerik.Windows.Documents.Fixed.Model.Graphics;
using System.ServiceModel;
using System.Windows.Threading;
using Telerik.Windows.Controls.RibbonView;
using System.Printing;
using Landmark.Wpf.Client.Views;
using Landmark.Wpf.Client.Views.Orders;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Telerik.Windows;
using Telerik.Windows.Documents.Flow.Model;
using Telerik.Windows.Documents.Spreadsheet.Formatting;
using Telerik.Windows.Documents.Spreadsheet.Model;
using Telerik.Documents.SpreadsheetStreaming;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders;
using Telerik.Windows.Documents.Spreadsheet.FormatProviders.OpenXml.Xlsx;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls.Internal;
using ExpressMath;
using ImageGear.Windows.Controls;
using Telerik.Windows.Data;
using Point = System.Windows.Point;
using DelegateCommand = Landmark.Wpf.Client.ViewModel.DelegateCommand;
using ViewModelBase = Landmark.Wpf.Client.ViewModel.ViewModelBase;
using Telerik.Windows.Controls.DataVisualization;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public partial class ViewModelIndexFields : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Forwards to the order view model held as the view's DataContext, and does nothing when
        /// either the view or its DataContext is null.
        /// </summary>
        public void CheckLegalsForExciseFees()
        {
            if (MyView == null || MyView.DataContext == null)
                return;
            ((ViewModelOrder)MyView.DataContext)?.CheckLegalsForExciseFees();
        }


        /// <summary>
        /// Each read of a command property builds a new command object around the method, so two
        /// reads of the same property return different instances.
        /// </summary>
        public ICommand ShowCurrentPaymentCommand
        {
            get
            {
                return (ICommand)(new DelegateCommand(ShowCurrentPayment));
            }
        }
                
        /// <summary>
        /// Forwards to the order view model, and returns without doing anything when no view is
        /// attached.
        /// </summary>
        public void ShowCurrentPayment()
        {
            if (MyView == null) return;
            ((ViewModelOrder)MyView.DataContext).ShowCurrentPayment();
        }

        public ICommand ShowMergedFormCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(ShowMergedForm));
            }
        }
         
        public ICommand AnnotateAndRecordCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(AnnotateAndRecord));
            }
        }

        public ICommand ConvertToImageCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(ConvertToImage));
            }
        }


        /// <summary>
        /// The getter reports the order view model's value, or Collapsed when there is no view. The
        /// setter ignores the assigned value and only raises the change notification, so assigning
        /// any value makes bindings read the getter again.
        /// </summary>
        public System.Windows.Visibility ConvertToImageVisibility
        {
            get
            {
                if (MyView == null) return System.Windows.Visibility.Collapsed;
                else return ((ViewModelOrder)MyView.DataContext).ConvertToImageVisibility;
            }
            set
            {
                RaisePropertyChanged(() => ConvertToImageVisibility);
            }
        }

        /// <summary>
        /// Forwards to the order view model's ConvertToImage, and returns without doing anything
        /// when no view is attached.
        /// </summary>
        public void ConvertToImage()
        {
            if (MyView == null) return;
            ((ViewModelOrder)MyView.DataContext).ConvertToImage();
        }

        /// <summary>
        /// Debounced so that repeated clicks do not start several merges. The bride and groom
        /// date-of-birth updates run before the merge is requested.
        /// </summary>
        public void ShowMergedForm()
        {
            // A call within five seconds of the last recorded merge is ignored. For example, a
            // merge recorded at second 10 blocks calls until second 15. The time is stored only
            // after the order view model's ShowMergedForm returns.
            if (_lastMergeTime.HasValue && _lastMergeTime.Value.AddSeconds(5) > DateTime.Now) return;
            if (MyView == null) return;
             
            BrideDOBUpdated();
            GroomDOBUpdated();

            ((ViewModelOrder)MyView.DataContext).ShowMergedForm("", false);
            _lastMergeTime = DateTime.Now;
        }

        public ICommand ShowScanDialogCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(ShowScanDialog));
            }
        }

        /// <summary>
        /// Forwards to the order view model, and returns without doing anything when no view is
        /// attached.
        /// </summary>
        public void ShowScanDialog()
        {
            if (MyView == null) return;
            ((ViewModelOrder)MyView.DataContext).ShowScanDialog();
        }

        /// <summary>
        /// Forwards to the order view model, and returns without doing anything when no view is
        /// attached.
        /// </summary>
        public void AnnotateAndRecord()
        {
            if (MyView == null) return;
            ((ViewModelOrder)MyView.DataContext).AnnotateAndRecord();
        } 


        /// <summary>
        /// The value is Visible only when ExpeditedService is true, and both null and false give
        /// Collapsed. Because the setter is empty, the value is recomputed from Doc on every read
        /// and reaches the UI only when a change notification is raised, as ShowHideExpditedForm
        /// does.
        /// </summary>
        public System.Windows.Visibility ExpditedFormVisible
        {
            get
            {
                Visibility Visible = Visibility.Collapsed;
                if (Doc.ExpeditedService.HasValue && Doc.ExpeditedService.Value == true)
                    Visible = Visibility.Visible;
 
                return Visible;
            }
            set
            {
                
            }
        }

        public System.Windows.Input.ICommand ManageSpecialHandlingFeeCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(ManageSpecialHandlingFee));
            }
        }

        public void ManageSpecialHandlingFee()
        {
            string SpecialHandlingFeeName = "PASSPORT SPECIAL HANDLING FEE";

            // The fee is added only when special handling is set and the fee is not already
            // present. When special handling is not set, the fee is removed.
            if (Doc.SpecialHandling.HasValue && Doc.SpecialHandling.Value == true && !OrderVM.HasFee(SpecialHandlingFeeName))
                OrderVM.AddFee(SpecialHandlingFeeName);
            else if (!(Doc.SpecialHandling.HasValue && Doc.SpecialHandling.Value == true))
                OrderVM.RemoveFee(SpecialHandlingFeeName);

        }

        public System.Windows.Input.ICommand ShowHideExpditedFormCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(ShowHideExpditedForm));
            }
        }

        public void ShowHideExpditedForm()
        {
            // The notification goes out first so the form's visibility follows the expedited flag.
            // The checks below read the getter again, which recomputes the value from Doc.
            RaisePropertyChanged(() => ExpditedFormVisible);
            string ExpeditedFeeName = "PASSPORT EXPEDITE FEE";

            // The expedite fee follows the expedited flag: it is added when the form is visible
            // and missing, and removed when the form is collapsed.
            if (ExpditedFormVisible == Visibility.Visible && !OrderVM.HasFee(ExpeditedFeeName))
                OrderVM.AddFee(ExpeditedFeeName);
            else if (ExpditedFormVisible != Visibility.Visible)
                OrderVM.RemoveFee(ExpeditedFeeName);

        }

        public System.Windows.Input.ICommand CoverPageCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(CoverPage));
            }
        }

        /// <summary>
        /// Fee recalculation runs first and raises the document-changed event. Then
        /// CoverPageChanged is published for this image view's GUID. This call fills the first pair
        /// of flags with true and Doc.CoverPage and leaves the second pair false.
        /// </summary>
        private void CoverPage()
        {
            RecalcFees();
            this.GetEvent<CoverPageChanged>().Publish(CoverPageEventArgs.Create(ImageView.GUID, true, Doc.CoverPage, false, false));
        }

        public System.Windows.Input.ICommand CoverPageLastPageCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(CoverPageLastPage));
            }
        }

        /// <summary>
        /// Mirrors CoverPage: it fills the second pair of flags with true and Doc.CoverPageLastPage
        /// and leaves the first pair false.
        /// </summary>
        private void CoverPageLastPage()
        {
            RecalcFees();
            this.GetEvent<CoverPageChanged>().Publish(CoverPageEventArgs.Create(ImageView.GUID, false, false, true, Doc.CoverPageLastPage));
        }

        public ICommand RecalcFeesCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(RecalcFees));
            }
        }

        /// <summary>
        /// Validates the order, then, for passport application documents only, keeps exactly the
        /// age-matching book and card fees in line with the two document flags. It finally raises
        /// the document-changed event.
        /// </summary>
        public void RecalcFees()
        {
            // Only validation is guarded by the OrderVM check; the fee calls further down use
            // OrderVM directly.
            if (OrderVM != null)

            OrderVM.DoValidate();

            // Documents of other types skip all passport fee handling and only get validation and
            // the change event.
            if (IsPassportApplicationDocument())
            {

                string BookOverFeeName = "PASSPORT BOOK FEE OVER 16";
                string BookUnderFeeName = "PASSPORT BOOK FEE 16 UNDER";
                string CardOverFeeName = "PASSPORT CARD FEE OVER 16";
                string CardUnderFeeName = "PASSPORT CARD FEE 16 UNDER";
                 

                // The flag is true when the sixteenth birthday lies now or ahead, and it selects
                // the 16-and-under fees. For example, a DOB ten years back plus 16 years lands six
                // years ahead, giving true. A DOB twenty years back gives false. A null DOB gives
                // false, so the over-16 fees apply.
                bool is16YearsOlder = Doc.PassportDOB.HasValue && Doc.PassportDOB.Value.AddYears(16) >= DateTime.Now;
                 
                // BitField8 drives the book fees. When it is null or false, both book fees are
                // removed.
                if (Doc.BitField8.HasValue && (bool)Doc.BitField8)
                {
                    // The age-matching fee is added and the other one removed. If the matching fee
                    // is already present, nothing changes in this branch, so an existing opposite
                    // fee is not touched. When the DOB moves across the boundary, the new fee is
                    // added and the old one is dropped together.
                    if (is16YearsOlder && !OrderVM.HasFee(BookUnderFeeName))
                    {
                        OrderVM.AddFee(BookUnderFeeName);
                        OrderVM.RemoveFee(BookOverFeeName); 
                    }
                    else if (!is16YearsOlder && !OrderVM.HasFee(BookOverFeeName))
                    {
                        OrderVM.AddFee(BookOverFeeName);
                        OrderVM.RemoveFee(BookUnderFeeName); 
                    }
 
                }
                else
                {
                    //remove the book fees
                    if (OrderVM.HasFee(BookOverFeeName))
                        OrderVM.RemoveFee(BookOverFeeName);

                    if (OrderVM.HasFee(BookUnderFeeName))
                        OrderVM.RemoveFee(BookUnderFeeName);

                }

                // I did not use the value of the chache checkbox price we are using the 16 years old fiels on birtday to determine which cashe is appliyable
                if (Doc.BitField9.HasValue && (bool)Doc.BitField9)
                {
                    if (is16YearsOlder && !OrderVM.HasFee(CardUnderFeeName))
                    {
                        OrderVM.AddFee(CardUnderFeeName);
                        OrderVM.RemoveFee(CardOverFeeName);
                    }
                    else if (!is16YearsOlder && !OrderVM.HasFee(CardOverFeeName))
                    {
                        OrderVM.AddFee(CardOverFeeName);
                        OrderVM.RemoveFee(CardUnderFeeName);
                    }
                }
                else
                {
                    if (OrderVM.HasFee(CardOverFeeName))
                        OrderVM.RemoveFee(CardOverFeeName);

                    if (OrderVM.HasFee(CardUnderFeeName))
                        OrderVM.RemoveFee(CardUnderFeeName);
                }
            }
            
             

            // Raised on every call, whether or not the document is a passport application.
            RaiseDocumentChangedEvent();
            
        }

        /// <summary>
        /// Forwards the document id to the order view model, and does nothing when the view or its
        /// DataContext is null.
        /// </summary>
        public void AskToPullInAmountForBond(long docID)
        {
            if (MyView == null || MyView.DataContext == null)
                return;
            ((ViewModelOrder)MyView.DataContext)?.AskToPullInAmountForBond(docID);
        }

        /// <summary>
        /// Reloads the document by id from the order service and rebuilds Doc from it. This
        /// replaces both _document and Doc, discarding any unsaved edits held in the old Doc.
        /// </summary>
        public void SetDoc(long Id)
        {
            _document = Main.Instance().OrderService.GetDocumentById(Id);
            Doc = _document.GetIndexField(null, null, false, "", "");
        }

        public string Test
        {
            get { return _test; }
            set
            {
                _test = value;
                RaisePropertyChanged(() => Test);
            }
        }

        public ICommand DoCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(DoIt));
            }
        }

        /// <summary>
        /// Assigning through the Test setter raises its change notification, so bound controls show
        /// "change".
        /// </summary>
        public void DoIt()
        {
            Test = "change";

        }

        public ICommand AddDirectNameCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(AddDirectName));
            }
        }

        /// <summary>
        /// Doc creates the name in the selected group. The name goes through
        /// ProcessNewNameForVerifyIndex before it becomes the current direct name, then the count
        /// binding is refreshed and the view scrolls to the DirectNames list.
        /// </summary>
        public void AddDirectName()
        {
            IndexNameField NewName = Doc.AddDirectName(SelectedGroup);

            ProcessNewNameForVerifyIndex(NewName);

            CurrentDirectName = NewName;
            RaisePropertyChanged(() => NumNames);
            ScrollIntoView("DirectNames");
        }


        public ICommand RemoveDirectNameCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(RemoveDirectName));
            }
        }
        /// <summary>
        /// Both selections are cleared so that neither still points at a removed name. Doc and
        /// NumNames are then re-announced so that lists and counts refresh.
        /// </summary>
        public void RemoveNames()
        {
            Doc.RemoveNames();
            CurrentReverseName = null;
            CurrentDirectName = null;
            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);
        }
        /// <summary>
        /// Clears only the direct names and their selection; reverse names and their selection stay
        /// as they are.
        /// </summary>
        public void RemoveDirectNames()
        {
            Doc.RemoveDirectNames();
            CurrentDirectName = null;
            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);
        }
        /// <summary>
        /// Clears only the reverse names and their selection; direct names stay as they are.
        /// </summary>
        public void RemoveReverseNames()
        {
            Doc.RemoveReverseNames();
            CurrentReverseName = null;
            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);
        }


        /// <summary>
        /// Removes the selected name, then selects the last remaining one, or null when the list is
        /// empty. For example, removing the second of three names leaves two and selects the entry
        /// at index 1.
        /// </summary>
        public void RemoveDirectName()
        {
            TraceLogging.LogInfo(" USER==>RemoveDirectName:", null, Doc.Document,null);
           

            Doc.RemoveDirectName(CurrentDirectName);
            if (Doc.DirectNames.Count > 0) CurrentDirectName = Doc.DirectNames[Doc.DirectNames.Count - 1];
            else CurrentDirectName = null;

            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);
        }
        public ICommand RemoveAllDirectNamesCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(RemoveAllDirectNames));
            }
        }

        /// <summary>
        /// Confirmation is asked only when there is something to delete. Answering No puts focus
        /// back in the direct name box and leaves the list untouched.
        /// </summary>
        private void RemoveAllDirectNames()
        {
            TraceLogging.LogInfo(" USER==>RemoveAllDirectNames:", null, Doc.Document, null);
            if (Doc.DirectNames.Count > 0)
            {
                if (adr.Show("Are you sure you want to delete ALL Direct Names?", "Confirm Delete All", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    FocusDirectNameBox(false);
                    return;
                }
            }
            // Each pass removes the current selection, then selects the new last entry and clears
            // the displayed full name. The list therefore shrinks from the selection and then from
            // the end until it is empty.
            while (Doc.DirectNames.Count > 0)
            {
                Doc.RemoveDirectName(CurrentDirectName);
                if (Doc.DirectNames.Count > 0) CurrentDirectName = Doc.DirectNames[Doc.DirectNames.Count - 1];
                else CurrentDirectName = null;
                DNFullName = null;
            }

            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);

        }
        public ICommand NameChangedCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(new Action<object>(NameChanged)));
            }
        }
        /// <summary>
        /// The parameter is not used. All names are rebuilt first, so the four refreshed
        /// properties, including both full-name displays, show the updated values.
        /// </summary>
        public void NameChanged(object param)
        {
            Doc.UpdateAllNames();
            RaisePropertyChanged(() => CurrentDirectName);
            RaisePropertyChanged(() => CurrentReverseName);
            RaisePropertyChanged(() => DNFullName);
            RaisePropertyChanged(() => RNFullName);
        }

        public ICommand AddReverseNameCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(AddReverseName));
            }
        }

        /// <summary>
        /// Same flow as AddDirectName, but for the reverse list: Doc creates the name, it is
        /// verified, selected, counted, and scrolled into the ReverseNames list.
        /// </summary>
        public void AddReverseName()
        {
            IndexNameField NewName = Doc.AddReverseName(SelectedGroup);

            ProcessNewNameForVerifyIndex(NewName);

            CurrentReverseName = NewName;
            RaisePropertyChanged(() => NumNames);
            ScrollIntoView("ReverseNames");
        }


        public ICommand RemoveReverseNameCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(RemoveReverseName));
            }
        }

        /// <summary>
        /// Uses the same selection rule as RemoveDirectName, applied to the reverse list.
        /// </summary>
        public void RemoveReverseName()
        {
            TraceLogging.LogInfo(" USER==>RemoveReverseName:", null, Doc.Document, null);

            Doc.RemoveReverseName(CurrentReverseName);
            if (Doc.ReverseNames.Count > 0) CurrentReverseName = Doc.ReverseNames[Doc.ReverseNames.Count - 1];
            else CurrentReverseName = null;
            RaisePropertyChanged(() => NumNames);
            RaisePropertyChanged(() => Doc);
        }
        public ICommand RemoveAllReverseNamesCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(RemoveAllReverseNames));
            }
        }

        /// <summary>
        /// Same confirmation and removal loop as RemoveAllDirectNames, but on reverse names;
        /// answering No puts focus back in the reverse name box.
        /// </summary>
        private void RemoveAllReverseNames()
        {
            TraceLogging.LogInfo(" USER==>RemoveAllReverseNames:", null, Doc.Document, null);
            if (Doc.ReverseNames.Count > 0)
            {
                if (adr.Show("Are you sure you want to delete ALL Reverse Names?", "Confirm Delete All", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    FocusReverseNameBox(false);
                    return;
                }
            }
            while (Doc.ReverseNames.Count > 0)
            {
                Doc.RemoveReverseName(CurrentReverseName);
                if (Doc.ReverseNames.Count > 0) CurrentReverseName = Doc.ReverseNames[Doc.ReverseNames.Count - 1];
                else CurrentReverseName = null;
                RNFullName = null;
            }

            RaisePropertyChanged(() => Doc);
            RaisePropertyChanged(() => NumNames);

        }
        public ICommand AddLegalCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(AddLegal));
            }
        }

        /// <summary>
        /// Creates a placeholder legal in the selected group and gives it the next sequence number.
        /// Sequences 1, 2 and 5 give 6, and an empty list gives 1, so gaps are never refilled.
        /// </summary>
        public void AddLegal()
        {
            IndexLegalField NewLegal = new IndexLegalField(SelectedGroup)
            {
            };
            NewLegal.DocLegal = "NEW LEGAL";
            if (Doc.Legals.Count == 0) NewLegal.Sequence = 1;
            else NewLegal.Sequence = Doc.Legals.Max(x => x.Sequence) + 1;
            Doc.Legals.Add(NewLegal);
            // Selects the entry at the end of Legals, where the new legal was just added.
            CurrentLegal = Doc.Legals[Doc.Legals.Count - 1];
        }

        public ICommand LookupLegalCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(LookupLegal));
            }
        }

        /// <summary>
        /// Read-only mode blocks lookups. When abstracts are enabled, the abstract search replaces
        /// the legal search entirely.
        /// </summary>
        private void LookupLegal()
        {
            if (ReadOnly)
                return;
            if (ShowAbstractLookup)
            {
                LookupAbstract();
                return;
            }
            if (ShowLegalLookup)
            {
                LegalSearchParms _search = new LegalSearchParms();
                _search.AllowMultiSelect = true;
                // The search dialog returns the parameters object with the user's selection filled
                // in, and multi-select lets several lookups become legals in one pass.
                _search = NavigationController.ShowLegalSearch(_search);
                // When the search comes back without a lookup, nothing is added and the excise-fee
                // check is skipped.
                if (_search.LegalLookup != null)
                {
                    foreach (DocumentLegalLookup _legalLookup in _search.SelectedLegalLookups)
                    {
                        IndexLegalField l = new IndexLegalField(SelectedGroup)
                        {
                            SUBID = "1",

                        };
                        l.DocumentLegalLookupID = _legalLookup.Id;
                        // Properties are matched by exact name between the lookup row and the new
                        // legal. Names found on only one side are ignored.
                        PropertyInfo[] propertyInfos = typeof(DocumentLegalLookup).GetProperties();
                        PropertyInfo[] copy_propertyInfos = l.GetType().GetProperties();

                        // TextField1, TextField2 and TextField3 are never copied; the names are
                        // compared trimmed and in lower case.
                        foreach (var prop in copy_propertyInfos.Where(x => !(x.Name.NullSafeTrimToLower() == "textfield1" || x.Name.NullSafeTrimToLower() == "textfield2" || x.Name.NullSafeTrimToLower() == "textfield3")))
                        {
                            var sourcePropInfo = propertyInfos.FirstOrDefault(z => z.Name == prop.Name);
                            if (sourcePropInfo != null)
                            {
                                // Only nullable-bool and string properties are copied; properties
                                // of any other type keep their constructed values.
                                if (sourcePropInfo.PropertyType == typeof(Nullable<bool>) || sourcePropInfo.PropertyType == typeof(string))
                                {
                                    var sourceValue = sourcePropInfo.GetValue(_legalLookup);
                                    var targetValue = prop.GetValue(l);
                                    if (sourcePropInfo.PropertyType == typeof(Nullable<bool>))
                                    {
                                        //always copy values over for the checkboxes. seems like lots are null
                                        prop.SetValue(l, sourceValue);
                                    }
                                    else
                                    {
                                        // Strings only fill blanks. Because SUBID is preset to
                                        // "1", a SUBID value on the lookup, if it has one, does
                                        // not replace it, while an empty target takes any
                                        // non-blank source text.
                                        string targetText = Convert.ToString(targetValue);
                                        string sourceText = Convert.ToString(sourceValue);
                                        if (string.IsNullOrWhiteSpace(targetText) && (!string.IsNullOrWhiteSpace(sourceText)))
                                        {
                                            // copy over the source value to the doc legal

                                            prop.SetValue(l, sourceText);
                                        }
                                    }
                                }
                            }
                        }

                        // The sequence is computed for each item from Doc.Legals as it stands at
                        // that moment, using the same max-plus-one rule as AddLegal.
                        if (Doc.Legals.Count == 0) l.Sequence = 1;
                        else l.Sequence = Doc.Legals.Max(x => x.Sequence) + 1;

                        // The workflow is marked as an add before each legal is handed to
                        // AddDocLegalsToDb.
                        _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eAdd;
                        AddDocLegalsToDb(l);
                    }
                    // The excise-fee check runs once, after all selected lookups have been stored.
                    CheckLegalsForExciseFees();
                }
            }
        }

        /// <summary>
        /// Returns false whenever abstracts are shown, so the two lookups never both apply.
        /// Reaching the return means ShowAbstract is false, so the result follows
        /// ShowLegalLookupSearch.
        /// </summary>
        public bool ShowLegalLookup
        {
            get
            {
                if (ShowAbstractLookup)
                    return false;
                return Main.Instance().GetSettingValue.ShowLegalLookupSearch || Main.Instance().GetSettingValue.ShowAbstract;
            }
        }
        /// <summary>
        /// Read from the application settings on every access, with no caching.
        /// </summary>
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
                return (ICommand)(new SimpleDelegateCommand(LookupAbstract));
            }
        }

        /// <summary>
        /// Works like the legal lookup: the same property copying and sequence rules, plus a
        /// legal-group template check for each legal. After the loop it runs the group-entry
        /// editing and one more store of the current legal.
        /// </summary>
        private void LookupAbstract()
        {

            if (!ShowAbstractLookup)
                return;

            AbstractSearchParms _search = new AbstractSearchParms();
            _search.AllowMultiSelect = true;
            _search = NavigationController.ShowAbstractSearch(_search);
            if (_search.LegalLookup != null)
            {
                IndexLegalField doclegal = null;
                foreach (DocumentLegalLookup _legalLookup in _search.SelectedLegalLookups)
                {
                    doclegal = new IndexLegalField(SelectedGroup)
                    {
                        SUBID = "1"
                    };
                    doclegal.DocumentLegalLookupID = _legalLookup.Id;
                    PropertyInfo[] propertyInfos = typeof(DocumentLegalLookup).GetProperties();
                    PropertyInfo[] copy_propertyInfos = doclegal.GetType().GetProperties();

                    foreach (var prop in copy_propertyInfos.Where(x => !(x.Name.NullSafeTrimToLower() == "textfield1" || x.Name.NullSafeTrimToLower() == "textfield2" || x.Name.NullSafeTrimToLower() == "textfield3")))
                    {
                        var sourcePropInfo = propertyInfos.FirstOrDefault(z => z.Name == prop.Name);
                        if (sourcePropInfo != null)
                        {
                            if (sourcePropInfo.PropertyType == typeof(Nullable<bool>) || sourcePropInfo.PropertyType == typeof(string))
                            {
                                var sourceValue = sourcePropInfo.GetValue(_legalLookup);
                                var targetValue = prop.GetValue(doclegal);
                                if (sourcePropInfo.PropertyType == typeof(Nullable<bool>))
                                {
                                    //always copy values over for the checkboxes. seems like lots are null
                                    prop.SetValue(doclegal, sourceValue);
                                }
                                else
                                {
                                    string targetText = Convert.ToString(targetValue);
                                    string sourceText = Convert.ToString(sourceValue);
                                    if (string.IsNullOrWhiteSpace(targetText) && (!string.IsNullOrWhiteSpace(sourceText)))
                                    {
                                        // copy over the source value to the doc legal

                                        prop.SetValue(doclegal, sourceText);
                                    }
                                }
                            }
                        }
                    }

                    if (Doc.Legals.Count == 0) doclegal.Sequence = 1;
                    else doclegal.Sequence = Doc.Legals.Max(x => x.Sequence) + 1;

                    // Attaches a legal-group template when the lookup carries a matching code;
                    // this must run before the legal is stored.
                    CheckToSetLegalGroup(_legalLookup, doclegal);
                    _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eAdd;
                    AddDocLegalsToDb(doclegal);

                    
                }

                // The excise check, group-entry editing and abstract count refresh run once, after
                // all selected rows are stored.
                CheckLegalsForExciseFees();

                EditLegalGroupEntry();
                RaisePropertyChanged(() => NumAbstracts);

                // The count is taken before CurrentLegal is stored. If storing grows the list, for
                // example from 4 to 5, index 3 (the last entry before that add) is selected, its
                // legal group is removed, and the same index is selected again after
                // RemoveLegalGroup runs.
                int legalCount = Doc.Legals.Count;
                _DocLegalAddEditDuplicateWorkflow = DocLegalAddEditDuplicateWorkflow.eAdd;
                AddDocLegalsToDb(CurrentLegal);
                if (legalCount < Doc.Legals.Count)
                {
                    CurrentLegal = Doc.Legals[legalCount - 1];
                    RemoveLegalGroup();
                    CurrentLegal = Doc.Legals[legalCount - 1];
                }
            }
        }


        /// <summary>
        /// Every guard returns without changing the legal. That happens when abstracts are off,
        /// when there is no lookup, when its details are null or empty, or when TextField24 holds
        /// no code.
        /// </summary>
        private void CheckToSetLegalGroup(DocumentLegalLookup lookup, IndexLegalField legal)
        {
            if (!ShowAbstractLookup)
                return;

            if(lookup==null)
               return;

            if (lookup.DocumentLegalLookupDetails == null)
                return;

            if (lookup.DocumentLegalLookupDetails.Count==0)
                return;

            string LookupCode = lookup.TextField24;
            if (LookupCode.IsEmpty())
                return;

            // The code is matched, trimmed and case-insensitively, against legal-group template
            // document types. A type with Id 0 is treated as not found.
            DocumentType doctype = Main.DocumentTypes.FirstOrDefault(t => t.DocCategory == DocTypeCategory.LegalGroupTemplate && t.Code.NullSafeTrimToLower() == LookupCode.NullSafeTrimToLower());
            if (doctype == null || doctype.Id == 0)
                return;
            // The cached group fields are cleared before the legal receives the template's id,
            // formula and type, so they are rebuilt for the new template.
            _groupLegalFields = null;
            // fill in group data 
            legal.TemplateId = doctype.Id;
            legal.TemplateFormula = doctype.DocLegalFormula;
            legal.TemplateDocType = doctype;
        }
        public ICommand TestTCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(Testt));
            }
        }

        List<DocumentTypeField> _allDocFields;
        /// <summary>
        /// Reads Main.DocumentTypeFields on first access and then keeps that same list reference
        /// for later reads.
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
        public void Testt()
        {

            DocumentType dt = Main.GetDocumentTypeByID(_doc.DocumentTypeID);
            foreach (DocumentTypeField f in Main.DocumentTypeFields.Where(x => x.DocumentTypeId == _doc.DocumentTypeID).OrderBy(t=>t.DisplayOrder))
            {
                if (f.RequiredForRecording)
                {

                }
            }


        }


        public ICommand IndexFieldScrollerSizeChangedCommand
        {
            get
            {
                return (ICommand)(new SimpleDelegateCommand(IndexFieldScrollerSizeChanged));
            }
        }

        /// <summary>
        /// Whenever the index field scroller resizes, the transaction nav bar's active item count
        /// is set back to zero if it is above zero.
        /// </summary>
        public void IndexFieldScrollerSizeChanged()
        {

            if (MyView != null)
            {
                if (MyView.transactionNavBar.ActiveItemsCount > 0)
                    MyView.transactionNavBar.ActiveItemsCount = 0;
            }
        }

        /// <summary>
        /// The bound parameter is a nullable document type id. The Changed variant passes true as
        /// the second argument and the Lost variant passes false, and both pass false as the third.
        /// </summary>
        public ICommand DocumentTypeChangedCommand
        {
            get
            {
                return (ICommand)(new DelegateCommand<long?>(x => DocumentTypeChanged(x, true, false)));
            }
        }
        public ICommand DocumentTypeChangedLostCommand
        {
            get
            {
                return (ICommand)(new DelegateCommand<long?>(x => DocumentTypeChanged(x, false, false)));
            }
        }
        /// <summary>
        /// Same pairing as above, but routed to DocumentTypebChanged with only the true or false
        /// flag.
        /// </summary>
        public ICommand DocumentTypebChangedCommand
        {
            get
            {
                return (ICommand)(new DelegateCommand<long?>(x => DocumentTypebChanged(x, true)));
            }
        }
        public ICommand DocumentTypebChangedLostCommand
        {
            get
            {
                return (ICommand)(new DelegateCommand<long?>(x => DocumentTypebChanged(x, false)));
            }
        }
        private bool hasPassportDOBBeenAcknowledged { get; set; }
        private bool _hasPassportDOBUnder16BeenAcknowledged { get; set; }
    }
}
