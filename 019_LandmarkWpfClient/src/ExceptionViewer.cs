// ExceptionViewer is not among the sources: the dialog App.HandleException opens first for an unhandled exception,
// written from that caller (a headline and the exception); it shows the exception's full text, read-only and selectable.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Landmark.Wpf.Client
{
    public class ExceptionViewer : Window
    {
        public ExceptionViewer(string headline, Exception exception)
        {
            Title = headline;
            SizeToContent = SizeToContent.Manual;
            Width = 640;
            Height = 400;
            Content = new TextBox { Text = exception.ToString(), IsReadOnly = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto, HorizontalScrollBarVisibility = ScrollBarVisibility.Auto };
        }
    }
}
