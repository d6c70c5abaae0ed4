/*
 * Decides whether a point hits a line mark. The point is converted and tested first against the
 * line body using the line width, then against the start head and the end head when those heads
 * exist. The first hit returns Move, and a miss on every part returns None.
 */
using System.Windows;
using ImageGear.ART;
using ImageGear.Core;
using PolyRendering;

namespace App.Annotations.Points
{
	partial class LineHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTLine line;
		private Coordinates.CoordinateTransform transform;
		private Display2.Converter converter;

		public LineHitTester(ImGearDoublePoint point, ImGearARTLine line, Coordinates.CoordinateTransform transform, Display2.Converter converter)
		{
			this.point = point;
			this.line = line;
			this.transform = transform;
			this.converter = converter;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			ImGearARTMarkHitTest result;

			// Only the query point goes through the converter; the endpoints are converted to WPF
			// points directly.
			Point devicePoint = DashPatterns.ConvertDoublePoint(converter.Convert((IImGearDoublePoint)point));
			Point start = DashPatterns.ConvertPoint(line.StartPoint);
			Point end = DashPatterns.ConvertPoint(line.EndPoint);

			DashPatterns.ArcHitArea area = new DashPatterns.ArcHitArea(devicePoint, new Point[2] { start, end }, line.Width);
			if (area.IsHit())
			{
				return ImGearARTMarkHitTest.Move;
			}

			// Heads are tested only when present, and HitTestHead is told which end it is
			// checking.
			if (line.StartHeadType != ImGearARTLineHeadType.NoHead)
			{
				if (HitTestHead(devicePoint, line.StartPoint, line.EndPoint, line.StartHeadAngle, line.StartHeadLength, line.StartHeadType, LineHeadGeometry.HeadEnd.start))
				{
					return ImGearARTMarkHitTest.Move;
				}
			}

			if (line.EndHeadType != ImGearARTLineHeadType.NoHead)
			{
				if (HitTestHead(devicePoint, line.StartPoint, line.EndPoint, line.EndHeadAngle, line.EndHeadLength, line.EndHeadType, LineHeadGeometry.HeadEnd.end))
				{
					return ImGearARTMarkHitTest.Move;
				}
			}

			result = ImGearARTMarkHitTest.None;
			return result;
		}
	}
}
