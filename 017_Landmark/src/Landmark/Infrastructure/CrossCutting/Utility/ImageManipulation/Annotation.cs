using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// Draws a text stamp on a TIFF page and takes it off again. The settings are matched on the
    /// part of their key after the first underscore: Text (lines split by '|'), AddWhiteSpace (a
    /// white band of 55 px a line is added for the text instead of drawing over the page),
    /// PageSideToApplyAnnotation (BOTTOM puts the text below the page, anything else above),
    /// HOROFF (extra left offset) and SaveFormat (0 saves CCITT Group 4, others LZW).
    /// </summary>
    public class Annotation : IDisposable
    {
        private const int LineHeight = 55;
        private readonly byte[] _image;
        private readonly Bitmap _page;
        private readonly SortedList<string, string> _settings;

        private static byte[] _blankPage, _blankPageForWeb;

        /// <summary>
        /// A blank white letter page (8.5 by 11 inches at 200 dpi), to stamp a page of its own on.
        /// </summary>
        public static byte[] BlankPage
        {
            get { return _blankPage ?? (_blankPage = BlankTiff(1700, 2200, 200)); }
        }

        /// <summary>
        /// A blank white letter page at 100 dpi, for splash pages shown on the web.
        /// </summary>
        public static byte[] BlankPageForWeb
        {
            get { return _blankPageForWeb ?? (_blankPageForWeb = BlankTiff(850, 1100, 100)); }
        }

        private static byte[] BlankTiff(int width, int height, float dpi)
        {
            using (var page = new Bitmap(width, height))
            {
                page.SetResolution(dpi, dpi);
                using (var g = Graphics.FromImage(page))
                    g.Clear(Color.White);
                return Tiff.FromBitmap(page, 1);
            }
        }

        public Annotation(byte[] image, SortedList<string, string> settings)
        {
            _image = image;
            _page = new Bitmap(new MemoryStream(image));
            _settings = settings;
        }

        public static Brush GetBrush(string color)
        {
            return string.IsNullOrWhiteSpace(color) ? Brushes.Black : new SolidBrush(Color.FromName(color));
        }

        private string Setting(string name)
        {
            return _settings == null ? null : _settings.Where(s => s.Key.Substring(s.Key.IndexOf("_") + 1) == name).Select(s => s.Value).FirstOrDefault();
        }

        private List<string> Lines
        {
            get { return (Setting("Text") ?? "").Split('|').Where(l => l.Trim() != "").ToList(); }
        }

        private bool AddWhiteSpace
        {
            get { bool add; return bool.TryParse(Setting("AddWhiteSpace"), out add) && add; }
        }

        private bool OnTop
        {
            get { return Setting("PageSideToApplyAnnotation") != "BOTTOM"; }
        }

        private int SaveFormat
        {
            get { int format; return int.TryParse(Setting("SaveFormat"), out format) ? format : 0; }
        }

        /// <summary>
        /// The stamp alone (the text on a white band as wide as the page), or with the page when
        /// withPage is set.
        /// </summary>
        public Bitmap GetStampImage(bool withPage)
        {
            if (withPage)
                return Stamped();
            var band = Blank(_page.Width, Math.Max(1, LineHeight * Lines.Count));
            using (var g = Graphics.FromImage(band))
            {
                g.Clear(Color.White);
                DrawLines(g, 0);
            }
            return band;
        }

        /// <summary>
        /// Stamps the given page (1 is the first) and returns it as a one-page TIFF.
        /// </summary>
        public byte[] ApplyAnnotation(int pageNumber)
        {
            _page.SelectActiveFrame(FrameDimension.Page, pageNumber - 1);
            using (var stamped = Stamped())
                return Tiff.FromBitmap(SaveFormat == 0 ? Tiff.Get1BitTif(stamped) : stamped, SaveFormat);
        }

        /// <summary>
        /// Cuts off the band that ApplyAnnotation added; without AddWhiteSpace the page is
        /// returned as it is, since the text was drawn over it.
        /// </summary>
        public byte[] RemoveAnnotation()
        {
            if (!AddWhiteSpace)
                return _image;
            int band = LineHeight * Lines.Count;
            var area = new Rectangle(0, OnTop ? band : 0, _page.Width, _page.Height - band);
            using (var cropped = Blank(area.Width, area.Height))
            {
                using (var g = Graphics.FromImage(cropped))
                    g.DrawImage(_page, new Rectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
                return Tiff.FromBitmap(SaveFormat == 0 ? Tiff.Get1BitTif(cropped) : cropped, SaveFormat);
            }
        }

        private Bitmap Blank(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            // A page read without resolution tags keeps the new bitmap's default.
            if (_page.HorizontalResolution > 0 && _page.VerticalResolution > 0)
                bitmap.SetResolution(_page.HorizontalResolution, _page.VerticalResolution);
            return bitmap;
        }

        private Bitmap Stamped()
        {
            int band = AddWhiteSpace ? LineHeight * Lines.Count : 0;
            var result = Blank(_page.Width, _page.Height + band);
            using (var g = Graphics.FromImage(result))
            {
                g.Clear(Color.White);
                g.DrawImage(_page, 0, OnTop ? band : 0, _page.Width, _page.Height);
                DrawLines(g, OnTop ? 0 : _page.Height + band - LineHeight * Lines.Count);
            }
            return result;
        }

        private void DrawLines(Graphics g, int top)
        {
            int x = 5, horOff;
            if (int.TryParse(Setting("HOROFF"), out horOff))
                x += horOff;
            using (var font = new Font("Times New Roman", 32, FontStyle.Bold, GraphicsUnit.Pixel))
                foreach (var line in Lines)
                {
                    g.DrawString(line, font, Brushes.Black, x, top + 5);
                    top += LineHeight;
                }
        }

        public void Dispose()
        {
            _page.Dispose();
        }
    }
}
