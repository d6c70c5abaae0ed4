/*
 * Computes the geometry and text label of a ruler mark. BuildLinePoints gives the measured segment
 * plus a cross tick at each end, and BuildLabel formats the measured length, sizes the text and
 * places it beside one endpoint. The hit tester calls both static methods so that hit areas match
 * what is drawn. The renderer override adds the shape elements first and then the backdrop.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ImageGear.ART;
using ImageGear.Core;
using App.Annotations.Callouts;
using ArtMarkup;
using PolyRendering;

namespace App.Annotations.Points
{
	/// <summary>
	/// Internal class.
	/// </summary>
	/// <exclude/>
	class RulerBuilder : ArtMarkup.MarkRendererBase<ImGearARTRuler, object>
	{
		public RulerBuilder(ImGearARTRuler mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }

		/// <summary>
		/// Internal Method
		/// </summary>
		/// <exclude/>
		public static ImGearPoint[][] BuildLinePoints(ImGearARTRuler ruler, Display2.Converter converter)
		{
			// Index 0 is the measured segment, index 1 the tick at the start point and index 2 the
			// tick at the end point.
			ImGearPoint[][] lines = new ImGearPoint[3][];
			ImGearPoint start = ruler.StartPoint;
			ImGearPoint end = ruler.EndPoint;
			// Tick lengths are passed through the converter before being used as offsets.
			double startLength = converter.Convert(ruler.StartLineLength);
			double endLength = converter.Convert(ruler.EndLineLength);
			lines[0] = new ImGearPoint[2] { start, end };
			double[] startVector = { start.X, start.Y };
			double[] endVector = { end.X, end.Y };
			// Each tick is centred on its endpoint and runs half its length along the normal of
			// the segment direction and half along the reversed normal; a start length of 8 places
			// the ends at start + 4·normal and start − 4·normal.
			double[] normal = DashPatterns.GeometryMath.UnitNormal(DashPatterns.GeometryMath.Subtract(endVector, startVector));
			double[] reverse = DashPatterns.GeometryMath.Scale(normal, -1);
			double[] forwardOffset = DashPatterns.GeometryMath.Scale(normal, startLength / 2);
			double[] backwardOffset = DashPatterns.GeometryMath.Scale(reverse, startLength / 2);
			lines[1] = new ImGearPoint[2] { DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(startVector, forwardOffset)), DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(startVector, backwardOffset)) };
			forwardOffset = DashPatterns.GeometryMath.Scale(normal, endLength / 2);
			backwardOffset = DashPatterns.GeometryMath.Scale(reverse, endLength / 2);
			lines[2] = new ImGearPoint[2] { DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(endVector, forwardOffset)), DashPatterns.GeometryMath.ToImGearPoint(DashPatterns.GeometryMath.Add(endVector, backwardOffset)) };
			return lines;
		}

		/// <summary>
		/// Internal Method
		/// </summary>
		/// <exclude/>
		public static ImGearARTText BuildLabel(ImGearARTRuler ruler, Display2.Converter converter)
		{
			ImGearARTText text;
			double width, height, swap;

			string label = FormatLength(ruler);
			// The text starts with empty bounds so only its font and content affect the
			// measurement; position and size are filled in after.
			text = new ImGearARTText(new ImGearRectangle(0, 0, 0, 0), label, ruler.Color, ImGearARTTextType.WYSIWYG, ruler.Opacity, null, null, false, 0, ruler.FontName, ruler.FontSize, ruler.FontStyleART, null, null);
			Size size = ArtTextRenderer.MeasureTextSize(text, converter);
			width = converter.Convert(size.Width);
			height = converter.Convert(size.Height);
			IImGearPoint position = GetLabelPosition(ruler, converter);
			ImGearOrientationModes orientation = converter.GetOrientation();
			// In these four orientations width and height are swapped before they are stored.
			if (orientation == ImGearOrientationModes.LeftBottom || orientation == ImGearOrientationModes.LeftTop || orientation == ImGearOrientationModes.RightBottom || orientation == ImGearOrientationModes.RightTop)
			{
				swap = width;
				width = height;
				height = swap;
			}

			text.X = position.X;
			text.Y = position.Y;
			// Sizes are truncated and then grown by one, so a measured 42.7 becomes 43.
			text.Width = (int)width + 1;
			text.Height = (int)height + 1;
			return text;
		}

		protected override object CreateElements(IList<UIElement> elements)
		{
			// Shape elements are added before the backdrop, so the backdrop follows them in the
			// list.
			AddShapeElements(elements);
			DrawBackdrop(elements);

			return null;
		}

		/// <summary>
		/// Internal Method
		/// </summary>
		/// <exclude/>
		private static IImGearPoint GetLabelPosition(ImGearARTRuler ruler, Display2.Converter converter)
		{
			// Ends at the endpoint with the larger Y, or at the end point when both Y values are
			// equal, shifted by 5 on each axis; start (10,50) and end (40,20) give (15,55).
			ImGearPoint position = new ImGearPoint();
			position.X = System.Math.Max(ruler.StartPoint.X, ruler.EndPoint.X);
			position.Y = System.Math.Max(ruler.StartPoint.Y, ruler.EndPoint.Y);

			if (ruler.StartPoint.X <= ruler.EndPoint.X)
			{
				if (ruler.StartPoint.Y > ruler.EndPoint.Y)
				{
					position.X = System.Math.Min(ruler.StartPoint.X, ruler.EndPoint.X);
				}
			}
			else
			{
				if (ruler.StartPoint.Y <= ruler.EndPoint.Y)
				{
					position.X = System.Math.Min(ruler.StartPoint.X, ruler.EndPoint.X);
				}
			}

			position.Y += 5;
			position.X += 5;
			return position;
		}

		/// <summary>
		/// Internal Method
		/// </summary>
		/// <exclude/>
		private static string FormatLength(ImGearARTRuler ruler)
		{
			string result, label;
			double dx, dy, length;
			// Each axis distance is scaled by its own aspect ratio before the Euclidean length;
			// differences of 3 and 4 with ratios of 1/1 give 5.
			dx = (double)System.Math.Abs(ruler.StartPoint.X - ruler.EndPoint.X) * (double)ruler.AspectNumeratorX / ruler.AspectDenominatorX;
			dy = (double)System.Math.Abs(ruler.StartPoint.Y - ruler.EndPoint.Y) * (double)ruler.AspectNumeratorY / ruler.AspectDenominatorY;
			length = System.Math.Sqrt(dx * dx + dy * dy);
			result = "0";
			// Adds one ".0" to the format per precision digit, with precision capped at 10.
			for (int digits = (int)System.Math.Min(ruler.Precision, 10); digits > 0; digits--)
			{
				result += ".0";
			}

			result = length.ToString(result);
			label = ruler.Label;
			// The label turns "%percent" into a literal percent sign and "%result" into the
			// placeholder filled with the formatted length.
			label = label.Replace("%percent", "%");
			label = label.Replace("%result", "{0}");
			result = string.Format(label, result);
			return result;
		}
	}
}
