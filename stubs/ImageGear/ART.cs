// Stand-in for the ImageGear toolkit's annotation API (namespace ImageGear.ART): the annotation page,
// the text, image, rectangle, line and ruler marks and burning marks into a raster page. Drawing hands
// on to System.Drawing. Only the members the program calls.
using System.Collections.Generic;
using System.Drawing;
using ImageGear.Core;

namespace ImageGear.ART
{
    public enum ImGearARTCoordinatesType
    {
        IMAGE_COORD = 1, Image = 1, ImGearARTCoordinatesImage = 1, Display = 0, imGearARTCoordinatesUnit100 = 2,
    }

    /// <summary>Overlay and ALL burn every mark; AllVisibleMarks and ForceTransparency only the visible ones.</summary>
    public enum ImGearARTBurnInOptions { Overlay = 1, ALL = 2, AllVisibleMarks = 3, imGearARTBurnInForceTransparency = 4 }

    [System.Flags]
    public enum ImGearARTFontStyles
    {
        Bold = 1, ImGearARTFontStyleBold = 1, imGearARTFontStyleBold = 1, IG_ART_FONT_STYLE_BOLD = 1,
        ImGearARTFontStyleItalic = 2, IG_ART_FONT_STYLE_ITALIC = 2,
        ImGearARTFontStyleBoldItalic = 3,
        ImGearARTFontStyleUnderlined = 4, IG_ART_FONT_STYLE_UNDERLINE = 4,
        IG_ART_FONT_STYLE_STRIKEOUT = 8,
        ImGearARTFontStyleRegular = 0, IG_ART_FONT_STYLE_NORMAL = 0,
    }

    public enum ImGearARTMarkType { Text = 1, Image = 2, Rectangle = 3, Line = 4, Ruler = 5, Point = 6 }

    /// <summary>The older names of the mark types.</summary>
    public static class ImGearARTMarkTypes
    {
        public const ImGearARTMarkType IG_ART_TEXT_MARK = ImGearARTMarkType.Text;
        public const ImGearARTMarkType IG_ART_IMAGE_MARK = ImGearARTMarkType.Image;
    }

    public abstract class ImGearARTMark
    {
        public object UserData { get; set; }
        public Dictionary<string, string> UserDataAttributes { get; } = new Dictionary<string, string>();
        public bool Visible { get; set; } = true;
        public abstract ImGearARTMarkType Type { get; }
        /// <summary>The rectangle the mark covers on the page.</summary>
        public abstract ImGearRectangle Bounds { get; }

        internal abstract void Draw(Graphics graphics);

        internal static Color ToColor(IImGearRGBQuad color) => System.Drawing.Color.FromArgb(color.Red, color.Green, color.Blue);

        internal static RectangleF ToRectangle(ImGearRectangle r) => new RectangleF(r.Left, r.Top, r.Width, r.Height);
    }

    public class ImGearARTBorder
    {
        public IImGearRGBQuad Color { get; set; }
    }

    public class ImGearARTMarkEventArgs : System.EventArgs
    {
        public ImGearARTMarkEventArgs(ImGearARTMark mark) { Mark = mark; }

        public ImGearARTMark Mark { get; private set; }
    }

    public class ImGearARTText : ImGearARTMark
    {
        /// <summary>The text tool's template: an empty box.</summary>
        public ImGearARTText() : this(new ImGearRectangle(), "", new ImGearRGBQuad(0, 0, 0)) { }

        public ImGearARTText(ImGearRectangle rectangle, string text, IImGearRGBQuad color)
        {
            Rectangle = rectangle; Text = text; TextColor = color;
        }

        public ImGearRectangle Rectangle { get; private set; }
        public string Text { get; set; }
        public IImGearRGBQuad Color => TextColor;
        public IImGearRGBQuad TextColor { get; set; }
        /// <summary>The box behind the text: filled when FillColor is set, Opacity 0 to 255.</summary>
        public IImGearRGBQuad FillColor { get; set; }
        public int Opacity { get; set; } = 255;
        public ImGearARTBorder Border { get; } = new ImGearARTBorder();
        public string FontName { get; set; } = "Arial";
        /// <summary>Font size in points, scaled by the page's resolution.</summary>
        public float FontSize { get; set; } = 12;
        public ImGearARTFontStyles FontStyleART { get; set; }
        /// <summary>Which way the text runs: TopLeft is upright, the 90-degree modes turn it.</summary>
        public ImGearOrientationModes Orientation { get; set; } = ImGearOrientationModes.TopLeft;
        public override ImGearARTMarkType Type => ImGearARTMarkType.Text;
        public override ImGearRectangle Bounds => Rectangle;

