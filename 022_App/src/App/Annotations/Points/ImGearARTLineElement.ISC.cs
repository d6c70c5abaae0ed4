/*
 * Builds a WPF Line for a line mark from two endpoints, a thickness, an opacity and a colour; the
 * constructor only forwards to the base renderer.
 */
using System.Windows;
using System.Windows.Controls;
using App.Annotations.Callouts;
using ImageGear.Core;
using ArtMarkup;
using ImageGear.ART;
using System.Windows.Shapes;
using System.Windows.Media;
using PolyRendering;

namespace App.Annotations.Points
{
	/// <summary>
	/// Internal class.
	/// </summary>
	/// <exclude/>
	class LineBuilder : ArtMarkup.MarkRendererBase<ImGearARTLine, object>
	{
		public LineBuilder(ImGearARTLine mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }

		/// <summary>
		/// Internal Method.
		/// </summary>
		/// <exclude/>
		public static Line CreateLine(IImGearPoint start, IImGearPoint end, int thickness, int opacity, IImGearRGBQuad color)
		{
			Line line = new Line();

			line.X1 = start.X;
			line.Y1 = start.Y;
			line.X2 = end.X;
			line.Y2 = end.Y;
			// A thickness of exactly 1 is drawn at 0.5, and every other value is used unchanged.
			line.StrokeThickness = thickness == 1 ? 0.5 : thickness;
			// With a null colour no Stroke brush is assigned.
			if (color != null)
			{
				line.Stroke = new SolidColorBrush(DashPatterns.ToColor(opacity, color));
			}

			return line;
		}
	}
}
