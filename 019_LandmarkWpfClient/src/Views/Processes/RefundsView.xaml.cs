using System.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Processes
{
    public partial class RefundsView : UserControl
    {
        /// <summary>
        /// Hosts the refunds grid; the view sets no data context, so the grid's data comes from
        /// whatever context it inherits or is assigned.
        /// </summary>
        public RefundsView()
        {
            InitializeComponent();
        }
    }
}
