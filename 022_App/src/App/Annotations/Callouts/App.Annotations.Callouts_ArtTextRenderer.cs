/*
 * Lays out a WPF TextBlock for an ImageGear ART text mark: it applies the mark's font, measures
 * the text inside the mark bounds, works out an alignment offset, turns that offset to match
 * orientation, and places the element on a Canvas. PositionTextBlock is the entry point and calls
 * the helpers in a fixed order: ApplyFont, then GetTextOffset, then ApplyOrientationTransform. The
 * order matters because GetTextOffset measures with the font already set on the TextBlock.
 * MeasureTextSize gives an unconstrained text size. TextBounds maps a laid-out TextBlock back
 * through the converter into a clamped rectangle.
 */
using System;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using ImageGear.Core;
using ImageGear.Display;
using ImageGear.ART; 
using System.Windows.Shapes;
using System.Collections.Generic;

namespace App.Annotations.Callouts
{
	/// <summary>
	/// Class responsible for rendering ImGearARTText.
	/// </summary>
	internal class ArtTextRenderer : ArtMarkup.MarkRendererBase<ImageGear.ART.ImGearARTText, object> 
    {
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ArtTextRenderer class.
		/// </summary>
		/// <param name="mark">Overlay element to be presented.</param>
        /// <param name="viewHost">Scene that will contain the presented overlay element.</param>
        /// <param name="converter">Object responsible for all scaling operations.</param>
        public ArtTextRenderer(ImageGear.ART.ImGearARTText mark, App.Annotations.Points.ViewHost viewHost, Display2.Converter converter) : base(mark, viewHost, converter)
		{}
		
		#endregion

        /// <summary>
        /// A Polygon is split into two calls: ႰႣ receives every point except the last, and ႰႼ
        /// receives the first, last and second-to-last points. Any other Shape goes whole to ႰႥ.
        /// </summary>
        private void AddShape(Canvas canvas, Shape shape)
        {
            if (shape is Polygon)
            {
                Polygon p = (Polygon)shape;
                // The copy stops one short, so a polygon with 5 points yields a 4-element array
                // holding points 0 to 3.
                Point[] ar = new Point[p.Points.Count - 1];
                for (int i = 0; i < p.Points.Count - 1; i++)
                    ar[i] = p.Points[i];
                this.ႰႣ(canvas, ar);
                this.ႰႼ(canvas, new Point[] { p.Points[0], p.Points[p.Points.Count - 1], p.Points[p.Points.Count - 2] });
            }
            else
                this.ႰႥ(canvas, shape);
        }

        /// <summary>
        /// Walks the point list as a ring, moving one step per recursive call in the sign's
        /// direction, so the recursion depth equals the absolute offset. Returns null when a
        /// visited point is not in the list. Example: with 4 points, starting at points[3] with
        /// offset 2 goes to points[0], then to points[1].
        /// </summary>
        private Point? GetPointAtOffset(IList<Point> points, Point start, int offset)
        {
            if (offset == 0)
            {
                return start;
            }
            else if (offset > 0)
            {
                // IndexOf finds the first equal point, so with duplicate coordinates the walk
                // always continues from the earliest copy.
                int i = points.IndexOf(start);
                if (i < 0)
                    return null;
                // Stepping past the last index wraps to index 0.
                return this.GetPointAtOffset(points, points[(i + 1 < points.Count) ? (i + 1) : 0], offset - 1);
            }
            else
            {
                int i = points.IndexOf(start);
                if (i < 0)
                    return null;
                // Stepping before index 0 wraps to the last index.
                return this.GetPointAtOffset(points, points[(i - 1 >= 0) ? (i - 1) : points.Count - 1], offset + 1);
            }
        }
		
        #region TextRendering Helpers

