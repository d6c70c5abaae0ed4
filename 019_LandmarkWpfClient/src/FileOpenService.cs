/*
 * Shows the Windows Forms open-file dialog and returns the chosen path, either for any file or
 * only for TIFF files.
 */
using System.Windows.Forms;

namespace Landmark.Wpf.Client
{
    public class FileOpenService : IFileOpenService
    {
        public string OpenFile()
        {
            string sFile = string.Empty;
            using (OpenFileDialog open = new OpenFileDialog())
            {
                // The dialog result is not checked, so on cancel FileName keeps its default of an
                // empty string and the caller gets "".
                open.ShowDialog();
                sFile = open.FileName;
            }
            return sFile;
        }

        public string OpenTifFile()
        {
            string sFile = string.Empty;
            using (OpenFileDialog open = new OpenFileDialog())
            {
                // Display text before the bar, then the patterns that match both .tif and .tiff
                // files.
                open.Filter = "Tiff Files (*.tif;*.tiff)|*.tif;*.tiff";
                open.ShowDialog();
                sFile = open.FileName;
            }
            return sFile;
        }
    }
}
