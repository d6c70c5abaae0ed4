/*
 * Builds WPF Rectangle shapes for rectangle marks, placed on a Canvas by the mark bounds and
 * filled and stroked from the given colours and opacity. The renderer override adds no elements,
 * and the simple variant reuses the full builder with every stroke option left unset.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ImageGear.ART;
using ImageGear.Core;
using ArtMarkup;
using System.Windows.Shapes;
using System.Windows.Media;
using App.Annotations.Callouts;
using PolyRendering;

namespace App.Annotations.Points
{
	/// <summary>
	/// Internal class.
	/// </summary>
	/// <exclude/>
	class RectangleBuilder : ArtMarkup.MarkRendererBase<ImGearARTRectangle, object>
	{
		public RectangleBuilder(ImGearARTRectangle mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }

		/// <summary>
		/// Leaves the element list untouched and returns null.
		/// </summary>
		protected override object CreateElements(IList<UIElement> elements)
		{
			return null;
		}

		/// <summary>
		/// Internal Method.
		/// </summary>
		/// <exclude/>
		public static Rectangle CreateRectangle(IImGearRectangle bounds, int opacity, IImGearRGBQuad fillColor, int? strokeThickness, IImGearRGBQuad strokeColor, ImGearARTPenStyle? penStyle)
		{
			Rectangle rectangle = new Rectangle();
			Canvas.SetLeft(rectangle, bounds.Left);
			Canvas.SetTop(rectangle, bounds.Top);
			rectangle.Width = bounds.Width;
			rectangle.Height = bounds.Height;
			Color fill = DashPatterns.ToColor(opacity, fillColor);
			rectangle.Fill = new SolidColorBrush(fill);
			// Stroke stays transparent unless a stroke colour is given, so the brush assigned
			// below always exists.
			Color stroke = Colors.Transparent;

			if (strokeColor != null)
			{
				stroke = DashPatterns.ToColor(opacity, strokeColor);
			}

			// A null thickness leaves the Rectangle's own default thickness in place.
			if (strokeThickness != null)
			{
				rectangle.StrokeThickness = (double)strokeThickness;
			}

			if (penStyle != null)
			{
				// The rectangle's StrokeDashArray collection and the pen style are handed to
				// ApplyDashPattern.
				ApplyDashPattern(rectangle.StrokeDashArray, (ImGearARTPenStyle)penStyle);
			}

			rectangle.Stroke = new SolidColorBrush(stroke);
			return rectangle;
		}

		/// <summary>
		/// Internal Method.
		/// </summary>
		/// <exclude/>
		public static Rectangle CreateSimpleRectangle(IImGearRectangle bounds, int opacity, IImGearRGBQuad fillColor)
		{
			// All stroke options are null: transparent stroke, default thickness and no dash
			// pattern.
			return CreateRectangle(bounds, opacity, fillColor, null, null, null);
		}
	}
}
