// Stand-in for the ImageGear toolkit's OCR engine (namespace ImageGear.Recognition). A recognition
// engine is not rebuilt here: recognition finds no text (the direct-text output is empty) and blank
// page detection counts the page's dark pixels. Only the members the program calls.
using System;
using System.IO;
using ImageGear.Core;

namespace ImageGear.Recognition
{
    public enum ImGearRecDirectTextFormat { imGearRecDirectTextFormatted = 0, IG_RECOG_DIRECT_TEXT_LEGACY = 1 }

    /// <summary>The image of a recognition page.</summary>
    public class ImGearRecImage
    {
        private readonly ImGearPage page;

        internal ImGearRecImage(ImGearPage page) { this.page = page; }

        public void Preprocess() { }

        /// <summary>True when fewer than one pixel in a thousand is dark (scanner specks are let pass).</summary>
        public bool DetectBlankPage()
        {
            ImGearDIB dib = page.DIB;
            long dark = 0, allowed = (long)dib.Width * dib.Height / 1000;
            for (int y = 0; y < dib.Height; y++)
                for (int x = 0; x < dib.Width; x++)
                {
                    dib.GetRgb(x, y, out int r, out int g, out int b);
                    if (r * 299 + g * 587 + b * 114 < 128000 && ++dark > allowed) return false;
                }
            return true;
        }
    }

    public class ImGearRecPage : IDisposable
    {
        internal ImGearRecPage(ImGearPage page) { Image = new ImGearRecImage(page); }

        public ImGearRecImage Image { get; private set; }

        /// <summary>No engine stands behind the stand-in: nothing is recognised.</summary>
        public void Recognize() { }

        public void Dispose() { }
    }

    public class ImGearRecOutputManager
    {
        public string CodePage { get; set; }
        public ImGearRecDirectTextFormat DirectTextFormat { get; set; }

        /// <summary>Writes the page's recognised text to the file: none, so the file is empty.</summary>
        public void WriteDirectText(ImGearRecPage page, string fileName) => File.WriteAllText(fileName, "");
    }

    public class ImGearRecognition : IDisposable
    {
        /// <summary>modulePath is where the toolkit's OCR modules would be installed; nothing is loaded from it.</summary>
        public ImGearRecognition(string modulePath, bool autoStart) { }

        public ImGearRecOutputManager OutputManager { get; } = new ImGearRecOutputManager();

        public ImGearRecPage ImportPage(ImGearPage page) => new ImGearRecPage(page);

        public void Dispose() { }
    }
}
