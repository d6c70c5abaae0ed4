// Written from its callers (MainWindowViewModel): shows a message with the buttons of
// GenericMessageBoxButton (MessageBoxService.cs) and returns the choice as GenericMessageBoxResult.
using System.Windows;

namespace OfflineViewer
{
    public static class MessageBoxService
    {
        public static GenericMessageBoxResult Show(string message, string caption,
            GenericMessageBoxButton buttons = GenericMessageBoxButton.Ok)
        {
            MessageBoxButton shown = buttons == GenericMessageBoxButton.OkCancel ? MessageBoxButton.OKCancel
                : buttons == GenericMessageBoxButton.YesNo ? MessageBoxButton.YesNo
                : buttons == GenericMessageBoxButton.YesNoCancel ? MessageBoxButton.YesNoCancel
                : MessageBoxButton.OK;
            switch (MessageBox.Show(message, caption, shown))
            {
                case MessageBoxResult.Cancel:
                    return GenericMessageBoxResult.Cancel;
                case MessageBoxResult.Yes:
                    return GenericMessageBoxResult.Yes;
                case MessageBoxResult.No:
                    return GenericMessageBoxResult.No;
                default:
                    return GenericMessageBoxResult.Ok;
            }
        }
    }
}
