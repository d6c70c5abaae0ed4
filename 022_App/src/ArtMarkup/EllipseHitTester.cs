/*
 * Decides whether a mouse position falls on an ellipse annotation. The position is mapped into
 * document space, the ellipse's bounding box is widened by half the border width on each side, and
 * the point is tested against the ellipse inscribed in that box.
 */
using System;
using System.Windows;

using ImageGear.ART;
using ImageGear.Core;

namespace ArtMarkup
{
	internal class EllipseHitTester
	{
		private ImGearDoublePoint point;
		private ImGearARTEllipse ellipse;
		private CoordinateTransform viewTransform;
		private Display2.Converter mouseToDocumentTransform;

		public EllipseHitTester(ImGearDoublePoint point, ImGearARTEllipse figure, CoordinateTransform viewTransform, Display2.Converter mouseToDocumentTransform)
		{
			this.point = point;
			this.ellipse = figure;

			this.viewTransform = viewTransform;
			this.mouseToDocumentTransform = mouseToDocumentTransform;
		}

		public ImGearARTMarkHitTest HitTest()
		{
			Point mousePoint = PolyRendering.DashPatterns.ToPoint(this.mouseToDocumentTransform.ConvertPoint(this.point));

			int left = this.ellipse.X;
			int top = this.ellipse.Y;
			int right = this.ellipse.X + this.ellipse.Width;
			int bottom = this.ellipse.Y + this.ellipse.Height;

			if (this.ellipse.Border != null)
			{
				left -= this.ellipse.Border.Width / 2;
				top -= this.ellipse.Border.Width / 2;
				right += this.ellipse.Border.Width / 2;
				bottom += this.ellipse.Border.Width / 2;
			}

			int centerX = (left + right) / 2;
			int centerY = (top + bottom) / 2;
			int radiusX = (right - left) / 2;
			int radiusY = (bottom - top) / 2;

			// Example: X=10, Y=20, Width=100, Height=50 and border 4 give a box of 8..112 by
			// 18..72, center (60,45) and radii 52 and 27. The point (86,45) scores 0.25, so it is
			// Inside.
			if (Math.Pow((mousePoint.X - centerX) / radiusX, 2) +
				Math.Pow((mousePoint.Y - centerY) / radiusY, 2) <= 1.0)
				return ImGearARTMarkHitTest.Inside;

			return ImGearARTMarkHitTest.Outside;
		}
	}
}
