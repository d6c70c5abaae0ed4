/*
 * Defines button sets and results for message boxes; the view model compares
 * MessageBoxService.Show results against them.
 */
using Telerik.Windows.Controls;

namespace OfflineViewer
{
    public enum GenericMessageBoxButton
    {
        Ok = 0,
        OkCancel = 1,
        YesNo = 2,
        YesNoCancel = 3,
    }

    public enum GenericMessageBoxResult
    {
        Ok = 0,
        Cancel = 1,
        Yes = 2,
        No = 3,
    }
}
