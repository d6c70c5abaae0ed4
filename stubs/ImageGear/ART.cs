// Stand-in for the ImageGear toolkit's annotation API (namespace ImageGear.ART): the annotation page,
// the text mark and burning marks into a raster page. Drawing hands on to System.Drawing. Only the
// members the program calls.
using System.Collections.Generic;
using System.Drawing;
using ImageGear.Core;

namespace ImageGear.ART
{
    public enum ImGearARTCoordinatesType { IMAGE_COORD = 1 }

    public enum ImGearARTBurnInOptions { Overlay = 1 }

    [System.Flags]
    public enum ImGearARTFontStyles { Bold = 1 }

    public abstract class ImGearARTMark
    {
        public object UserData { get; set; }
        public bool Visible { get; set; } = true;

        internal abstract void Draw(Graphics graphics);
    }

    public class ImGearARTText : ImGearARTMark
    {
        public ImGearARTText(ImGearRectangle rectangle, string text, ImGearRGBQuad color)
        {
            Rectangle = rectangle; Text = text; Color = color;
        }

        public ImGearRectangle Rectangle { get; private set; }
        public string Text { get; set; }
        public ImGearRGBQuad Color { get; private set; }
        public string FontName { get; set; } = "Arial";
        /// <summary>Font size in points, scaled by the page's resolution.</summary>
        public double FontSize { get; set; } = 12;
        public ImGearARTFontStyles FontStyleART { get; set; }

        internal override void Draw(Graphics graphics)
        {
            FontStyle style = (FontStyleART & ImGearARTFontStyles.Bold) != 0 ? FontStyle.Bold : FontStyle.Regular;
            using (var font = new Font(FontName, (float)FontSize, style, GraphicsUnit.Point))
            using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(Color.Red, Color.Green, Color.Blue)))
                graphics.DrawString(Text, font, brush, new RectangleF(Rectangle.Left, Rectangle.Top, Rectangle.Width, Rectangle.Height));
        }
    }

    public class ImGearARTPage : IEnumerable<ImGearARTMark>
    {
        private readonly List<ImGearARTMark> marks = new List<ImGearARTMark>();

        public IList<ImGearARTMark> Marks => marks;

        public void AddMark(ImGearARTMark mark, ImGearARTCoordinatesType coordinatesType) => marks.Add(mark);

        public IEnumerator<ImGearARTMark> GetEnumerator() => marks.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => marks.GetEnumerator();
    }

    public static class ImGearART
    {
        /// <summary>
        /// Returns a new 24-bit RGB page holding the page with the marks drawn on it (all marks of
        /// artPage when marks is null).
        /// </summary>
        public static ImGearPage BurnIn(ImGearPage page, ImGearARTPage artPage, ImGearARTBurnInOptions options, IEnumerable<ImGearARTMark> marks)
        {
            ImGearDIB from = page.DIB;
            var result = new ImGearRasterPage(from.Width, from.Height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new[] { 8, 8, 8 }, true);
            result.DIB.ImageResolution = from.ImageResolution;
            using (Bitmap bitmap = from.ToBitmap())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    foreach (ImGearARTMark mark in marks ?? artPage.Marks)
                        mark.Draw(graphics);
                result.DIB.CopyFrom(bitmap);
            }
            return result;
        }
    }
}
