/*
 * Shows a MessageBoxPrompt with the given buttons and returns the button the user chose. When no
 * owner is passed, the main window becomes the owner.
 */
using System.Windows.Controls;
using Landmark.Wpf.Client.Services.Presentation_Services.MessageBox_Service;

namespace Landmark.Wpf.Client
{
    public class MessageBoxService : IMessageBoxService
    {
        public GenericMessageBoxResult Show(string message, string caption, GenericMessageBoxButton buttons, ContentControl owner = null)
        {
         
            var boxPrompt = new MessageBoxPrompt(message, caption, buttons);
            // A null owner falls back to MainWindow.GetInstance(), so the prompt is always given
            // an owner.
            if (owner == null)
                boxPrompt.Owner = MainWindow.GetInstance();
            else
                boxPrompt.Owner = owner;
            return boxPrompt.Show();
            
        }

        public void Show(string message, string caption, ContentControl owner = null)
        {
            // The overload without buttons shows only Ok and discards the result.
            Show(message, caption, GenericMessageBoxButton.Ok, owner);
        }
    }
}
