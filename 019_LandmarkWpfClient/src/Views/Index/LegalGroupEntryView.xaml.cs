/*
 * Shows a modal dialog for entering a legal description, placed relative to the main window, with
 * keyboard shortcuts for lookups, field focus and driving a document image viewer. OK and
 * Duplicate both refuse to proceed while DocumentEdits.IsLegalValid rejects the current legal, and
 * show a fade message instead. Duplicate moves a workflow state in ViewModelIndexFields from add
 * or edit to a copied legal added to the document. Two view models are in play: VM is the
 * ViewModelLegalGroupEntry in DataContext, and ViewModel is its nested ViewModelIndexFields. The
 * lost-focus handlers throttle lookups and plat validation to at most once per second.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Index;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Index;
using TaxDeed.Domain.Entities;

namespace Landmark.Wpf.Client.Views.Index
{
    public partial class LegalGroupEntryView : Window, IModalWindow
    {
        /// <summary>
        /// Holds the most recently constructed instance, which GetInstance returns, so with several
        /// instances only the last one is reachable.
        /// </summary>
        private static LegalGroupEntryView _this;

        public LegalGroupEntryView()
        {
            _this = this;
            InitializeComponent();
        }

        /// <summary>
        /// Backing delegate for IModalWindow.Closed, raised by winclosed.
        /// </summary>
        private event EventHandler _closed;
        public static LegalGroupEntryView GetInstance()
        {
            return _this;
        }

        #region IModalWindow Members

        bool? IModalWindow.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        event EventHandler IModalWindow.Closed
        {
            add { _closed += value; }
            remove { _closed -= value; }
        }

        /// <summary>
        /// Positions the dialog, then shows it modally. When the main window is maximized, left is
        /// the left edge of the screen holding the main window. Otherwise left matches the main
        /// window's left and the main window's top is added. Top is half the main window height
        /// minus 100 in both cases. Example: an unmaximized main window at Top 50 with Height 800
        /// puts the dialog at 50 + 400 - 100 = 350.
        /// </summary>
        void IModalWindow.Show()
        {
            var helper = new WindowInteropHelper(MainWindow.GetInstance());

            if (MainWindow.GetInstance().WindowState == System.Windows.WindowState.Maximized)
            {
                // The screen is found from the main window's handle, so on several monitors the
                // dialog opens on the monitor that holds the main window.
                this.Left = System.Windows.Forms.Screen.FromHandle(helper.Handle).Bounds.Left;
                var top1 = MainWindow.GetInstance().Height/2;
                var pt = 100;
                this.Top = top1 - pt;
            }
            else
            {
                this.Left = MainWindow.GetInstance().Left;
                var top1 = MainWindow.GetInstance().Height/2;
                var pt = 100;
                this.Top = MainWindow.GetInstance().Top + top1 - pt;
            }

            // ShowDialog blocks until the dialog closes.
            ShowDialog();
        }

        object IModalWindow.DataContext
        {
            get { return DataContext; }
            set { DataContext = value; }
        }

        void IModalWindow.Close()
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Forwards the window's closed notification to the subscribers of IModalWindow.Closed.
        /// </summary>
        private void winclosed(object sender, EventArgs e)
        {
            _closed(this, new EventArgs());
        }


        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // When the legal is invalid, a fade message is shown and the dialog stays open.
            if (!DocumentEdits.IsLegalValid(VM.CurrentItem, VM.DocType))
            {
                FadeMessage.ShowFadeMessage(DocumentEdits.IvalidMessage(), DocumentEdits.IvalidMessageTimeout());
                return;
            }
            // Setting DialogResult to true reports acceptance to whoever opened the dialog with
            // ShowDialog.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// VM is null when DataContext is not a ViewModelLegalGroupEntry, and handlers such as
        /// btnOk_Click use it without a check.
        /// </summary>
        ViewModelLegalGroupEntry VM
        {
            get { return DataContext as ViewModelLegalGroupEntry;  }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        /// <summary>
        /// Window-level shortcuts. Enter acts as OK, including validation, and Escape cancels. F2
        /// looks up the legal. F3 opens the field picker, or with Ctrl focuses the code box.
        /// Ctrl+F4 focuses plat book and Ctrl+F5 focuses plat page. The checks are separate ifs, so
        /// each key is tested against every one of them.
        /// </summary>
        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // btnOk_Click does not read its arguments, so passing null event args has no
                // effect.
                btnOk_Click(sender, null);
            }
            if (e.Key == Key.Escape)
            {
                e.Handled = true;
                DialogResult = false;
                Close();
            }

            if (e.Key == Key.F2) LookupLegal();

            if (e.Key == Key.F3)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                 txtCode.Focus();
                }
                else
                {
                    btnLegalFieldPicker_Click(this, null);
                }
            }

            if (e.Key == Key.F4)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                   txtPlatBook.Focus();
                }
            }
            if (e.Key == Key.F5)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    txtPlatPage.Focus();
                }
            }



        }

        public void LookupLegal()
        {
            VM.LookupLegal();
        }

        /// <summary>
        /// Shift shortcuts take precedence, and the Ctrl and Alt shortcuts are tried only when
        /// Shift left the key unhandled.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            Shift_KeyDown(sender, e);

            if (e.Handled)
                return;

            CTRL_KeyDown(sender, e);
        }

        private void Shift_KeyDown(object sender, KeyEventArgs e)
        {
            // The exact comparison means Shift combined with any other modifier is ignored here.
            if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
                return;

            switch (e.Key)
            {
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
                case Key.PageUp:
                    ViewModel.ImageControlMoveTop();
                    e.Handled = true;
                    break;
                case Key.PageDown:
                    ViewModel.ImageControlMoveBottom();
                    e.Handled = true;
                    break;
            }

        }

        /// <summary>
        /// Ctrl shortcuts read e.Key and return after the inner switch. Alt shortcuts fall through
        /// to the second switch, which reads e.SystemKey because WPF reports keys pressed with Alt
        /// there. Any other modifier set returns without action.
        /// </summary>
        private void CTRL_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyboardDevice.Modifiers)
            {
                case ModifierKeys.Control:

                    switch (e.Key)
                    {

                        // Ctrl+H shows the tooltip of the legal entry bound to the element that
                        // raised the key. It does so only when that DataContext is a
                        // GroupLegalEntry with a non-empty tooltip; otherwise the key stays
                        // unhandled.
                        case Key.H:
                            var frameworkElement = (e.OriginalSource as FrameworkElement);
                            if (null != frameworkElement)
                            {
                                var legalEntry = frameworkElement.DataContext as GroupLegalEntry;
                                if (null != legalEntry && legalEntry.TooltipNotEmpty)
                                {
                                    ViewModel.ShowToolTip(legalEntry.Tooltip);
                                    e.Handled = true;
                                }
                            }
                            break;
                        case Key.PageUp:
                            ViewModel.ImageControlZoomInOut(true);
                            e.Handled = true;
                            break;
                        case Key.PageDown:
                            ViewModel.ImageControlZoomInOut(false);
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
                            // Right passes false and Left passes true to
                            // ImageControlMoveLeftRight, and the Alt mapping below uses the same
                            // pairing.
                            ViewModel.ImageControlMoveLeftRight(false);
                            e.Handled = true;
                            break;
                        case Key.Left:
                            ViewModel.ImageControlMoveLeftRight(true);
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

                    }
                    return;
                case ModifierKeys.Alt:
                    break;
                default:
                    return;
            }

            switch (e.SystemKey)
            {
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
        }

        /// <summary>
        /// DataContext is cast directly, so a DataContext of another type throws here, where VM
        /// would give null.
        /// </summary>
        public ViewModelIndexFields ViewModel
        {
            get { return ((ViewModelLegalGroupEntry)this.DataContext).ViewModelIndexFields; }
        }

        /// <summary>
        /// Walks three levels down the visual tree of the first item container only, because the
        /// outer loop breaks after index 0. It calls Focus on every element found at that depth, so
        /// the last one that accepts focus ends up holding it. ContainerFromIndex returns null
        /// until the container has been generated.
        /// </summary>
        public void SetFirstFocus()
        {
            if (IndexFieldPresenter.Items.Count > 0)
            {
                for (int i = 0; i < IndexFieldPresenter.Items.Count; i++)
                {
                    var contentPresenter = (ContentPresenter)IndexFieldPresenter
                                                         .ItemContainerGenerator.ContainerFromIndex(i);
                    for (int j = 0; j < System.Windows.Media.VisualTreeHelper.GetChildrenCount(contentPresenter); j++)
                    {
                        var element = System.Windows.Media.VisualTreeHelper.GetChild(contentPresenter, j);
                        for (int k = 0; k < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); k++)
                        {
                            var container = System.Windows.Media.VisualTreeHelper.GetChild(element, k);
                            for (int l = 0; l < System.Windows.Media.VisualTreeHelper.GetChildrenCount(container); l++)
                            {
                                var child = System.Windows.Media.VisualTreeHelper.GetChild(container, l);

                                // The hard cast expects every element at this depth to be a
                                // UIElement.
                                var uiControl = (UIElement)child;
                                uiControl.Focusable = true;
                                bool isFocusScopeSet
                                    = uiControl.Focus(); 
                            }
                        }
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// After the window renders, focus goes to the first index field. For a new item (Id 0)
        /// with abstract lookup shown, a UIHelper.SetTimeout callback later moves focus to the plat
        /// book box, overriding the first focus.
        /// </summary>
        private void win_ContRend(object sender, System.EventArgs e)
        {
            SetFirstFocus();
            if(VM.ShowAbstractLookup && VM.CurrentItem.Id == 0)
            {
                UIHelper.SetTimeout(100, () =>
                {
                    txtPlatBook.Focus();
                });
            }
        }

        private void StackPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which is why both the button and its state
            // are checked.
            if (e.ButtonState == MouseButtonState.Pressed && e.ChangedButton == MouseButton.Left)
                DragMove();
        }

        /// <summary>
        /// Opens the hot-key help text file beside the application through the shell's default
        /// handler. Any failure, such as a missing file, is shown in a message box with the path.
        /// </summary>
        private void KeyCommandsHelpText_Click(object sender, RoutedEventArgs e)
        {
            string filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Views\\Index\\LegalGroupEntryViewHotKeyHelp.txt");
            try
            {
                var startInfo = new ProcessStartInfo(filename)
                {
                    UseShellExecute = true
                };
                System.Diagnostics.Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(filename + " " + ex.Message);
            }
        }


        /// <summary>
        /// Win32 keybd_event synthesizes a keystroke; it is used here to send Tab so that focus
        /// advances as if the user had pressed it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern void keybd_event(
           byte bVk, byte bScan, UInt32 dwFlags, UIntPtr dwExtraInfo);

        int KEYEVENTF_EXTENDEDKEY = 0x0001; //Extended key flag
        int KEYEVENTF_KEYUP = 0x0002; //Key up flag
        byte VK_CONTROL = 0x11; //Virutal Keycode for Control
        byte VK_LCONTROL = 0xA2; //Virutal Keycode for Control
        byte VK_RETURN = 0x0D; //Virutal Keycode for Enter
        byte VK_TAB = 0x09; //Virutal Keycode for TAB
        byte VK_F4 = 115;

        /// <summary>
        /// Validates as OK does, then advances the workflow. In eAdd the legal is first written to
        /// the database and the state becomes eDuplicateNew, which the next check also matches, so
        /// one click both adds and duplicates. In eEdit or eDuplicateNew the current item is saved,
        /// a shallow copy is added to the document's legals and made current, and the state becomes
        /// eDuplicateExisiting. In any other state nothing is copied, but the button still changes.
        /// </summary>
        private void btnDuplicateDocumentLegal_Click(object sender, RoutedEventArgs e)
        {
            if (!DocumentEdits.IsLegalValid(VM.CurrentItem, VM.DocType))
            {
                FadeMessage.ShowFadeMessage(DocumentEdits.IvalidMessage(), DocumentEdits.IvalidMessageTimeout());
                return;
            }

            if (ViewModel._DocLegalAddEditDuplicateWorkflow == ViewModelIndexFields.DocLegalAddEditDuplicateWorkflow.eAdd)
            {
                ViewModel.AddDocLegalsToDb(VM.CurrentItem);
                ViewModel.UpdateCurrentLegal();
                ViewModel._DocLegalAddEditDuplicateWorkflow = ViewModelIndexFields.DocLegalAddEditDuplicateWorkflow.eDuplicateNew;
            }


            if (ViewModel._DocLegalAddEditDuplicateWorkflow == ViewModelIndexFields.DocLegalAddEditDuplicateWorkflow.eEdit 
                || ViewModel._DocLegalAddEditDuplicateWorkflow == ViewModelIndexFields.DocLegalAddEditDuplicateWorkflow.eDuplicateNew)
            {
                ViewModel.SaveCurrentItem(true);
                var clone = VM.CurrentItem.ShallowCopy();
                clone.Comment = clone.Comment + " ";
                VM.Doc.Legals.Add(clone);
                // Once the copy is current, later edits in the dialog apply to the copy and not to
                // the saved original.
                VM.CurrentItem = clone;
                ViewModel.UpdateCurrentLegal();
                ViewModel._DocLegalAddEditDuplicateWorkflow = ViewModelIndexFields.DocLegalAddEditDuplicateWorkflow.eDuplicateExisiting;
            }

            // The button is disabled after one use, so through this button each dialog session
            // duplicates at most once.
            btnDuplicateDocumentLegal.Content = "Duplicated";
            btnDuplicateDocumentLegal.Opacity = 10;
            btnDuplicateDocumentLegal.IsEnabled = false;

         

        }

        private void btnLookpLegal_Click(object sender, RoutedEventArgs e)
        {
            this.LookupLegal();
            SetFirstFocus();
        }

        private void btnLegalFieldPicker_Click(object sender, RoutedEventArgs e)
        {
            // After the fields are picked, focus moves to the help button, and a synthetic Tab
            // moves it on to the next control in tab order.
            VM.PickLegalFields();
            KeyCommandsHelpText.Focus();
            keybd_event(VK_TAB, 0, 0, (UIntPtr)0);
        }

        /// <summary>
        /// Throttle state for the code box: _focusTime records the last lookup, so a lookup runs at
        /// most once per second. It starts at its default value, so the first lost focus with a
        /// non-empty code always goes ahead.
        /// </summary>
        bool _InlostFocus = false;
        private DateTime _focusTime;
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_InlostFocus)
                return;
            if (txtCode.Text.IsEmpty())
                return;
            // Example: a lookup at 10:00:00.2 blocks any other lookup until 10:00:01.2.
            if (_focusTime.AddSeconds(1) >= DateTime.Now)
                return;
            // _InlostFocus is cleared again before the lookup runs. The timestamp set here is what
            // skips the focus changes that the lookup itself causes.
            _InlostFocus = true;
            _focusTime = DateTime.Now;
            _InlostFocus = false;
            // When the lookup succeeds, focus returns to the code box and a synthetic Tab moves to
            // the next field. The lost focus this raises falls inside the one-second window and is
            // skipped.
            if (VM.LookupFieldCodeResult())
            {
                txtCode.Focus();
                keybd_event(VK_TAB, 0, 0, (UIntPtr)0);
            }

        }

        private void TextBoxpb_LostFocus(object sender, RoutedEventArgs e)
        {
            // Runs the plat book/page changed command on every lost focus; when VM is null, the
            // null-conditional passes null to RunCommand.
            IndexFieldsView.RunCommand(VM?.PlatBookPageChanged);
        }


        bool _InlostFocus2 = false;
        private DateTime _focusTime2;
        /// <summary>
        /// Validates plat book and page once both are filled, throttled to once per second as the
        /// code box is. Here the flag stays set during ValidatePlatBookPage, so any lost focus
        /// raised inside validation returns early. The timestamp is taken only after validation
        /// finishes.
        /// </summary>
        private void TextBox2_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_InlostFocus2)
                return;
            if (txtPlatBook.Text.IsEmpty() || txtPlatPage.Text.IsEmpty())
                return;
            if (_focusTime2.AddSeconds(1) >= DateTime.Now)
                return;
            _InlostFocus2 = true;
            VM.ValidatePlatBookPage();
            _focusTime2 = DateTime.Now;
            _InlostFocus2 = false;
        }
    }
}
