/*
 * Renders a multi-point ruler annotation and supplies the geometry that its hit tester reuses.
 * ComputeSegments returns the polyline plus a perpendicular tick at each end. CreateLabel builds a
 * caption text mark, sizes it through the converter and places it near the ruler's ends.
 * CreateElements adds the ruler shapes and then the visuals to the element list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

using ImageGear.ART;
using ImageGear.Core;

using App.Annotations.Callouts;
using App.Annotations.Points;

namespace PolyRendering
{
	internal partial class PolyRulerRenderer : ArtMarkup.MarkRendererBase<ImGearARTPolyRuler, object>
	{

		#region CONSTRUCTOR

		public PolyRulerRenderer(ImGearARTPolyRuler mark, ViewHost renderer, Display2.Converter systemToViewTransform)
			: base(mark, renderer, systemToViewTransform)
		{
		}

		#endregion CONSTRUCTOR

		#region INSTANCE METHODS

		/// <summary>
		/// Group 0 copies the ruler points. With two or more points, groups 1 and 2 are the start
		/// and end ticks, whose lengths are first converted through the converter.
		/// </summary>
		public static ImGearPoint[][] ComputeSegments(ImGearARTPolyRuler ruler, Display2.Converter converter)
		{
			ImGearPoint[][] segments;

			bool definedSegment = ruler.Points.Length > 1;
			if (definedSegment)
				segments = new ImGearPoint[3][];
			else
				segments = new ImGearPoint[1][];

			double startSegmentLength = converter.ConvertLength(ruler.StartLineLength);
			double endSegmentLength = converter.ConvertLength(ruler.EndLineLength);

			segments[0] = new ImGearPoint[ruler.Points.Length];
			for (int i = 0; i < ruler.Points.Length; i++)
			{
				segments[0][i] = ruler.Points[i];
			}

			if (definedSegment)
			{
				segments[1] = BuildEndLine(ruler.Points[0], ruler.Points[1], startSegmentLength);
				// The end tick is perpendicular to the last piece, with the second-to-last point
				// giving its direction.
				segments[2] = BuildEndLine(ruler.Points[ruler.Points.Length - 1], ruler.Points[ruler.Points.Length - 2], endSegmentLength);
			}

			return segments;
		}

		public static ImGearARTText CreateLabel(ImGearARTPolyRuler ruler, Display2.Converter converter)
		{
			var caption = BuildCaption(ruler);

			ImGearARTText text = new ImGearARTText(new ImGearRectangle(), caption, ruler.Color, default(ImGearARTTextType), ruler.Opacity, null, null, false, 0,
														   ruler.FontName, ruler.FontSize, ruler.FontStyleART, null, null);

			Size placementSize = ArtTextRenderer.MeasureTextSize(text, converter);

			double width = converter.ConvertLength(placementSize.Width);
			double height = converter.ConvertLength(placementSize.Height);

			IImGearPoint location = GetLabelLocation(ruler);

			ImGearOrientationModes orientation = converter.GetOrientation();

			// For quarter-turn orientations, the measured width and height are swapped so they
			// follow the rotated view.
			if (orientation == ImGearOrientationModes.LeftBottom ||
				orientation == ImGearOrientationModes.LeftTop ||
				orientation == ImGearOrientationModes.RightBottom ||
				orientation == ImGearOrientationModes.RightTop)
			{
				double swap = width;
				width = height;
				height = swap;
			}

			text.X = location.X;
			text.Y = location.Y;

			// Adds one after truncation so a fractional size is not cut short; for example, 42.7
			// becomes 43.
			text.Width = (int)width + 1;
			text.Height = (int)height + 1;

			return text;
		}

		/// <summary>
		/// Shapes are added before visuals; the null result fills the base class's object type
		/// parameter.
		/// </summary>
		protected override object CreateElements(IList<UIElement> elements)
		{
			AddRulerShapes(elements);

			AddVisuals(elements);

			return null;
		}

		/// <summary>
		/// Returns a segment of length width centred on center and running perpendicular to the
		/// direction from center to next.
		/// </summary>
		private static ImGearPoint[] BuildEndLine(ImGearPoint center, ImGearPoint next, double width)
		{
			double[] dblCenterOfWidthLine = new double[] { center.X, center.Y };
			double[] dblNextPoint = new double[] { next.X, next.Y };

			// vectorRuler is the direction turned a quarter turn. Example: center (0,0), next
			// (10,0) and width 6 give direction (1,0), perpendicular (0,1), and ends (0,3) and
			// (0,-3).
			double[] direction = DashPatterns.GeometryMath.Normalize(DashPatterns.GeometryMath.Subtract(dblNextPoint, dblCenterOfWidthLine));
			double[] vectorRuler = new double[] { -direction[1], direction[0] };
			double[] vectorRuler1 = DashPatterns.GeometryMath.Multiply(vectorRuler, -1);

			return new ImGearPoint[] {
						DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(dblCenterOfWidthLine, DashPatterns.GeometryMath.Multiply(vectorRuler, width / 2))),
						DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(dblCenterOfWidthLine, DashPatterns.GeometryMath.Multiply(vectorRuler1, width / 2)))
					};
		}

		/// <summary>
		/// Uses only the first and last points. Y is the larger of their two Y values. X is the
		/// larger of their X values unless one coordinate rises while the other falls, in which
		/// case it is the smaller. Example: (10,50) and (100,20) give (10,50), and the offset of 5
		/// makes it (15,55).
		/// </summary>
		private static IImGearPoint GetLabelLocation(ImGearARTPolyRuler ruler)
		{
			ImGearPoint location = new ImGearPoint();

			var point0 = ruler.Points[0];
			var point1 = ruler.Points[ruler.Points.Length - 1];

			location.X = Math.Max(point0.X, point1.X);
			location.Y = Math.Max(point0.Y, point1.Y);
			if ((point0.X > point1.X) != (point0.Y > point1.Y))
				location.X = Math.Min(point0.X, point1.X);

			location.Y += 5;
			location.X += 5;

			return location;
		}

		private static string BuildCaption(ImGearARTPolyRuler ruler)
		{
			double distance = 0;

			// Sums the piece lengths after scaling each axis by its aspect ratio; a 3-by-4 step
			// with unit aspects adds 5.
			for (int i = 0; i < ruler.Points.Length - 1; i++)
			{
				double deltaX = (double)Math.Abs(ruler.Points[i].X - ruler.Points[i + 1].X) * ruler.AspectNumeratorX / ruler.AspectDenominatorX;
				double deltaY = (double)Math.Abs(ruler.Points[i].Y - ruler.Points[i + 1].Y) * ruler.AspectNumeratorY / ruler.AspectDenominatorY;

				double segmentLength = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);

				distance += segmentLength;
			}

			string str = StringDecoder2.Decode(1188471669);
			// Precision is clamped to 0..10, and one decoded piece is appended to the format per
			// digit. Precision 15 appends ten pieces and -2 appends none.
			int digits = Math.Min(ruler.Precision, 10);
			if (digits < 0)
				digits = 0;
			while (digits-- > 0)
				str += StringDecoder.Decode(1188471675);

			string strDistance = distance.ToString(str, CultureInfo.CurrentCulture);
			string label = ruler.Label;
			// The label is edited with decoded substitutions and then joined with the formatted
			// distance through a decoded composite format in the current culture.
			label = label.Replace(StringDecoder.Decode(1188471674), string.Empty);
			label = label.Replace(StringDecoder3.Decode(1188471668), StringDecoder.Decode(1188471673));
			strDistance = String.Format(CultureInfo.CurrentCulture, StringDecoder2.Decode(1188471675), strDistance, label);

			return strDistance;
		}

		#endregion INSTANCE METHODS
	}
}
