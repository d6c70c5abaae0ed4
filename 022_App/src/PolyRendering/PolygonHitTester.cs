/*
 * Hit-tests a polygon annotation. The mouse position is converted into document space and tested
 * first against the polygon's interior, then, only when a border is set, against a band along its
 * edges as wide as the border.
 */
using System.Windows;

using ImageGear.ART;
using ImageGear.Core;

namespace PolyRendering
{
	internal class PolygonHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTPolygon polygon;
		private CoordinateTransform viewTransform;
		private Display2.Converter mouseToDocumentTransform;

		public PolygonHitTester(ImGearDoublePoint point, ImGearARTPolygon figure, CoordinateTransform viewTransform, Display2.Converter mouseToDocumentTransform)
		{
			this.point = point;
			this.polygon = figure;

			this.viewTransform = viewTransform;
			this.mouseToDocumentTransform = mouseToDocumentTransform;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			Point mousePoint = DashPatterns.ToPoint(this.mouseToDocumentTransform.ConvertPoint(this.point));
			// The polygon points are used without conversion and are compared directly with the
			// converted mouse point.
			Point[] docPoints = DashPatterns.ToPoints(this.polygon.Points);

			DashPatterns.PolygonContainment segmentsTest = new DashPatterns.PolygonContainment(mousePoint, docPoints);
			if (segmentsTest.Contains())
				return ImGearARTMarkHitTest.Inside;

			if (this.polygon.Border != null)
			{
				int width = this.polygon.Border.Width;
				DashPatterns.PolylineHitTest borderTest = new DashPatterns.PolylineHitTest(mousePoint, docPoints, width);
				if (borderTest.IsHit())
					return ImGearARTMarkHitTest.Inside;
			}

			return ImGearARTMarkHitTest.Outside;
		}
	}
}
