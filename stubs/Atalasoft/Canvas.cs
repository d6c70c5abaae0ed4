// Stand-in for Atalasoft DotImage's drawing surface (Atalasoft.Imaging.Drawing), which is not
// served here: text is drawn on the image's bitmap with System.Drawing.
using System.Drawing;

namespace Atalasoft.Imaging.Drawing
{
    public class SolidFill
    {
        public SolidFill(Color color) { Color = color; }
        public Color Color { get; private set; }
    }

    public class TextFormat
    {
        /// <summary>Counter-clockwise degrees about the text origin.</summary>
        public double Angle { get; set; }
    }

    public class Canvas
    {
        private readonly AtalaImage image;

        public Canvas(AtalaImage image) { this.image = image; }

        public void DrawText(string text, Point origin, Font font, SolidFill fill)
        {
            DrawText(text, origin, font, fill, new TextFormat());
        }

        /// <summary>The font size is taken at 96 dpi, whatever the page resolution.</summary>
        public void DrawText(string text, Point origin, Font font, SolidFill fill, TextFormat format)
        {
            using (Graphics g = Graphics.FromImage(image.Bitmap))
            using (var pixelFont = new Font(font.FontFamily, font.SizeInPoints * 96f / 72f, font.Style, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(fill.Color))
            {
                g.TranslateTransform(origin.X, origin.Y);
                g.RotateTransform(-(float)format.Angle);
                g.DrawString(text, pixelFont, brush, 0, 0);
            }
        }
    }
}
