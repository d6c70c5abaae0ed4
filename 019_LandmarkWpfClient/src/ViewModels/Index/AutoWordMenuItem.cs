// A context-menu entry of the index screens (abbreviation look-up, accept/reject original while verifying): its text
// is the header, and the command receives that text as its parameter.
using System.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Index
{
    public class AutoWordMenuItem : MenuItem
    {
        public AutoWordMenuItem(string header)
        {
            Header = header;
            CommandParameter = header;
        }
    }
}
