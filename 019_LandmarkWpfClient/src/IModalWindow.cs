/*
 * Exposes window members as an interface: showing, closing, a data context, a nullable dialog
 * result and a Closed event.
 */
using System;

namespace Landmark.Wpf.Client
{
    public interface IModalWindow
    {
        bool? DialogResult { get; set; }
        event EventHandler Closed;
        void Show();
        object DataContext { get; set; } 
        void Close();
    }
}
