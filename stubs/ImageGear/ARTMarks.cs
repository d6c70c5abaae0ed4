// Stand-in for the ImageGear toolkit's image, rectangle, line and ruler annotation marks (namespace
// ImageGear.ART) that the desk client's image viewer places on pages. Drawing hands on to
// System.Drawing. Only the members the program calls.
using System.Drawing;
using ImageGear.Core;

namespace ImageGear.ART
{
    /// <summary>A picture read from a file, drawn stretched into its rectangle.</summary>
    public class ImGearARTImage : ImGearARTMark
    {
        private readonly ImGearRectangle rectangle;

        public ImGearARTImage(ImGearRectangle rectangle, string fileName)
        {
            this.rectangle = rectangle;
            FileName = fileName;
        }

        public string FileName { get; private set; }
        public int X => rectangle.Left;
        public int Y => rectangle.Top;
        public int Width => rectangle.Width;
        public int Height => rectangle.Height;
        /// <summary>TopLeft is upright; RightTop turns the picture 90 degrees clockwise, LeftBottom 90 degrees counter-clockwise.</summary>
        public ImGearOrientationModes Orientation { get; set; } = ImGearOrientationModes.TopLeft;
        public override ImGearARTMarkType Type => ImGearARTMarkType.Image;
        public override ImGearRectangle Bounds => rectangle;

        internal override void Draw(Graphics graphics)
        {
            using (var image = new Bitmap(FileName))
            {
                if (Orientation == ImGearOrientationModes.RightTop) image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                else if (Orientation == ImGearOrientationModes.LeftBottom) image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                else if (Orientation == ImGearOrientationModes.BottomRight) image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                graphics.DrawImage(image, ToRectangle(rectangle));
            }
        }
    }

    /// <summary>A filled rectangle (black-out, white-out, the OCR and crop selections).</summary>
    public class ImGearARTRectangle : ImGearARTMark
    {
        private readonly ImGearRectangle rectangle;

        /// <summary>The rectangle tool's template: an empty black rectangle.</summary>
        public ImGearARTRectangle() : this(new ImGearRectangle(), new ImGearRGBQuad(0, 0, 0)) { }

        public ImGearARTRectangle(ImGearRectangle rectangle, IImGearRGBQuad fillColor)
        {
            this.rectangle = rectangle;
            FillColor = fillColor;
        }

        public IImGearRGBQuad FillColor { get; set; }
        /// <summary>0 (clear) to 255 (hides what is under it).</summary>
        public int Opacity { get; set; } = 255;
        public ImGearARTBorder Border { get; } = new ImGearARTBorder();
        public int X => rectangle.Left;
        public int Y => rectangle.Top;
        public int Width => rectangle.Width;
        public int Height => rectangle.Height;
        public override ImGearARTMarkType Type => ImGearARTMarkType.Rectangle;
        public override ImGearRectangle Bounds => rectangle;

        internal override void Draw(Graphics graphics)
        {
            using (var brush = new SolidBrush(System.Drawing.Color.FromArgb(Opacity, ToColor(FillColor))))
                graphics.FillRectangle(brush, ToRectangle(rectangle));
            if (Border.Color != null)
                using (var pen = new Pen(ToColor(Border.Color)))
                    graphics.DrawRectangle(pen, rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
        }
    }

    public class ImGearARTLine : ImGearARTMark
    {
        public ImGearARTLine(ImGearPoint start, ImGearPoint end, ImGearRGBQuad color)
        {
            Start = start; End = end; Color = color;
        }

        public ImGearPoint Start { get; private set; }
        public ImGearPoint End { get; private set; }
        public ImGearRGBQuad Color { get; set; }
        public override ImGearARTMarkType Type => ImGearARTMarkType.Line;
        public override ImGearRectangle Bounds => BoundsOf(Start, End);

        internal override void Draw(Graphics graphics)
        {
            using (var pen = new Pen(ToColor(Color)))
                graphics.DrawLine(pen, Start.X, Start.Y, End.X, End.Y);
        }

        internal static ImGearRectangle BoundsOf(ImGearPoint a, ImGearPoint b)
            => new ImGearRectangle(System.Math.Min(a.X, b.X), System.Math.Min(a.Y, b.Y), System.Math.Abs(a.X - b.X), System.Math.Abs(a.Y - b.Y));
    }

    /// <summary>
    /// A line with a tick and a label every AspectDenominatorX / AspectNumeratorX pixels along x
    /// (one unit of the page resolution when set from it); "%d" in Label is the unit count.
    /// </summary>
    public class ImGearARTRuler : ImGearARTLine
    {
        public ImGearARTRuler(ImGearPoint start, ImGearPoint end, ImGearRGBQuad color, ImGearResolution resolution) : base(start, end, color)
        {
            Resolution = resolution;
        }

        public ImGearResolution Resolution { get; private set; }
        public int AspectDenominatorX { get; set; } = 1;
        public int AspectDenominatorY { get; set; } = 1;
        public int AspectNumeratorX { get; set; } = 1;
        public int AspectNumeratorY { get; set; } = 1;
        public string Label { get; set; } = "%d";
        public override ImGearARTMarkType Type => ImGearARTMarkType.Ruler;

        internal override void Draw(Graphics graphics)
        {
            base.Draw(graphics);
            int unit = AspectNumeratorX <= 0 ? 0 : AspectDenominatorX / AspectNumeratorX;
            if (unit <= 0) return;
            int left = System.Math.Min(Start.X, End.X), right = System.Math.Max(Start.X, End.X);
            using (var pen = new Pen(ToColor(Color)))
            using (var brush = new SolidBrush(ToColor(Color)))
            using (var font = new Font("Arial", 8))
                for (int x = left, n = 0; x <= right; x += unit, n++)
                {
                    graphics.DrawLine(pen, x, Start.Y, x, Start.Y + 10);
                    graphics.DrawString((Label ?? "").Replace("%d", n.ToString()), font, brush, x, Start.Y + 12);
                }
        }
    }

    /// <summary>A point placed with the point tool; the viewer replaces it by the stamp its UserData names.</summary>
    public class ImGearARTPoint : ImGearARTMark
    {
        public ImGearARTPoint() : this(new ImGearPoint(0, 0)) { }

        public ImGearARTPoint(ImGearPoint point) { Point = point; }

        public ImGearPoint Point { get; private set; }
        public override ImGearARTMarkType Type => ImGearARTMarkType.Point;
        public override ImGearRectangle Bounds => new ImGearRectangle(Point.X, Point.Y, 0, 0);

        internal override void Draw(Graphics graphics) { }
    }
}
