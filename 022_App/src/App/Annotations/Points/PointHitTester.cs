/*
 * Decides whether a mouse position, taken in screen coordinates, hits a point annotation. The
 * point's centre and width are converted from image to screen, and the hit area is a circle whose
 * radius grows with the width plus a fixed thickness of two.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using IG = ImageGear;

namespace App.Annotations.Points
{
   internal class PointHitTester
   {
      private IG.Core.ImGearDoublePoint mousePos;
      private IG.ART.ImGearARTPoint point;
      private CoordinateTransform m_transform;
      private Converter m_converter;

      public PointHitTester(IG.Core.ImGearDoublePoint p, IG.ART.ImGearARTPoint point, CoordinateTransform transform, Converter converter)
      {
         this.mousePos = p;
         this.point = point;
         m_transform = transform;
         m_converter = converter;
      }

      public IG.ART.ImGearARTMarkHitTest GetHitTest()
      {
         int width = m_converter.ImageToScreen(this.point.Width);
         IG.Core.IImGearDoublePoint imgpoint = m_converter.ImageToScreen(new IG.Core.ImGearDoublePoint((double)this.point.X, (double)this.point.Y));
         double thickness = 2.0;
         double tolerance;
         // A screen width of 1 or less gets a fixed tolerance of 1; wider points get the width
         // minus one half.
         if ((2 * width - 1) <= 1)
            tolerance = 1.0;
         else
            tolerance = (double)width - 0.5;

         // The circle centre is shifted by tolerance minus half the width. For a width of 4,
         // tolerance is 3.5, the centre moves 1.5 right and down, and the radius is 5.5. For a
         // width of 1, the shift is 0.5 and the radius is 3.
         double xp = imgpoint.X - width / 2.0 + tolerance;
         double yp = imgpoint.Y - width / 2.0 + tolerance;
         double rtolerance = tolerance + thickness;

         // The squared distance is compared with the squared radius, so no square root is taken,
         // and a point exactly on the circle counts as a hit.
         if ((Math.Pow(this.mousePos.X - xp, 2) + Math.Pow(this.mousePos.Y - yp, 2)) <= rtolerance * rtolerance)
            return IG.ART.ImGearARTMarkHitTest.YesInside;

         return IG.ART.ImGearARTMarkHitTest.No;
      }
   }
}
