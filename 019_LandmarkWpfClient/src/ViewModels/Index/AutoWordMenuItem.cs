using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    /// <summary>
    /// Entry of the abbreviation and verify-confirmation context menus: the header text is also the
    /// command parameter, which SetAutoWord takes as the chosen description.
    /// </summary>
    public class AutoWordMenuItem : MenuItem
    {
        public AutoWordMenuItem(string header)
        {
            Header = header;
            CommandParameter = header;
        }
    }
}
