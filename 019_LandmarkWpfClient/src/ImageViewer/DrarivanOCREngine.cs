using ImageGear.Core;
using ImageGear.Formats;
using ImageGear.Recognition;
using System.IO;
using System.Reflection;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Recognises the first page of the image, writes formatted text to a temporary file, reads it
    /// back and deletes the file.
    /// </summary>
    public class DrarivanOCREngine : Landmark.Infrastructure.CrossCutting.Utility.OCR.IOCRText
    {
        public string GetOCRText(byte[] image)
        {
            // The cast throws InvalidCastException when the first page is not a raster page.
            return GetOCRText((ImGearRasterPage)GetImage(image));
        }

        public static ImGearPage GetImage(byte[] image)
        {
            ImGearDocument doc = null;
            using (var imageMemoryStream = new MemoryStream(image))
            {
                doc = ImGearFileFormats.LoadDocument(imageMemoryStream, 0, -1);
                return doc.Pages[0];
            }
        }

        public string GetOCRText(ImGearRasterPage rasterPage)
        {
            string moduleName = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            string exePath = Path.GetDirectoryName(moduleName);
            if (Directory.Exists(@"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin"))
                exePath = @"C:\Program Files (x86)\Drarivan\ImageGear.NET v19\Bin";

            //Instantiate ImGearRecognition
            ImGearRecognition recognition = new ImGearRecognition(exePath, true);

            //Set up ImageGear Recognition to import the image file.
            ImGearRecPage recPage = recognition.ImportPage(rasterPage);
            recPage.Image.Preprocess();

            //Do the recognition process.
            recPage.Recognize();

            //Set and format OCR Manager for output.
            recognition.OutputManager.CodePage = "Windows ANSI";
            recognition.OutputManager.DirectTextFormat = ImGearRecDirectTextFormat.imGearRecDirectTextFormatted;
            
            //Write out OCR data

            string tempFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Removes any file already at the random name so that WriteDirectText starts from a
            // fresh file.
            if(File.Exists(tempFileName))
            {
                File.Delete(tempFileName);
            }
            recognition.OutputManager.WriteDirectText(recPage, tempFileName);
            // The page and the engine are disposed before the read, since the text is already on
            // disk.
            recPage.Dispose();
            recognition.Dispose();
            string text = File.ReadAllText(tempFileName);
            File.Delete(tempFileName);
           return text;
        }
    }
}
