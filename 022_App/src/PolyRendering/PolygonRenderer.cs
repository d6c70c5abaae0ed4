/*
 * Polygon mark renderer whose rendering comes from MarkRendererBase, plus a static helper that
 * builds a filled WPF Polygon from points.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using ImageGear.ART;
using ImageGear.Core;

using App.Annotations.Points;

namespace PolyRendering
{
	internal class PolygonRenderer : ArtMarkup.MarkRendererBase<ImGearARTPolygon, object>
	{
		#region CONSTRUCTOR
		public PolygonRenderer(ImGearARTPolygon mark, ViewHost renderer, Display2.Converter systemToViewTransform)
			: base(mark, renderer, systemToViewTransform)
		{
		}
		#endregion

		#region METHODS

		/// <summary>
		/// The fill colour combines opacity with the RGB quad. Stroke thickness and brush are set
		/// only when given, so a null borderColor leaves the WPF default of no stroke brush.
		/// </summary>
		public static Polygon CreatePolygon(int opacity, IImGearRGBQuad fillColor, int? borderWidth, Color? borderColor, Point[] points)
		{
			Polygon polygon = new Polygon();
			for (int i = 0; i < points.Length; i++)
			{
				polygon.Points.Add(points[i]);
			}
			Color fill = DashPatterns.ToColor(opacity, fillColor);
			polygon.Fill = new SolidColorBrush(fill);
			if (borderWidth.HasValue)
				polygon.StrokeThickness = borderWidth.Value;
			if (borderColor.HasValue)
				polygon.Stroke = new SolidColorBrush(borderColor.Value);

			return polygon;
		}

		#endregion
	}
}
