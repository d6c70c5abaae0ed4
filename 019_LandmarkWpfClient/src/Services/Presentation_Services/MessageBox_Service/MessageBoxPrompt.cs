/*
 * A modal Telerik dialog that shows a message with one of four button sets. The constructor picks
 * which buttons are visible, which icon is shown and which button gets focus. Show blocks in
 * ShowDialog until a button click or shortcut key stores a result and closes the window, then
 * returns that stored result.
 */
namespace Landmark.Wpf.Client.Services.Presentation_Services.MessageBox_Service
{
    public partial class MessageBoxPrompt :
        Telerik.Windows.Controls.RadWindow
    {
        /// <summary>
        /// Stays Cancel unless a button or shortcut sets it, so a window closed any other way
        /// reports Cancel.
        /// </summary>
        private GenericMessageBoxResult _result = GenericMessageBoxResult.Cancel;

        public MessageBoxPrompt(string message, string title, GenericMessageBoxButton buttons = GenericMessageBoxButton.Ok)
        {
            this.InitializeComponent();

            this.InitializeWindow(message, title, buttons);
        }

        private void InitializeWindow(
            string message,
            string title,
            GenericMessageBoxButton buttons = GenericMessageBoxButton.Ok)
        {
            //Set the icon to the UI.
            var Icon = new System.Windows.Media.Imaging.BitmapImage();
            // BeginInit and EndInit bracket the UriSource assignment, so the image is set up once,
            // after the switch has chosen its source. A value outside the four cases sets no
            // source and makes no button visible.
            Icon.BeginInit();

            //Set the appropriate buttons to the UI.
            switch (buttons)
            {
                // Ok alone uses the information icon and focuses Ok.
                case GenericMessageBoxButton.Ok: 
                    OkButton.Visibility = System.Windows.Visibility.Visible;
                    Icon.UriSource = new System.Uri("/Landmark;component/Images/Information.png", System.UriKind.Relative);
                    OkButton.Focus();
                    break;

                // OkCancel uses the warning icon, with Ok as the focused default.
                case GenericMessageBoxButton.OkCancel: 
                    OkButton.Visibility = System.Windows.Visibility.Visible;
                    CancelButton.Visibility = System.Windows.Visibility.Visible;
                    Icon.UriSource = new System.Uri("/Landmark;component/Images/Warning.png", System.UriKind.Relative);
                    OkButton.Focus();
                    break;

                // YesNo uses the question icon and focuses Yes.
                case GenericMessageBoxButton.YesNo: 
                    YesButton.Visibility = System.Windows.Visibility.Visible;
                    NoButton.Visibility = System.Windows.Visibility.Visible;
                    Icon.UriSource = new System.Uri("/Landmark;component/Images/Question.png", System.UriKind.Relative);
                    YesButton.Focus();
                    break;

                // YesNoCancel also uses the question icon and focuses Yes, adding Cancel.
                case GenericMessageBoxButton.YesNoCancel: 
                    YesButton.Visibility = System.Windows.Visibility.Visible;
                    NoButton.Visibility = System.Windows.Visibility.Visible;
                    CancelButton.Visibility = System.Windows.Visibility.Visible;
                    Icon.UriSource = new System.Uri("/Landmark;component/Images/Question.png", System.UriKind.Relative);
                    YesButton.Focus();
                    break;
            }

            Icon.EndInit();

            //Setup Message box.
            Header = title;
            // The title goes to the RadWindow header, and the message and icon go to named
            // elements of the window's XAML.
            MessageText.Text = message;
            MessageIcon.Source = Icon;
        }



        #region btnOk_Click

        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each button handler stores its result before Close, so Show returns it once
            // ShowDialog unblocks.
            _result = GenericMessageBoxResult.Ok;
            this.Close();
        }

        #endregion

        #region btnCancel_Click

        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _result = GenericMessageBoxResult.Cancel;
            this.Close();
        }

        #endregion

        #region btnYes_Click

        private void YesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _result = GenericMessageBoxResult.Yes;
            this.Close();
        }

        #endregion

        #region btnNo_Click

        private void NoButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _result = GenericMessageBoxResult.No;
            this.Close();
        }

        #endregion

        #region Show

        public GenericMessageBoxResult Show()
        {
            // ShowDialog returns only after Close, so _result holds the user's choice, or the
            // Cancel default.
            this.ShowDialog();
            return _result;
        }

        #endregion

        #region Messagebox windows -Keyboard Shortcuts

        /// <summary>
        /// Y, N, O and C are shortcuts for the matching button, but only when that button is
        /// visible in this button set. The handlers ignore their arguments, which is why null is
        /// passed for the event args.
        /// </summary>
        private void RadWindow_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Y:
                    if(YesButton.Visibility == System.Windows.Visibility.Visible)
                        YesButton_Click(this, null); break;

                case System.Windows.Input.Key.N: if (NoButton.Visibility == System.Windows.Visibility.Visible)
                    NoButton_Click(this, null); break;

                case System.Windows.Input.Key.O: if (OkButton.Visibility == System.Windows.Visibility.Visible)
                    OkButton_Click(this, null); break;

                case System.Windows.Input.Key.C: if (CancelButton.Visibility == System.Windows.Visibility.Visible)
                    CancelButton_Click(this, null); break;
            }
        }

        #endregion
    }

}
