using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Data;
using System.Windows.Input;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.ViewModels.Index;
using Landmark.Wpf.Client.Views.Index;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Resources
{
    public partial class IndexFieldTemplates : System.Windows.ResourceDictionary
    {
        /// <summary>
        /// Synthetic keystrokes go to whichever element has focus when they are processed.
        /// </summary>
        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, System.UIntPtr dwExtraInfo);

        private const byte VK_LSHIFT = 0xA0;
        private byte VK_TAB = 0x09;
        private byte VK_SHIFT = 0x19;

        private uint KEYEVENTF_KEYUP = (uint)0x0002;
        private uint KEYEVENTF_EXTENDEDKEY = (uint)0x0001;

        public IndexFieldTemplates()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Whatever was clicked, the grid takes focus before the keys are sent.
        /// </summary>
        private void LegalGrid_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is Telerik.Windows.Controls.RadGridView)
            {
                (sender as Telerik.Windows.Controls.RadGridView).Focus();
            }
            else if (sender is System.Windows.Controls.DockPanel)
            {
                foreach (var child in ((System.Windows.Controls.DockPanel)sender).Children)
                {
                    if (child is Telerik.Windows.Controls.RadGridView)
                        (child as Telerik.Windows.Controls.RadGridView).Focus();
                }
            }
            else if (sender is System.Windows.Controls.StackPanel)
            {
                var parentItem = sender as System.Windows.Controls.StackPanel;
                var content = parentItem.Parent as System.Windows.Controls.DockPanel;
                if (content != null)
                {
                    foreach (var child in content.Children)
                    {
                        if (child is Telerik.Windows.Controls.RadGridView)
                            (child as Telerik.Windows.Controls.RadGridView).Focus();
                    }
                }
            }

            //moving focus from ledgrid to nxt field like addession to state
            //for structured
            keybd_event(VK_LSHIFT, 0x45, 0, (System.UIntPtr)0);
            // Shift is held down around this Tab, making Shift+Tab. The lone Tab after it moves
            // forward again.
            keybd_event(VK_TAB, 0x45, 0, (System.UIntPtr)0);
            keybd_event(VK_TAB, 0x45, KEYEVENTF_KEYUP, (System.UIntPtr)0);
            keybd_event(VK_LSHIFT, 0x45, KEYEVENTF_KEYUP, (System.UIntPtr)0);

            //for duns single
            keybd_event(VK_TAB, 0x45, 0, (System.UIntPtr)0);
            keybd_event(VK_TAB, 0x45, KEYEVENTF_KEYUP, (System.UIntPtr)0);
        }
        private void AutoComplete_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            var autoCompleteTemp = (Telerik.Windows.Controls.RadAutoCompleteBox)sender;

            // Equivalent to IsKeyboardFocusWithin || IsFocused || IsKeyboardFocused. While focus
            // is still inside the box, LostFocus is marked handled so it stops bubbling.
            if (!(!autoCompleteTemp.IsKeyboardFocusWithin && !autoCompleteTemp.IsFocused) || autoCompleteTemp.IsKeyboardFocused)
                e.Handled = true;
            else
                FieldChanged(autoCompleteTemp);
        }

        /// <summary>
        /// The index view model's command for a field of that name whose box was left (its value changed): the field's own
        /// check, fill-in or fee recalculation.
        /// </summary>
        private static readonly Dictionary<string, Func<ViewModelIndexFields, ICommand>> FieldChangedCommands =
            new Dictionary<string, Func<ViewModelIndexFields, ICommand>>(StringComparer.OrdinalIgnoreCase)
            {
                { "Consideration1", vm => vm.RaiseConsideration1ChangedEventCommand },
                { "Consideration2", vm => vm.RaiseConsideration2ChangedEventCommand },
                { "Consideration3", vm => vm.RaiseConsideration3ChangedEventCommand },
                { "Consideration4", vm => vm.RaiseConsideration4ChangedEventCommand },
                { "Consideration5", vm => vm.RaiseConsideration5ChangedEventCommand },
                { "POETA_AccountNumber", vm => vm.RaisePOETAAccountNumberChangedEventCommand },
                { "POETA_Project", vm => vm.RaisePOETAProjectChangedEventCommand },
                { "ETAX_LandUseCode", vm => vm.RaiseETAXLandUseCodeChangedEventCommand },
                { "ETAX_PartialSale", vm => vm.RaiseETAXPartialSaleChangedEventCommand },
                { "ETAX_ForestLand", vm => vm.RaiseETAXForestLandOrCurrentUseChangedEventCommand },
                { "ETAX_CurrentUse", vm => vm.RaiseETAXForestLandOrCurrentUseChangedEventCommand },
                { "PassportDOB", vm => vm.PassportDOBUpdatedCommand },
            };

        private static ViewModelIndexFields IndexViewModel(System.Windows.FrameworkElement element)
        {
            return element.ParentOfType<IndexFieldsView>()?.ViewModel;
        }

        /// <summary>
        /// A field of no command of its own raises the document-changed event when it is a yes/no field (a check box of
        /// the index tabs), else raises the document again and validates the order.
        /// </summary>
        private static void FieldChanged(System.Windows.FrameworkElement box)
        {
            var field = box.DataContext as DocumentTypeField;
            var vm = IndexViewModel(box);
            if (field == null || vm == null) return;
            var type = DynamicIndexFieldTemplateSelector.ValueType(field);
            IndexFieldsView.RunCommand(FieldChangedCommands.TryGetValue(field.FieldName, out var command) ? command(vm)
                : type == typeof(bool) || type == typeof(bool?) ? vm.RaiseDocumentChangedEventCommand : vm.DocChangedCommand);
        }

        /// <summary>
        /// A value picked from a field's list by the user updates the document and raises the document-changed event.
        /// </summary>
        private void AutoComplete_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var box = (System.Windows.FrameworkElement)sender;
            if (box.IsKeyboardFocusWithin)
                IndexFieldsView.RunCommand(IndexViewModel(box)?.TriggerRaiseUpdateDocCommand);
        }

        private void expandButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var item = sender as Telerik.Windows.Controls.RadToggleButton;
            // Throws unless the parent holds a TextBlock and a ScrollViewer encloses the button.
            var expandedText = item.Parent.ChildrenOfType<System.Windows.Controls.TextBlock>().First();
            var scrollViewr = item.ParentOfType<System.Windows.Controls.ScrollViewer>();
            var point = expandedText.TranslatePoint(new System.Windows.Point(0, 0), scrollViewr);

            // A label at Y=250 with offset 400 scrolls to 640, leaving it 10 px below the top.
            scrollViewr.ScrollToVerticalOffset(point.Y + scrollViewr.VerticalOffset - 10);
        }

        /// <summary>
        /// Joins a field's box or list to where the index view's Doc holds the field's value (the property of the field's
        /// name, found per field, so not in the XAML): the box keys the value and suggests the field's combo list, a list
        /// shows the value when it is a list (names, links, legals).
        /// </summary>
        private void FieldValue_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var element = (System.Windows.FrameworkElement)sender;
            var field = element.DataContext as DocumentTypeField;
            if (field == null) return;
            var value = new Binding("DataContext.Doc." + DynamicIndexFieldTemplateSelector.ValuePath(field))
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(IndexFieldsView), 1),
                Mode = BindingMode.TwoWay
            };
            var type = DynamicIndexFieldTemplateSelector.ValueType(field);
            if (element is RadAutoCompleteBox box)
            {
                box.SetBinding(RadAutoCompleteBox.SearchTextProperty, value);
                if (!field.IsTextBox)
                    box.ItemsSource = (IEnumerable)new ComboValueConverter().Convert(new List<DocumentTypeField> { field }, null, field.FieldName, null);
            }
            else if (type != null && type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type))
                element.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, value);
        }

        /// <summary>
        /// A new Guid per resize changes Tag each time for anything bound to it.
        /// </summary>
        private void namesList_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            var list = (System.Windows.Controls.ListBox)sender;
            list.Tag = System.Guid.NewGuid();
            // A list showing a field's entries (names, links) grows or shrinks with them: the document is raised again.
            if (list.ItemsSource != null)
                IndexFieldsView.RunCommand(IndexViewModel(list)?.TriggerUpdateDocCommand);
        }
    }
}
