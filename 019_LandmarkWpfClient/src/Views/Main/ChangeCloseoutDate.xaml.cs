/*
 * RadWindow for picking a closeout date. The second constructor preselects a date, and the button
 * closes with DialogResult true. Callers then read SelectedDate, which can be null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.Views.Main
{
    /// <summary>
    /// Interaction logic for ChangeCloseoutDate.xaml
    /// </summary>
    public partial class ChangeCloseoutDate : RadWindow
    {
        public DateTime? SelectedDate
        {
            get { return this.CloseoutDate.SelectedValue; }
        }

        public ChangeCloseoutDate()
        {
            InitializeComponent();
        }

        public ChangeCloseoutDate(DateTime selectedDate) : this()
        {
            this.CloseoutDate.SelectedValue = selectedDate;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

    }
}
