/*
 * Hit-tests a multi-point ruler annotation. The mouse position is converted into document space
 * and then checked against each straight piece of the ruler's polyline and end ticks, using the
 * ruler width as tolerance. It is then checked against the rectangle of the measurement label. The
 * first hit returns Inside; otherwise the result is Outside.
 */
using System.Windows;

using ImageGear.ART;
using ImageGear.Core;

namespace PolyRendering
{
	internal class PolyRulerHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTPolyRuler ruler;
		private Display2.Converter mouseToDocumentTransform;

		public PolyRulerHitTester(ImGearDoublePoint point, ImGearARTPolyRuler figure, CoordinateTransform viewTransform, Display2.Converter mouseToDocumentTransform)
		{
			this.point = point;
			this.ruler = figure;

			this.mouseToDocumentTransform = mouseToDocumentTransform;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			Point mousePoint = DashPatterns.GeometryMath.FromDoublePoint(this.mouseToDocumentTransform.ConvertPoint(this.point));

			ImGearPoint[][] segments = PolyRulerRenderer.ComputeSegments(this.ruler, this.mouseToDocumentTransform);

			for (int i = 0; i < segments.Length; i++)
			{
				// Stops one short of the end so that each pair of consecutive points forms a
				// piece; a group of a single point contributes none.
				for (int j = 0; j < segments[i].Length - 1; j++)
				{
					Point[] segment = new Point[2];
					segment[0] = DashPatterns.GeometryMath.FromPoint(segments[i][j]);
					segment[1] = DashPatterns.GeometryMath.FromPoint(segments[i][j + 1]);

					DashPatterns.ArcHitArea segmentTest = new DashPatterns.ArcHitArea(mousePoint, segment, this.ruler.Width);
					if (segmentTest.IsHit())
						return ImGearARTMarkHitTest.Inside;
				}
			}

			// The label rectangle comes from PolyRulerRenderer.CreateLabel and is tested as a
			// four-corner polygon.
			ImGearARTText label = PolyRulerRenderer.CreateLabel(this.ruler, this.mouseToDocumentTransform);
			Point[] labelCorners = new Point[]
			{
				new Point(label.X, label.Y),
				new Point(label.X + label.Width, label.Y),
				new Point(label.X + label.Width, label.Y + label.Height),
				new Point(label.X, label.Y + label.Height)
			};

			DashPatterns.PolygonContainment labelTest = new DashPatterns.PolygonContainment(mousePoint, labelCorners);
			if (labelTest.Contains())
				return ImGearARTMarkHitTest.Inside;

			return ImGearARTMarkHitTest.Outside;
		}
	}
}
