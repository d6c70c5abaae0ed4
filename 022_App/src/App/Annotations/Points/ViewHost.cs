/*
 * Coordinate transform that holds a canvas together with the scrollable view and scale settings it
 * is drawn against, and can find a child canvas by name prefix.
 */
using System.Windows;
using System.Windows.Controls;
using ImageGear.Core;
using ImageGear.Display;

namespace App.Annotations.Points
{
	class ViewHost : Coordinates.CoordinateTransform
	{
		private Canvas canvas;
		private readonly string canvasNamePrefix;

		private ImGearDisplayScaleSettings scaleSettings;
		private IImGearScrollableView scrollableView;

		public Canvas Canvas { get { return canvas; } }
		public IImGearScrollableView ScrollableView { get { return scrollableView; } set { scrollableView = value; } }
		public ImGearDisplayScaleSettings ScaleSettings { get { return scaleSettings; } set { scaleSettings = value; } }

		private Canvas FindPrefixedCanvas(Canvas parent)
		{
			Canvas found = null;
			foreach (UIElement element in parent.Children)
			{
				Canvas candidate = element as Canvas;
				if (candidate != null)
				{
					string name = candidate.Name;
					// A name counts only if it is strictly longer than the prefix and starts with
					// it; there is no break, so the last matching child wins, and null is returned
					// when none match.
					if (name != null && name.Length > canvasNamePrefix.Length && name.Substring(0, canvasNamePrefix.Length) == canvasNamePrefix)
					{
						found = element as Canvas;
					}
				}
			}

			return found;
		}
	}
}
