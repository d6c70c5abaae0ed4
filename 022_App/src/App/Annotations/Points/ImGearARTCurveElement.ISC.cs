/*
 * Turns point lists for curve marks into double-precision points, dropping consecutive repeats.
 * The single static helper is used on its own, and the renderer constructor only passes its
 * arguments to the base renderer.
 */
using System.Windows;
using System.Windows.Controls;
using ImageGear.Core;
using ImageGear.ART;
using App.Annotations.Callouts;
using ArtMarkup;

namespace App.Annotations.Points
{
	/// <summary>
	/// Internal class.
	/// </summary>
	/// <exclude/>
	class CurveVisualBuilder : ArtMarkup.MarkRendererBase<ImGearARTCurve, object>
	{
		public CurveVisualBuilder(ImGearARTCurve mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }

		/// <summary>
		/// Internal Method
		/// </summary>
		/// <exclude/>
		public static ImGearDoublePoint[] ConvertToDoublePoints(ImGearPoint[] points)
		{
			// First pass only counts points equal to their predecessor, so the result array can be
			// sized exactly before any copying.
			int duplicates = 0;
			ImGearDoublePoint[] result;
			for (int index = 1; index < points.Length; index++)
			{
				if (points[index].X == points[index - 1].X && points[index].Y == points[index - 1].Y)
				{
					duplicates++;
				}
			}

			// With repeats, a point is kept only when its successor differs; for [A, A, B], A is
			// emitted at index 2 and B is appended below, giving [A, B].
			if (duplicates > 0)
			{
				result = new ImGearDoublePoint[points.Length - duplicates];
				int source = 1;
				int target = 0;
				for (; source < points.Length; source++)
				{
					if (points[source].X != points[source - 1].X || points[source].Y != points[source - 1].Y)
					{
						result[target++] = new ImGearDoublePoint(points[source - 1].X, points[source - 1].Y);
					}
				}

				// The loop never emits the final point because it has no successor, so it is
				// always appended here.
				result[target++] = new ImGearDoublePoint(points[source - 1].X, points[source - 1].Y);
			}
			else
			{
				// No repeats, including an empty input, gives a one-to-one copy.
				result = new ImGearDoublePoint[points.Length];
				for (int copyIndex = 0; copyIndex < points.Length; copyIndex++)
				{
					result[copyIndex] = new ImGearDoublePoint(points[copyIndex].X, points[copyIndex].Y);
				}
			}

			return result;
		}
	}
}
