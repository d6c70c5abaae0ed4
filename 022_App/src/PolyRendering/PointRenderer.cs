/*
 * Point marks reuse the base renderer as is; only a constructor is declared, forwarding its three
 * arguments.
 */
using ImageGear.ART;
using App.Annotations.Points;
using ArtMarkup;

namespace PolyRendering
{
  internal class PointRenderer : MarkRendererBase<ImGearARTPoint, object>
  {
    public PointRenderer(ImGearARTPoint mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }
  }
}