        internal override void Draw(Graphics graphics)
        {
            FontStyle style = FontStyle.Regular;
            if ((FontStyleART & ImGearARTFontStyles.Bold) != 0) style |= FontStyle.Bold;
            if ((FontStyleART & ImGearARTFontStyles.ImGearARTFontStyleItalic) != 0) style |= FontStyle.Italic;
            if ((FontStyleART & ImGearARTFontStyles.ImGearARTFontStyleUnderlined) != 0) style |= FontStyle.Underline;
            if ((FontStyleART & ImGearARTFontStyles.IG_ART_FONT_STYLE_STRIKEOUT) != 0) style |= FontStyle.Strikeout;
            var format = new StringFormat();
            if (Orientation == ImGearOrientationModes.RightTop || Orientation == ImGearOrientationModes.LeftBottom)
                format.FormatFlags = StringFormatFlags.DirectionVertical;
            if (FillColor != null)
                using (var fill = new SolidBrush(System.Drawing.Color.FromArgb(Opacity, ToColor(FillColor))))
                    graphics.FillRectangle(fill, ToRectangle(Rectangle));
            using (var font = new Font(FontName, (float)FontSize, style, GraphicsUnit.Point))
            using (var brush = new SolidBrush(ToColor(TextColor)))
                graphics.DrawString(Text, font, brush, ToRectangle(Rectangle), format);
        }
    }

    public class ImGearARTPage : IEnumerable<ImGearARTMark>
    {
        private readonly List<ImGearARTMark> marks = new List<ImGearARTMark>();
        private readonly List<int> ids = new List<int>();
        private readonly HashSet<ImGearARTMark> selected = new HashSet<ImGearARTMark>();
        private int nextId = 1;

        public IList<ImGearARTMark> Marks => marks;
        public int MarkCount => marks.Count;
        /// <summary>True once a mark was added or removed.</summary>
        public bool MarksChanged { get; set; }

        /// <summary>Adds the mark and returns its id on this page.</summary>
        public int AddMark(ImGearARTMark mark, ImGearARTCoordinatesType coordinatesType)
        {
            marks.Add(mark);
            ids.Add(nextId);
            MarksChanged = true;
            return nextId++;
        }

        public void MarkSelect(int id, bool select)
        {
            int index = ids.IndexOf(id);
            if (index >= 0) Select(marks[index], select);
        }

        public bool MarkIsSelected(ImGearARTMark mark) => selected.Contains(mark);

        public void SelectMarks(bool select)
        {
            foreach (ImGearARTMark mark in marks) Select(mark, select);
        }

        public void MarkRemove(ImGearARTMark mark)
        {
            int index = marks.IndexOf(mark);
            if (index < 0) return;
            marks.RemoveAt(index);
            ids.RemoveAt(index);
            selected.Remove(mark);
            MarksChanged = true;
        }

        public void RemoveMarks()
        {
            foreach (ImGearARTMark mark in new List<ImGearARTMark>(marks)) MarkRemove(mark);
        }

        public void RemoveMarks(System.Collections.ICollection marksToRemove)
        {
            foreach (object mark in marksToRemove) MarkRemove(mark as ImGearARTMark);
        }

        private void Select(ImGearARTMark mark, bool select)
        {
            if (select) selected.Add(mark); else selected.Remove(mark);
        }

        public IEnumerator<ImGearARTMark> GetEnumerator() => marks.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => marks.GetEnumerator();
    }

    public static class ImGearART
    {
        /// <summary>
        /// Returns a new 24-bit RGB page holding the page with the marks drawn on it (all marks of
        /// artPage when marks is null).
        /// </summary>
        public static ImGearPage BurnIn(ImGearPage page, ImGearARTPage artPage, ImGearARTBurnInOptions options) => BurnIn(page, artPage, options, null);

        public static ImGearPage BurnIn(ImGearPage page, ImGearARTPage artPage, ImGearARTBurnInOptions options, IEnumerable<ImGearARTMark> marks)
        {
            bool visibleOnly = options == ImGearARTBurnInOptions.AllVisibleMarks || options == ImGearARTBurnInOptions.imGearARTBurnInForceTransparency;
            ImGearDIB from = page.DIB;
            var result = new ImGearRasterPage(from.Width, from.Height, new ImGearColorSpace(ImGearColorSpaceIDs.RGB), new[] { 8, 8, 8 }, true);
            result.DIB.ImageResolution = from.ImageResolution;
            using (Bitmap bitmap = from.ToBitmap())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    foreach (ImGearARTMark mark in marks ?? artPage.Marks)
                        if (mark.Visible || !visibleOnly) mark.Draw(graphics);
                result.DIB.CopyFrom(bitmap);
            }
            return result;
        }
    }
}
