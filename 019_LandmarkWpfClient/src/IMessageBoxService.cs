/*
 * Puts message boxes behind an interface with its own button and result enums. The optional owner
 * lets a caller tie a box to a control.
 */
using System.Windows.Controls;

namespace Landmark.Wpf.Client
{
    public interface IMessageBoxService
    {
        GenericMessageBoxResult Show(string message, string caption, GenericMessageBoxButton buttons, ContentControl owner = null);
        /// <summary>
        /// This overload only gives notice: it returns nothing, so the caller cannot tell how the
        /// box was closed.
        /// </summary>
        void Show(string message, string caption, ContentControl owner = null);
    }

    public enum GenericMessageBoxButton
    {
        Ok,
        OkCancel,
        YesNo,
        YesNoCancel
    }

    public enum GenericMessageBoxResult
    {
        Ok,
        Cancel,
        Yes,
        No
    }
}
