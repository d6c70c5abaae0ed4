/*
 * Backs an indexing panel. It checks the validation state of its bound controls, routes OCR
 * results into fields, and turns control events and keyboard shortcuts into calls or commands on a
 * ViewModelIndexFields. It also moves focus among the document-type lists and a fallback element.
 * The constructor creates the view model with this view before InitializeComponent, then
 * subscribes OCRRaised to the OCRSelection event through the shared service container. Validity
 * checks and error lists come from recursive walks of the visual tree run through
 * Dispatcher.Invoke, so callers on other threads get results computed on the UI thread. Many
 * members read the ViewModel property, whose getter hands this view back to the view model on each
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;

using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Landmark.Wpf.Client.ImageViewer;
using ImageGear.Core;
using Landmark.Wpf.Client.Services.Container;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule;
using Landmark.Wpf.Client.Events;
using Microsoft.Practices.Prism.Events;
using System.Windows.Media.Effects;
using Landmark.Domain.MainModule.Entities;
using ImageGear.Formats;
using ImageGear.Formats.Office;
using ImageGear.Windows.Controls;
using Landmark.Chat;
using CefSharp;
using Landmark.ServiceAgents;
using System.Windows.Automation;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Index
{
    using Main = Landmark.Wpf.Client.Main;
    /// <summary>
    /// Interaction logic for IndexFieldsView.xaml
    /// </summary>
    public partial class IndexFieldsView : UserControl, IDisposable
    {
        /// <summary>
        /// Tags whose elements may carry validation errors and still pass IsValid, when the view
        /// model's VerifyNames accepts that tag.
        /// </summary>
        List<string> _namesList = new List<string> { "DirectNames", "ReverseNames" };
        public void SetSearchMode()
        {
            // Builds a dark background from a hex color and sets the MainColor resource to white;
            // SetPrintFriendlyMode is the counterpart with a white background and black MainColor.
            // Freezing makes the brush read-only, which WPF allows to be shared across threads.
            BrushConverter bc = new BrushConverter();
            Brush newBackground = (Brush)bc.ConvertFrom("#FF334959");
            newBackground.Freeze();
            this.Background = newBackground;
            this.Resources["MainColor"] = Brushes.White;
        }
        public void SetPrintFriendlyMode()
        {
            BrushConverter bc = new BrushConverter();
            Brush newBackground = Brushes.White;
            newBackground.Freeze();
            this.Background = newBackground;
            this.Resources["MainColor"] = Brushes.Black;
        }
        /// <summary>
        /// Collects every logical descendant of parent that is a T, depth-first with a parent
        /// before its children. Matches are still searched below, so nested T elements all appear.
        /// </summary>
        public static List<T> GetLogicalChildCollection<T>(object parent) where T : DependencyObject
        {
            List<T> logicalCollection = new List<T>();
            GetLogicalChildCollection(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }

        private static void GetLogicalChildCollection<T>(DependencyObject parent, List<T> logicalCollection) where T : DependencyObject
        {
            // The logical tree can hold plain objects such as strings; only DependencyObject
            // children are added or descended into.
            IEnumerable children = LogicalTreeHelper.GetChildren(parent);

            foreach (object child in children)
            {
                if (child is DependencyObject)
                {
                    DependencyObject depChild = child as DependencyObject;
                    if (child is T)
                    {
                        logicalCollection.Add(child as T);
                    }

                    GetLogicalChildCollection(depChild, logicalCollection);
                }
            }
        }
        /// <summary>
        /// Runs IsValid over the whole view on the UI thread and inverts the result, so true means
        /// at least one element failed the check.
        /// </summary>
        public bool HasErrors()
        {
            bool result = false;
            Dispatcher.Invoke(() => result = IsValid(this));
            return !result;
        }
        /// <summary>
        /// Gathers the error messages of every element in the visual tree, on the UI thread; an
        /// empty list means no binding reports an error.
        /// </summary>
        public List<string> GetErrors()
        {
            List<string>  list = new List<string>();
            Dispatcher.Invoke(() => GetErrors(this, ref list));
            return list;
        }
        /// <summary>
        /// Cache for IgnoreNameCheck, null until its first read.
        /// </summary>
        bool? _ignoreNameCheck;
        /// <summary>
        /// Depth-first check of obj and its visual descendants. An element with no errors passes
        /// only if all its children pass, and the first failing child stops the walk.
        /// </summary>
        private bool IsValid(DependencyObject obj)
        {
            // Validate all the bindings on the children
            if (Validation.GetErrors(obj).Count <= 0)
            { 
                DependencyObject child = null;

                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    child = VisualTreeHelper.GetChild(obj, i);

                    if (child != null && !IsValid(child)) { return false; }
                }
            }
            else
            {
                // An element with errors still passes when its Tag is in _namesList and
                // VerifyNames(tag) returns true, or else when IgnoreNameCheck is set. In both
                // cases its children are not visited. Example: a box tagged "ReverseNames" that
                // has an error passes if VerifyNames("ReverseNames") is true.
                var el = obj as FrameworkElement;
                if (el != null && el.Tag != null && _namesList.Contains(el.Tag.ToString()) && ViewModel != null && ViewModel.VerifyNames(el.Tag.ToString()))
                { }
                else
                {
                    if (!IgnoreNameCheck) return false;
                }
            }


            return true;
        }
        /// <summary>
        /// Read once from the settings and then cached. The index/verify setting applies when the
        /// view model is in index or verifying mode at the first read, and the general setting
        /// otherwise. Later mode changes leave the cached value as it is.
        /// </summary>
        bool IgnoreNameCheck
        {
            get
            {

                if (!_ignoreNameCheck.HasValue)
                {
                    if (ViewModel.IndexMode || ViewModel.VerifyingMode)
                        _ignoreNameCheck = Main.Instance().GetSettingValue.GetIgnoreNameCountCheckDuringIndexVerify();
                    else
                        _ignoreNameCheck = Main.Instance().GetSettingValue.GetIgnoreNameCountCheck();
                }
                return _ignoreNameCheck.Value;
            }

        }
        /// <summary>
        /// Queue, Search, VerifyMode and AllowEditing pass through to the view model; without one
        /// they read false and writes are dropped.
        /// </summary>
        public bool Queue
        {
            get { if (ViewModel != null) return ViewModel.Queue; return false; }
            set { if (ViewModel != null) ViewModel.Queue = value; }
        }
        public bool Search
        {
            get { if (ViewModel != null) return ViewModel.Search; return false; }
            set { if (ViewModel != null) ViewModel.Search = value; }
        }
        /// <summary>
        /// The same visual-tree walk as IsValid, but it visits every element and never stops early.
        /// Convert.ToString turns a null ErrorContent into an empty string.
        /// </summary>
        private void GetErrors(DependencyObject obj, ref List<string> list)
        {
            System.Collections.ObjectModel.ReadOnlyObservableCollection<ValidationError> errors = Validation.GetErrors(obj);
            if (errors.Count > 0)
            {
                list.AddRange(errors.Select(x => Convert.ToString(x.ErrorContent)));
            }

            DependencyObject child = null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                child = VisualTreeHelper.GetChild(obj, i);
                GetErrors(child, ref list);
            }
       
        }
        /// <summary>
        /// Pushes the value of the first element tagged "DisplayNameValidation" back to its source,
        /// on the UI thread.
        /// </summary>
        public void UpdateDisplayNameValidation()
        {
            Dispatcher.Invoke(()=>UpdateDisplayNameValidation(this));
        }
        /// <summary>
        /// Depth-first search under obj for an element tagged "DisplayNameValidation". Its
        /// RadNumericUpDown.Value binding is updated to the source, which runs that binding's
        /// validation, and the search ends with true. False means no such element was found,
        /// including when obj is null.
        /// </summary>
        public bool UpdateDisplayNameValidation(DependencyObject obj)
        {

            // Validate all the bindings on the children
            if (obj != null)
            {
                DependencyObject child = null;
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    child = VisualTreeHelper.GetChild(obj, i);
                    var el = child as FrameworkElement;
                    if (el != null && el.Tag != null && el.Tag.ToString() == "DisplayNameValidation")
                    {
                        el.GetBindingExpression(RadNumericUpDown.ValueProperty).UpdateSource();
                        return true;
                    }
                    if (child != null && UpdateDisplayNameValidation(child)) { return true; }
                }
            }
            return false;
        }
        /// <summary>
        /// Each read calls SetIndexFieldView(this) on the view model before returning it, so the
        /// view model is handed this view whenever any member uses it. Returns null when the data
        /// context is not a ViewModelIndexFields.
        /// </summary>
        public ViewModelIndexFields ViewModel
        {
            get
            {
                if (this.DataContext != null && this.DataContext is ViewModelIndexFields)
                    (this.DataContext as ViewModelIndexFields).SetIndexFieldView(this);
                return this.DataContext as ViewModelIndexFields;
            }
        }


        public bool VerifyMode
        {
            get
            {
                return ViewModel != null ? ViewModel.VerifyingMode : false;
            }
            set
            {
                if (ViewModel != null)
                {
                    ViewModel.VerifyingMode = value;
                }
            }
        }

        public bool AllowEditing
        {
            get
            {
                return ViewModel != null ? ViewModel.AllowEditing : false;
            }
            set
            {
                if (ViewModel != null)
                {
                    ViewModel.AllowEditing = value;
                }
            }
        }

        /// <summary>
        /// Acts on an OCR result only when it comes from the image viewer of this view's view
        /// model. Text goes into the TextBox that Main.Instance() holds as focused; parcel IDs and
        /// case numbers go to the view model. Any exception ends the handler without a message.
        /// </summary>
        public void OCRRaised(OCREventArgs value)
        {
            try
            {
                if (value.ViewerGUID == ViewModel.ImageView.GUID)
                {
                    // The remembered focused element, not the live keyboard focus; Control_KeyDown
                    // sets it before moving focus into a menu.
                    IInputElement focusedElement = Main.Instance().FocusedElement;

                    if (value.Type == OCREventArgs.OCRType.Text)
                    {
                   
                        if (focusedElement != null)
                        {

                           
                            var textCont = focusedElement as TextBox;
                            if (textCont != null)
                            {
                                DocumentTypeField dtf = textCont.DataContext as DocumentTypeField;
                                if (dtf != null)
                                {
                                    // A FieldSize of zero or less means no limit. Example: with
                                    // FieldSize 10 and 14 OCR characters, the user is told and the
                                    // data is cut with Left(10) before it is trimmed and written.
                                    int fieldsize = dtf.FieldSize;
                                    if (fieldsize > 0)
                                    {
                                        if (value.Data.Length > fieldsize)
                                        {
                                            new MessageBoxService().Show("You are trying to put too much OCR Data into the Document Field: " + dtf.Prompt + " which only allows " + fieldsize + " characters.\r\nThe remaining characters have been truncated to fit.", "Document Field Size Limit Reached", null);
                                            value.Data = value.Data.Left(fieldsize);
                                        }
                                    }
                                }
                            }
                            // Runs whether or not the box had a DocumentTypeField, so a box
                            // without one gets the whole trimmed text with no size check.
                            if (focusedElement is TextBox)
                                (focusedElement as TextBox).Text = value.Data.Trim();
                        }
                    }
                    if (value.Type == OCREventArgs.OCRType.ParcelID)
                    {
                        // The limit comes from the legal field named "Parcelid"; the same
                        // truncate-then-trim steps apply, and the value goes to SetParcelID
                        // instead of a box.
                        int fieldsize = IndexField.GetLegalFieldSize("Parcelid");
                        if (fieldsize > 0)
                        {
                            if (value.Data.Length > fieldsize)
                            {
                                new MessageBoxService().Show("You are trying to put too much OCR Data into the Document Field: Parcel ID which only allows " + fieldsize + " characters.\r\nThe remaining characters have been truncated to fit.", "Document Field Size Limit Reached", null);
                                value.Data = value.Data.Left(fieldsize);
                            }
                        }
                        // Trimming happens after truncation, so leading or trailing spaces count
                        // toward the limit.
                        ViewModel.SetParcelID(value.Data.Trim());
                    }

                    if (value.Type == OCREventArgs.OCRType.CaseNumber)
                    {
                        // Same steps as the parcel ID branch, using the "CaseNumber" field size
                        // and SetCaseNumber.
                        int fieldsize = IndexField.GetLegalFieldSize("CaseNumber");
                        if (fieldsize > 0)
                        {
                            if (value.Data.Length > fieldsize)
                            {
                                new MessageBoxService().Show("You are trying to put too much OCR Data into the Document Field: CaseNumber which only allows " + fieldsize + " characters.\r\nThe remaining characters have been truncated to fit.", "Document Field Size Limit Reached", null);
                                value.Data = value.Data.Left(fieldsize);
                            }
                        }
                        ViewModel.SetCaseNumber(value.Data.Trim());
                    }
                }
            }
            catch
            {
                 
            }
        }
        /// <summary>
        /// Set by the first Dispose so that later calls do nothing.
        /// </summary>
        bool disposed = false;
        public IndexFieldsView()
        {
            // The data context is set before InitializeComponent so XAML bindings resolve against
            // the view model from the start.
            DataContext = new ViewModelIndexFields(this);
            InitializeComponent();
            // In the designer the service container is not used, so no OCR subscription is made.
            if (!NavigationController.IsInDesignMode)
            {
           
                this.GetEvent<OCRSelection>().Subscribe(OCRRaised);

            }
        }


        /// <summary>
        /// Resolved from ServiceContainer.Instance on each read rather than stored.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return GetService<IEventAggregator>();
            }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

       
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }


        /// <summary>
        /// Only an explicit Dispose (disposing true) unhooks Control_KeyDown and clears the data
        /// context, which also makes ViewModel return null from then on.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                this.PreviewKeyDown -= Control_KeyDown;
                this.DataContext = null;
            }
            disposed = true;
        }

        #region IDisposable Implementation


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        public IndexField Doc
        {
            get { return (IndexField)GetValue(DocProperty); }
            set { SetValue(DocProperty, value); }
        }
        /// <summary>
        /// Doc is a plain dependency property with a null default and no callbacks.
        /// </summary>
        public static readonly DependencyProperty DocProperty =
            DependencyProperty.Register("Doc", typeof(IndexField), typeof(IndexFieldsView),
            new UIPropertyMetadata(null, null));


        public string NumNames
        {
            get { return (string)GetValue(NumNamesProperty); }
            set { SetValue(NumNamesProperty, value); }
        }
        /// <summary>
        /// The coerce callback returns the value unchanged, so any string, null included, is
        /// accepted as is.
        /// </summary>
        public static readonly DependencyProperty NumNamesProperty =
            DependencyProperty.Register("NumNames", typeof(string), typeof(IndexFieldsView),
            new UIPropertyMetadata(null, null, ExCoerceValueCallBack2));

        private static void OnNumNamesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewModelIndexFields panel = (ViewModelIndexFields)((IndexFieldsView)d).DataContext;
            if (panel != null && panel.Doc != null)
            {
                panel.Doc.NameCount = (int)e.NewValue;
            }
        }

        private static object ExCoerceValueCallBack2(DependencyObject d, object value)
        {
            return value;
        }

        /// <summary>
        /// Opening a list gives it keyboard focus, so a pick made with the mouse passes the focus
        /// test in DocumentTypeChanged and runs the selection command.
        /// </summary>
        private void cboDocumentTypes_DropDownOpened(object sender, EventArgs e)
        {
            cboDocumentTypes.Focus();
        }

        private void cboDocumentTypesb_DropDownOpened(object sender, EventArgs e)
        {
            cboDocumentTypesb.Focus();
        }

        /// <summary>
        /// Runs a view model command from an event of a view's control, as far as the command can run now.
        /// </summary>
        public static void RunCommand(ICommand command, object parameter = null)
        {
            // A null command, or one whose CanExecute returns false, is skipped; the same
            // parameter goes to both CanExecute and Execute.
            if (command != null && command.CanExecute(parameter))
                command.Execute(parameter);
        }

        /// <summary>
        /// Selection passes true and losing focus passes false; DocumentTypeChanged uses this flag
        /// both to test focus and to choose the command.
        /// </summary>
        private void DocumentTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DocumentTypeChanged((System.Windows.Controls.Primitives.Selector)sender, true);
        }

        private void DocumentTypes_LostFocus(object sender, RoutedEventArgs e)
        {
            DocumentTypeChanged((System.Windows.Controls.Primitives.Selector)sender, false);
        }

        /// <summary>
        /// A type picked in the list the user is on is a selection; leaving the list commits the type. A selection the
        /// view makes itself (loading a document) runs nothing. The blind-key list has commands of its own.
        /// </summary>
        private void DocumentTypeChanged(System.Windows.Controls.Primitives.Selector combo, bool selection)
        {
            // For a selection the list must hold keyboard focus; for a lost-focus event it must no
            // longer hold it, so focus moving between the list's own parts is ignored. Example: a
            // type chosen by code while focus is elsewhere fails this test and runs no command.
            if (combo.IsKeyboardFocusWithin != selection || ViewModel == null)
                return;
            // cboDocumentTypes maps to the DocumentType commands and the other list to the
            // DocumentTypeb ones. The parameter is the selected DocumentType's Id, or null when
            // nothing, or something other than a DocumentType, is selected.
            ICommand command = combo == cboDocumentTypes
                ? (selection ? ViewModel.DocumentTypeChangedCommand : ViewModel.DocumentTypeChangedLostCommand)
                : (selection ? ViewModel.DocumentTypebChangedCommand : ViewModel.DocumentTypebChangedLostCommand);
            RunCommand(command, (combo.SelectedItem as DocumentType)?.Id);
        }

        // Leaving a name box enters the typed name (false: the box lost focus) and renumbers the names.
        private void txtDirectName_LostFocus(object sender, RoutedEventArgs e)
        {
            RunCommand(ViewModel?.DirectNamesAutoCompleteLostFocusCommand, false);
            RunCommand(ViewModel?.NameChangedCommand);
        }

        private void txtReverseName_LostFocus(object sender, RoutedEventArgs e)
        {
            RunCommand(ViewModel?.ReverseNamesAutoCompleteLostFocusCommand, false);
            RunCommand(ViewModel?.NameChangedCommand);
        }

        // An edited legal row is kept: the document is raised again and the legals' excise fees checked.
        private void LegalsGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            // Cancelled edits run nothing.
            if (e.EditAction == DataGridEditAction.Commit)
                RunCommand(ViewModel?.TriggerUpdateDocAndCheckExciseFeesCommand);
        }

        /// <summary>
        /// Exposes the two document-type lists as plain objects to code outside the view.
        /// </summary>
        public object cboDocumentTypes_binding
        {
            get { return cboDocumentTypes; }
        }

        public object cboDocumentTypesb_binding
        {
            get { return cboDocumentTypesb; }
        }

        /// <summary>
        /// With no view model, focus goes to the main list. With one that is enabled and has
        /// indexing enabled, it goes to the blind-key list when that list is visible and to the
        /// main list otherwise. In every other case it goes to AltFocus.
        /// </summary>
        public void SetProperFocus()
        {
            ViewModelIndexFields vm = null;
            if (this.DataContext != null)
                vm = this.DataContext as ViewModelIndexFields;
            if (vm == null || vm != null && vm.IsEnabled && vm.IndexingIsEnabled)
            {
                if(vm != null && vm.BlindKeyDocumentTypesComboVisibility == Visibility.Visible)
                    cboDocumentTypesb.Focus();
                else
                    cboDocumentTypes.Focus();
            }
            else
                AltFocus.Focus();

        }

        #endregion

        //PreviewKeyDown and KeyDown ... PreviewKeyDown captures keys  at the top most control first 
        public void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // Works in two stages. This chain tests modifiers with HasFlag, so extra held
            // modifiers still match, and covers menus, group adding, and Ctrl+Alt or Ctrl+Shift
            // printing. The switch further down runs only when nothing was handled and compares
            // the modifiers exactly. A key already marked handled goes through neither stage.
            if (e.Handled)
            {

            }
            else if (e.Key == Key.J && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Alt))
            {
                e.Handled = true;
                // Ctrl+Alt+J toggles the order view's options. When its menu ends up open, the
                // current keyboard focus is remembered in Main.Instance() before focus moves into
                // the menu. When it closes, SetProperFocus puts focus back on a document-type list
                // or AltFocus.
                ViewModel.OrderVM.MyOrderView1.ToggleShowOptions();

                if (ViewModel.OrderVM.MyOrderView1.docToolsMenu.IsSubmenuOpen) { Main.Instance().FocusedElement = Keyboard.FocusedElement;ViewModel.OrderVM.MyOrderView1.FocusOptions(this); }
                else { SetProperFocus(); }
            }
            else if (e.Key == Key.G && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Alt))
            {
                e.Handled = true;
                // Ctrl+Alt+G does the same for the view model's own options menu.
                ViewModel.ToggleShowOptions();

                if (ViewModel.IsOptionsMenuOpen) { Main.Instance().FocusedElement = Keyboard.FocusedElement; ViewModel.FocusOptions(this); }
                else { SetProperFocus(); }
            }
            else if (e.Key == Key.G && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift)) { }
            else if (e.Key == Key.W && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift)) { }
            else if (e.Key == Key.W && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control)) { e.Handled = true; ViewModel.AddGroup(); return; }
            else if (e.Key == Key.I && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Alt))
            {
                e.Handled = true;
                ViewModel.ToggleShowImageOptions();

                if (ViewModel.IsImageOptionsMenuOpen) { Main.Instance().FocusedElement = Keyboard.FocusedElement; ViewModel.FocusImageOptions(this); }
                else { SetProperFocus(); }
            }
            else
            {
                // Reached only when no earlier branch matched. Ctrl+Alt with B, P, K, M or T
                // changes brightness or prints, and Ctrl+Shift+P prints all documents; other keys
                // stay unhandled.
                if (e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Alt))
                {
                    switch (e.Key)
                    {
                        case Key.B:
                            e.Handled = true;
                            ViewModel.ChangeBrightness();
                            break;
                        case Key.P:
                            e.Handled = true;
                            ViewModel.PrintDocument();
                            break;
                        case Key.K:
                            e.Handled = true;
                            ViewModel.PrintDocumentCurrentPage();
                            break;
                        case Key.M:
                            e.Handled = true;
                            ViewModel.PrintDocumentMailLabel();
                            break;
                        case Key.T:
                            e.Handled = true;
                            ViewModel.PrintDocumentTransferFromLabel();
                            break;
                    }
                }
                if (e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control) && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Shift))
                { 
                    switch (e.Key)
                    {

                        case Key.P:
                            e.Handled = true;
                            ViewModel.PrintAllDocuments();
                            break;
                    }
                }
            }
            // Switching on the whole Modifiers value means, for example, that Shift+Left matches a
            // case but Ctrl+Shift+Left matches none.
            if (!e.Handled)
            {
                switch (e.KeyboardDevice.Modifiers)
                {
                    case ModifierKeys.Shift:

                        switch (e.Key)
                        {
                            // Shift keys drive the image viewer: F4 and F5 fit height and width,
                            // Left/Right and Home/End change pages, Up/Down move the page, and
                            // Prior/Next move to the top and bottom.
                            case Key.F4:
                                ViewModel.ImageControlFitHeight();
                                e.Handled = true;
                                break;
                            case Key.F5:
                                ViewModel.ImageControlFitWidth();
                                e.Handled = true;
                                break;
                            case Key.Left:
                                ViewModel.ImageControlGoToPreviousPage();
                                e.Handled = true;
                                break;
                            case Key.Right:
                                ViewModel.ImageControlGoToNextPage();
                                e.Handled = true;
                                break;
                            case Key.End:
                                ViewModel.ImageControlGoToLastPage();
                                e.Handled = true;
                                break;
                            case Key.Home:
                                ViewModel.ImageControlGoToFirstPage();
                                e.Handled = true;
                                break;
                            case Key.Up:
                                ViewModel.ImageControlMovePageUp();
                                e.Handled = true;
                                break;
                            case Key.Down:
                                ViewModel.ImageControlMovePageDown();
                                e.Handled = true;
                                break;
                            case Key.Prior:
                                ViewModel.ImageControlMoveTop();
                                e.Handled = true;
                                break;
                            case Key.Next:
                                ViewModel.ImageControlMoveBottom();
                                e.Handled = true;
                                break;
                        }
                        break;
                    case ModifierKeys.Control:

                        switch (e.Key)
                        {
                            // Ctrl+H shows the tooltip of the DocumentTypeField behind the element
                            // the key came from; it stays unhandled when there is no such field or
                            // its tooltip is empty.
                            case Key.H:
                                if (e.OriginalSource is FrameworkElement ele)
                                {
                                    DocumentTypeField docType = ele.DataContext as DocumentTypeField;
                                    if (docType != null && docType.TooltipNotEmpty)
                                    {
                                        ViewModel.ShowToolTip(docType.Tooltip);
                                        e.Handled = true;
                                    }
                                }
                                break;
                            case Key.P:
                                ViewModel.PrintDocumentLabel();
                                e.Handled = true;
                                break;
                            case Key.Prior:
                                ViewModel.ImageControlZoomInOut(true);
                                e.Handled = true;
                                break;
                            case Key.Next:
                                ViewModel.ImageControlZoomInOut(false);
                                e.Handled = true;
                                break;
                            case Key.T:
                                ViewModel.ImageShowTransferFormImageType();
                                e.Handled = true;
                                break;
                            case Key.N:
                                ViewModel.ImageShowNormalImageType();
                                e.Handled = true;
                                break;
                            case Key.F9:
                                ViewModel.ScanDuplex();
                                e.Handled = true;
                                break;
                            // OemOpenBrackets and Oem6 rotate the image left and right, and Oem5
                            // saves the rotation.
                            case Key.OemOpenBrackets:
                                ViewModel.ImageControlRotateImageLeft();
                                e.Handled = true;
                                break;
                            case Key.Oem6://],}
                                ViewModel.ImageControlRotateImageRight();
                                e.Handled = true;
                                break;
                            case Key.Oem5:
                                ViewModel.ImageControlSaveRotate();
                                e.Handled = true;
                                break;

                        }
                        break;
                    case ModifierKeys.Alt:
                        // With Alt held, WPF reports the key as Key.System and puts the real key
                        // in SystemKey, so this case reads SystemKey.
                        switch (e.SystemKey)
                        {
                            case Key.B:
                                ViewModel.BurnInAnnotations();
                                e.Handled = true;
                                break;
                            case Key.Up:
                                ViewModel.ImageControlMovePageUp();
                                e.Handled = true;
                                break;
                            case Key.Down:
                                ViewModel.ImageControlMovePageDown();
                                e.Handled = true;
                                break;
                            case Key.Right:
                                ViewModel.ImageControlMoveLeftRight(false);
                                e.Handled = true;
                                break;
                            case Key.Left:
                                ViewModel.ImageControlMoveLeftRight(true);
                                e.Handled = true;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Focus landing on AltFocus2 is passed on to AltFocus.
        /// </summary>
        private void AltFocus2_GotFocus(object sender, RoutedEventArgs e)
        {
            AltFocus.Focus();
        }
    }

}
