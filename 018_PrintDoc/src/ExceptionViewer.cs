using System;
using System.Windows;
using System.Windows.Controls;

namespace PrintDoc
{
    /// <summary>
    /// Dialog that shows an unhandled exception: the headline as its title and the full exception
    /// text, which can be selected and copied.
    /// </summary>
    public class ExceptionViewer : Window
    {
        public ExceptionViewer(string headline, Exception exception)
        {
            Title = headline;
            Width = 700;
            Height = 450;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBox
            {
                Text = exception.ToString(),
                IsReadOnly = true,
                TextWrapping = TextWrapping.Wrap,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto
            };
        }
    }
}
