/*
 * Ellipse mark renderer that adds nothing of its own; all its behaviour comes from
 * MarkRendererBase.
 */
using ImageGear.ART;

using App.Annotations.Points;

namespace ArtMarkup
{
	internal class EllipseRenderer : MarkRendererBase<ImGearARTEllipse, object>
	{
		public EllipseRenderer(ImGearARTEllipse mark, ViewHost renderer, Display2.Converter systemToViewTransform)
			: base(mark, renderer, systemToViewTransform)
		{
		}
	}
}
