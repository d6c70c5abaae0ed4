/*
 * Modal text prompt: the constructor shows the given title and message and hooks the OK button,
 * whose click copies the typed text into Input, sets DialogResult to true and closes.
 */
using System;
using System.Net.Mail;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Export
{
	/// <summary>
	/// Interaction logic for InputDialog.xaml
	/// </summary>
    public partial class InputDialog : RadWindow
    {
        public string Input { get; set; }

        public InputDialog(string title, string message)
        {
            InitializeComponent();

            this.Header = title;
            this.MessageText.Text = message;
            this.OkButton.Click += OkButton_Click;
        }

        void OkButton_Click(object sender, EventArgs e)
        {
            // Input is only written here, so it stays unchanged unless OK is clicked.
            this.Input = this.InputText.Text;
            this.DialogResult = true;
            Close();
        }	
	}
}