        /// <summary>
        /// Copies the mark's font settings onto the TextBlock. Callers measure afterwards, so every
        /// setting applied here affects the later layout.
        /// </summary>
        private static void ApplyFont(TextBlock textBlock, ImGearARTText text, Display2.Converter converter)
        {
            // With FontDisablePPM set, the size is scaled by the fixed ratio of the two Converter
            // DPI constants. Otherwise it goes through converter.Ⴓ together with the display DPI.
            textBlock.FontSize = text.FontDisablePPM ? text.FontSize
                                          *(Display2.Converter.StandardDisplayDpi / Display2.Converter.StandardImageDpi)
                                          : converter.Ⴓ(text.FontSize, Display2.Converter.StandardDisplayDpi);
            textBlock.FontFamily = new FontFamily(text.FontName);

            // Each style bit is tested on its own, so Bold|Underline sets both the weight and a
            // decoration. The decorations are added to the existing collection rather than
            // replacing it.
            if ((ImGearARTFontStyle.Bold & text.FontStyleART) == ImGearARTFontStyle.Bold)
                textBlock.FontWeight = FontWeights.Bold;
            if ((ImGearARTFontStyle.Italic & text.FontStyleART) == ImGearARTFontStyle.Italic)
                textBlock.FontStyle = FontStyles.Italic;
            if ((ImGearARTFontStyle.Strikeout & text.FontStyleART) == ImGearARTFontStyle.Strikeout)
                textBlock.TextDecorations.Add(TextDecorations.Strikethrough);
            if ((ImGearARTFontStyle.Underline & text.FontStyleART) == ImGearARTFontStyle.Underline)
                textBlock.TextDecorations.Add(TextDecorations.Underline);
        }

        /// <summary>
        /// Returns where the TextBlock's top-left corner should sit relative to the bounds origin.
        /// It also sets the block's Width, and its Height when that is smaller than the bounds. The
        /// alignment cases move the point inside the box. The orientation cases then shift it by a
        /// full negative width or height, because the later transform turns the block about its
        /// origin.
        /// </summary>
        private static ImGearPoint GetTextOffset(ImGearARTText text, TextBlock textBlock, IImGearRectangle bounds)
        {
            OffsetPoint<int, int> p = new OffsetPoint<int, int>(0, 0);

            // The measurement uses the TextBlock's own typeface and size, so ApplyFont must
            // already have run.
            FormattedText ft = new FormattedText(
                textBlock.Text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize,
                textBlock.Foreground);
            // Limiting the width lets FormattedText wrap lines, so Height reflects the wrapped
            // line count.
            ft.MaxTextWidth = bounds.Width;
            ft.Trimming = text.TextTrimming == ImGearARTTextTrimming.WordEllipsis ?
                TextTrimming.WordEllipsis :
                TextTrimming.None;
            // The +1 pads the truncated measurement. Example: with bounds 200x50 and text
            // measuring 120.4x20.3, w=121 and h=21. Text larger than the bounds is clamped to the
            // bounds size.
            int w = (ft.Width <= bounds.Width) ? (int)ft.Width + 1 : bounds.Width;
            int h = (ft.Height <= bounds.Height) ? (int)ft.Height + 1 : bounds.Height;
            textBlock.Width = w;
            // When the text fills the full height, Height is left unset.
            if (h < bounds.Height)
                textBlock.Height = h;

            // Left alignment keeps X at 0. Example: Center gives X=(200-121)/2=39, using integer
            // division.
            switch (text.AlignmentH)
            {
                case ImGearAlignmentHModes.Center:
                    textBlock.TextAlignment = TextAlignment.Center;
                    p = new OffsetPoint<int, int>((bounds.Width - w) / 2, p.Y);
                    break;
                case ImGearAlignmentHModes.Right:
                    textBlock.TextAlignment = TextAlignment.Right;
                    p = new OffsetPoint<int, int>(bounds.Width - w, p.Y);
                    break;
            }

            // Top keeps Y at 0. Middle in the example gives (50-21)/2=14.
            switch (text.AlignmentV)
            {
                case ImGearAlignmentVModes.Middle:
                    p = new OffsetPoint<int, int>(p.X, (bounds.Height - h) / 2);
                    break;
                case ImGearAlignmentVModes.Bottom:
                    p = new OffsetPoint<int, int>(p.X, bounds.Height - h);
                    break;
            }

            // Example: TopRight turns X=39 into -200+39=-161.
            switch (text.Orientation)
            {
                case ImGearOrientationModes.TopRight:
                case ImGearOrientationModes.LeftBottom:
                    p = new OffsetPoint<int, int>(-bounds.Width + p.X, p.Y);
                    break;
                case ImGearOrientationModes.BottomRight:
                case ImGearOrientationModes.RightBottom:
                    p = new OffsetPoint<int, int>(-bounds.Width + p.X, -bounds.Height + p.Y);
                    break;
                case ImGearOrientationModes.BottomLeft:
                case ImGearOrientationModes.RightTop:
                    p = new OffsetPoint<int, int>(p.X, -bounds.Height + p.Y);
                    break;
            }

            return new ImGearPoint(p.X, p.Y);
        }
        
