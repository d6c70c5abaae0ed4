/*
 * A closable window that records itself in a static field when constructed, so other code can
 * reach that instance through GetInstance.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for SecurityMaintenanceView.xaml
    /// </summary>
    public partial class SecurityMaintenanceView : Window
    {
        #region Fields

        /// <summary>
        /// Holds the last window constructed; it is never cleared, so after closing it still refers
        /// to that window, and it is null before any window is built.
        /// </summary>
        private static SecurityMaintenanceView _this;

        #endregion

        #region Constructors and Destructors

        public SecurityMaintenanceView()
        {
            _this = this;

            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        public static SecurityMaintenanceView GetInstance()
        {
            return _this;
        }

        #endregion

        #region Methods

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
