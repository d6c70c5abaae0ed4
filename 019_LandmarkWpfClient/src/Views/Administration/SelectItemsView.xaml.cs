/*
 * A selection dialog whose buttons and keys write the outcome into the view model's Parms before
 * closing: Select sets Selected, Clear sets Clear, and Cancel or Escape closes with neither set.
 * F5 acts as Select, a double-click runs the view model's OKMCommand, and the window gives its
 * grid focus once loaded.
 */
namespace Landmark.Wpf.Client.Views.Administration
{
    using System.Windows;
    using System.Windows.Input;

    using Telerik.Windows.Controls;

    using Landmark.Wpf.Client.ViewModels.Administration;

    /// <summary>
    /// Interaction logic for SelectItemsView.xaml
    /// </summary>
    public partial class SelectItemsView : Window
    {
        #region Fields

        /// <summary>
        /// Last dialog constructed, returned by GetInstance; it is not reset when the dialog
        /// closes.
        /// </summary>
        private static SelectItemsView _this;

        #endregion

        #region Constructors and Destructors

        public SelectItemsView()
        {
            _this = this;

            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        public static SelectItemsView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Ignores its arguments, which lets Window_KeyUp call it with null for F5.
        /// </summary>
        public void Select_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModelSelectItems).Parms.Selected = true;
            this.Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// A double-click on a row takes it when the dialog picks one item.
        /// </summary>
        private void MainGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as ViewModelSelectItems).OKMCommand.Execute(null);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModelSelectItems).Parms.Clear = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.MainGrid.Focus();
        }


        /// <summary>
        /// Acts on key release rather than press; F5 takes the current selection and Escape closes
        /// with Parms untouched.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                e.Handled = true;

                this.Select_Click(this, null);
            }

            if (e.Key == Key.Escape)
            {
                e.Handled = true;

                this.Cancel_Click(this, null);
            }
        }

        #endregion
    }
}
