/*
 * Hit-tests a ruler mark against the same geometry RulerBuilder draws. Each of the three segments,
 * the measured line and both end ticks, is checked with the ruler width, and then the label's
 * rectangle is checked as a four-corner polygon. The first hit returns Move, otherwise None.
 */
using System.Windows;
using ImageGear.ART;
using ImageGear.Core;
using PolyRendering;

namespace App.Annotations.Points
{
	class RulerHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTRuler ruler;
		private Coordinates.CoordinateTransform transform;
		private Display2.Converter converter;

		public RulerHitTester(ImGearDoublePoint point, ImGearARTRuler ruler, Coordinates.CoordinateTransform transform, Display2.Converter converter)
		{
			this.point = point;
			this.ruler = ruler;
			this.transform = transform;
			this.converter = converter;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			ImGearARTMarkHitTest result;
			Point devicePoint;

			devicePoint = DashPatterns.GeometryMath.FromDoublePoint(converter.Convert((IImGearDoublePoint)point));
			// The segments are rebuilt on every call instead of being cached, so they always
			// follow the current ruler values.
			ImGearPoint[][] lines = RulerBuilder.BuildLinePoints(ruler, converter);
			for (int index = 0; index < lines.Length; index++)
			{
				DashPatterns.ArcHitArea area = new DashPatterns.ArcHitArea(devicePoint, new Point[2] { DashPatterns.GeometryMath.FromPoint(lines[index][0]), DashPatterns.GeometryMath.FromPoint(lines[index][1]) }, ruler.Width);
				if (area.IsHit())
				{
					return ImGearARTMarkHitTest.Move;
				}
			}

			ImGearARTText label = RulerBuilder.BuildLabel(ruler, converter);
			// The label rectangle is tested as a polygon with corners listed in clockwise order
			// starting at its top-left.
			DashPatterns.PolygonContainment polygon = new DashPatterns.PolygonContainment(devicePoint, new Point[4] { new Point(label.X, label.Y), new Point(label.X + label.Width, label.Y), new Point(label.X + label.Width, label.Y + label.Height), new Point(label.X, label.Y + label.Height) });
			if (polygon.Contains())
			{
				return ImGearARTMarkHitTest.Move;
			}

			result = ImGearARTMarkHitTest.None;
			return result;
		}
	}
}
