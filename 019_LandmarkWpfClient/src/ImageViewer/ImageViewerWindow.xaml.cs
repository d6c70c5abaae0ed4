/*
 * Hosts the image viewer control in a window and ties the control's lifetime to the window's
 * through IDisposable. The two-argument constructor sets the header and loads every byte array in
 * documents in their original format.
 */
using Landmark.Domain.MainModule.Entities;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageViewerWindow.xaml
    /// </summary>
    public partial class ImageViewerWindow : RadWindow, System.IDisposable
    {
        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls return here, so the viewer control is disposed at most once.
            if (disposed)
                return;

            // The viewer control is disposed only when called from the public Dispose, not from
            // the disposing == false path.
            if (disposing)
            {
                if (this.ImageViewer != null)
                    this.ImageViewer.Dispose();
            }

            disposed = true;
        }

        #endregion Dispose

        public ImageViewerWindow()
        {
            Main.LogInfo("ImageViewerWindow Constructor");
            InitializeComponent();
        }
        public ImageViewerWindow(string title, byte[][] documents)
        {
            Main.LogInfo("ImageViewerWindow Constructor");
            InitializeComponent();
            this.Header = title;
            this.ImageViewer.LoadDocument(documents, SaveFormat.Original);
        }
    }
}
