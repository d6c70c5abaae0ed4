/*
 * Reports Move when a converted point lies inside the rectangle mark's bounds, otherwise None.
 */
using System.Windows;
using ImageGear.ART;
using ImageGear.Core;

namespace App.Annotations.Points
{
	class RectangleHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTRectangle rectangle;
		private Coordinates.CoordinateTransform transform;
		private Display2.Converter converter;

		public RectangleHitTester(ImGearDoublePoint point, ImGearARTRectangle rectangle, Coordinates.CoordinateTransform transform, Display2.Converter converter)
		{
			this.point = point;
			this.rectangle = rectangle;
			this.transform = transform;
			this.converter = converter;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			ImGearARTMarkHitTest none, move;

			IImGearDoublePoint imagePoint = converter.Convert((IImGearDoublePoint)point);
			// Coordinates are truncated toward zero for the integer Contains check, so 12.9
			// becomes 12.
			IImGearPoint roundedPoint = new ImGearPoint((int)imagePoint.X, (int)imagePoint.Y);

			if (((ImGearARTMark)rectangle).Bounds.Contains(roundedPoint))
			{
				move = ImGearARTMarkHitTest.Move;
				return move;
			}

			none = ImGearARTMarkHitTest.None;
			return none;
		}
	}
}
