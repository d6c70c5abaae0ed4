using System.Linq;
using System.Runtime.InteropServices;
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
        /// A new Guid per resize changes Tag each time for anything bound to it.
        /// </summary>
        private void namesList_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            (sender as System.Windows.Controls.ListBox).Tag = System.Guid.NewGuid();
        }
    }
}
