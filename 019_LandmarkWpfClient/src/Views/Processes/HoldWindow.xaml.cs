/*
 * Modal comment dialog: OK shows an alert and stays open while the comment is empty or whitespace,
 * and otherwise closes with DialogResult true, while Cancel closes with false.
 */
using System;
using System.Windows;

namespace Landmark.Wpf.Client.Views.Processes
{
    public partial class HoldWindow
    {
        public HoldWindow()
        {
            InitializeComponent();
            CommentText.Focus();
        }

        private void OkClick(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(CommentText.Text))
            {
                // The alert text comes from the Description label with colons removed; for example
                // "Reason:" gives the header "Empty Reason".
                string header = Description.Text.Replace(":", "");
                Telerik.Windows.Controls.RadWindow.Alert(new Telerik.Windows.Controls.DialogParameters
                {
                    Owner = MainWindow.GetInstance(),
                    Header = "Empty " + header,
                    Content = "Please enter a valid " + header + "."
                });
                return;
            }

            DialogResult = true;
            Close();
        }

        private void CancelClick(object sender, EventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
