using System.Windows.Controls;

namespace Landmark.Wpf.Client
{
    /// <summary>
    /// Static access to the registered message box service, for code that has no view model's
    /// service at hand.
    /// </summary>
    public static class GenericMessageBox
    {
        private static IMessageBoxService Service => SimpleServiceLocator.Instance.Get<IMessageBoxService>();

        public static GenericMessageBoxResult Show(string message, string caption, GenericMessageBoxButton buttons, ContentControl owner = null)
        {
            return Service.Show(message, caption, buttons, owner);
        }

        public static void Show(string message, string caption, ContentControl owner = null)
        {
            Service.Show(message, caption, owner);
        }
    }
}