        /// <summary>
        /// Builds a render transform from the orientation. Mirrored modes flip X before rotating,
        /// because TransformGroup applies its children in the order they are added.
        /// </summary>
        private static void ApplyOrientationTransform(TextBlock textBlock, ImGearOrientationModes orientation)
        {
            TransformGroup transformGroup = new TransformGroup();
            RotateTransform rotateTransform = new RotateTransform();
            ScaleTransform scaleTransform = new ScaleTransform();
            // ScaleX of -1 mirrors horizontally. It is only added to the group for the mirrored
            // cases.
            scaleTransform.ScaleX = -1;
            scaleTransform.ScaleY = 1;

            switch (orientation)
            {
                case ImGearOrientationModes.BottomRight:
                    rotateTransform.Angle = 180;
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.RightTop:
                    rotateTransform.Angle = 90;
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.RightBottom:
                    rotateTransform.Angle = 90;
                    transformGroup.Children.Add(scaleTransform);
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.BottomLeft:
                    rotateTransform.Angle = 180;
                    transformGroup.Children.Add(scaleTransform);
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.LeftBottom:
                    rotateTransform.Angle = 270;
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.LeftTop:
                    rotateTransform.Angle = 270;
                    transformGroup.Children.Add(scaleTransform);
                    transformGroup.Children.Add(rotateTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                case ImGearOrientationModes.TopRight:
                    transformGroup.Children.Add(scaleTransform);
                    textBlock.RenderTransform = transformGroup;
                    break;
                // TopLeft and any other value leave RenderTransform untouched, so a transform set
                // by an earlier call stays in place.
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// True only for the four modes whose names begin with Top or Bottom.
        /// </summary>
        public static bool IsQuarterTurn(ImGearOrientationModes orientation)
        {
            return (orientation == ImGearOrientationModes.TopLeft) 
                || (orientation == ImGearOrientationModes.TopRight) 
                || (orientation == ImGearOrientationModes.BottomRight) 
                || (orientation == ImGearOrientationModes.BottomLeft);
        }

        #region Public Methods

        /// <summary>
        /// Sizes, aligns, transforms and clips the TextBlock, then sets Canvas.Left and Canvas.Top
        /// on the element, not on the TextBlock.
        /// </summary>
        public static void PositionTextBlock(FrameworkElement element, TextBlock textBlock, ImGearARTText text, Display2.Converter converter)
        {
            // g is derived from the mode returned by converter.Ⴍ() together with the mark's own
            // orientation. Its Value drives both the offset turns and the render transform.
            ImGearOrientation g = ImGearOrientation.ႳႣ(converter.Ⴍ(), text.Orientation);
            // flip is true when both modes fall in the same IsQuarterTurn group. It decides
            // whether the layout box keeps the mark's width and height or swaps them.
            bool flip = IsQuarterTurn(converter.Ⴍ()) ? IsQuarterTurn(text.Orientation)
                                                     : !IsQuarterTurn(text.Orientation);
            bool rotation = (g.Value == ImGearOrientationModes.TopRight) ||
                            (g.Value == ImGearOrientationModes.BottomLeft) ||
                            (g.Value == ImGearOrientationModes.LeftTop) ||
                            (g.Value == ImGearOrientationModes.RightBottom);

            // r is the mark's Bounds passed through converter.Ⴍ. It supplies the box size and the
            // corner the text is anchored to.
            IImGearRectangle r = converter.Ⴍ((IImGearRectangle)((ImGearARTMark)text).Bounds);
            // r2 sits at the origin, so GetTextOffset computes offsets relative to the box.
            IImGearRectangle r2 = flip ? (IImGearRectangle)new ImGearRectangle(0, 0, r.Width, r.Height)
                                       : (IImGearRectangle)new ImGearRectangle(0, 0, r.Height, r.Width);

            ApplyFont(textBlock, text, converter);
            ImGearPoint p = GetTextOffset(text, textBlock, r2);

            // For the four mirrored results, X is negated before turning, matching the ScaleX of
            // -1 applied later.
            if (rotation)
                p = new ImGearPoint(-p.X, p.Y);
            // Each (-Y, X) step is one quarter turn. Right modes take one, Bottom modes two, Left
            // modes three, and Top modes none. Example: (39,14) becomes (-14,39) after one step
            // and (-39,-14) after two.
            switch (g.Value)
            {
                case ImGearOrientationModes.RightTop:
                case ImGearOrientationModes.RightBottom:
                    p = new ImGearPoint(-p.Y, p.X);
                    break;
                case ImGearOrientationModes.BottomRight:
                case ImGearOrientationModes.BottomLeft:
                    p = new ImGearPoint(-p.Y, p.X);
                    p = new ImGearPoint(-p.Y, p.X);
                    break;
                case ImGearOrientationModes.LeftTop:
                case ImGearOrientationModes.LeftBottom:
                    p = new ImGearPoint(-p.Y, p.X);
                    p = new ImGearPoint(-p.Y, p.X);
                    p = new ImGearPoint(-p.Y, p.X);
                    break;
            }

            IImGearPoint offset = null;
            // The anchor is the corner of r picked by the mode returned by converter.Ⴍ(). For
            // example, BottomRight uses (Left+Width, Top+Height).
            switch (converter.Ⴍ())
            {
                case ImGearOrientationModes.TopLeft:
                case ImGearOrientationModes.LeftTop:
                    offset = new ImGearPoint(r.Left, r.Top);
                    break;
                case ImGearOrientationModes.TopRight:
                case ImGearOrientationModes.RightTop:
                    offset = new ImGearPoint(r.Left + r.Width, r.Top);
                    break;
                case ImGearOrientationModes.BottomRight:
                case ImGearOrientationModes.RightBottom:
                    offset = new ImGearPoint(r.Left + r.Width, r.Top + r.Height);
                    break;
                case ImGearOrientationModes.BottomLeft:
                case ImGearOrientationModes.LeftBottom:
                    offset = new ImGearPoint(r.Left, r.Top + r.Height);
                    break;
            }
            // The final position is the turned text offset plus the anchor corner.
            offset = new ImGearPoint(p.X + offset.X, p.Y + offset.Y);

            ApplyOrientationTransform(textBlock, g.Value);
            // The clip uses the unrotated box size in the TextBlock's local coordinates, so it
            // turns together with the render transform.
            textBlock.Clip = new RectangleGeometry()
            {
                Rect = new Rect(0, 0, r2.Width, r2.Height)
            };
            Canvas.SetLeft(element, offset.X);
            Canvas.SetTop(element, offset.Y);
        }

        /// <summary>
        /// Measures the mark's ActualText with its font and no width limit, so lines break only at
        /// explicit line breaks. Unlike GetTextOffset, it returns the raw fractional size with no
        /// +1 padding.
        /// </summary>
        public static Size MeasureTextSize(ImGearARTText text, Display2.Converter converter)
        {
            Size sz = new Size();
            TextBlock tb = new TextBlock();
            tb.Text = text.ActualText;
            ApplyFont(tb, text, converter);
            // The TextBlock exists only to carry the font values set by ApplyFont into the
            // FormattedText.
            FormattedText f = new FormattedText(
                tb.Text,
                System.Globalization.CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch),
                tb.FontSize,
                tb.Foreground);
            sz.Width = f.Width;
            sz.Height = f.Height;
            return sz;
        }

        #endregion


		#region Nested classes

		/// <summary>
		/// Holds a rectangle built from a placed TextBlock's Canvas position and actual size, each
		/// mapped through converter.Ⴗ.
		/// </summary>
		public class TextBounds
        {
            public TextBounds(TextBlock element, Display2.Converter converter, ImGearRectangle maxBounds)
            {
                IImGearPoint p = new ImGearPoint((int)Canvas.GetLeft(element), (int)Canvas.GetTop(element));
                p = converter.Ⴗ(p);
                // The +1 applies even to whole numbers: ActualWidth 120.0 and 120.4 both become
                // 121 before conversion.
                int w = converter.Ⴗ((int)element.ActualWidth + 1);  // Round to upper integer
                int h = converter.Ⴗ((int)element.ActualHeight + 1);
                // Only the size is clamped to maxBounds. The position is kept as converted.
                w = Math.Min(w, maxBounds.Width);
                h = Math.Min(h, maxBounds.Height);
                this.bx = new ImGearRectangle(p.X, p.Y, w, h);
            }

            public ImGearRectangle Bounds
            {
                get
                {
                    return this.bx;
                }
            }

            ImGearRectangle bx;
        }

		#endregion
	}
}
