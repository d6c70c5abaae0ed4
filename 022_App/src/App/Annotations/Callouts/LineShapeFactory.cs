/*
 * Builds WPF line shapes for polyline annotations from ImageGear points, width, opacity and
 * colour. The static CreateLine needs no instance, and the constructor only passes the mark, view
 * host and converter to the renderer base.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using IG = ImageGear;
using App.Annotations.Points;
using PolyRendering;

namespace App.Annotations.Callouts
{
   internal class LineShapeFactory : ArtMarkup.MarkRendererBase<IG.ART.ImGearARTPolyline, System.Object>
   {
      public LineShapeFactory(IG.ART.ImGearARTPolyline mark, ViewHost viewHost, Converter converter)
         : base(mark, viewHost, converter)
      {
      }

      public static System.Windows.Shapes.Line CreateLine(IG.Core.ImGearPoint startPoint, IG.Core.ImGearPoint endPoint, int lineWidth, int opacity, IG.Core.IImGearRGBQuad color)
      {
         // create line
         System.Windows.Shapes.Line line = new System.Windows.Shapes.Line();
         line.X1 = startPoint.X;
         line.Y1 = startPoint.Y;
         line.X2 = endPoint.X;
         line.Y2 = endPoint.Y;
         //Fractional line width
         line.StrokeThickness = lineWidth == 1 ? 0.5 : lineWidth;
         // stroke setting
         if (color != null)
            line.Stroke = new System.Windows.Media.SolidColorBrush(DashPatterns.ConvertImGearColorToWindowsMediaColor(opacity, color));

         return line;
      }
   }
}
