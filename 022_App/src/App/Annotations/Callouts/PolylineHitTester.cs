/*
 * Decides whether a mouse position hits a polyline annotation. The mouse point is converted to
 * image coordinates and tested against the path using the polyline width as tolerance; a closed
 * polyline has its first point appended so the closing segment counts. Only an open polyline with
 * at least two points is then tested against its start and end heads with HeadHitTest, each using
 * the end point and its neighbour.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using IG = ImageGear;
using PolyRendering;

namespace App.Annotations.Callouts
{
   internal partial class PolylineHitTester
   {
      private IG.Core.ImGearDoublePoint mousePos;
      private IG.ART.ImGearARTPolyline polyline;
      private CoordinateTransform m_transform;
      private Converter m_converter;

      public PolylineHitTester(IG.Core.ImGearDoublePoint p, IG.ART.ImGearARTPolyline polyline, CoordinateTransform transform, Converter converter)
      {
         this.mousePos = p;
         this.polyline = polyline;
         m_transform = transform;
         m_converter = converter;
      }

      public IG.ART.ImGearARTMarkHitTest GetHitTest()
      {
         System.Windows.Point pt1 = DashPatterns.ToWindowsPoint(m_converter.ScreenToImage(this.mousePos));

         System.Windows.Point[] pt2 = null;
         // Closing the ring by repeating the first point lets the same polyline test cover the
         // segment from the last point back to the first.
         if (this.polyline.IsClosed == true)
         {
            pt2 = new System.Windows.Point[this.polyline.Points.Length + 1];
            DashPatterns.ToWindowsPoints(this.polyline.Points).CopyTo(pt2, 0);
            pt2[this.polyline.Points.Length] = pt2[0];
         }
         else
            pt2 = DashPatterns.ToWindowsPoints(this.polyline.Points);

         DashPatterns.PolylineHitTest test = new DashPatterns.PolylineHitTest(pt1, pt2, this.polyline.Width);
         if (test.CanHitTest())
            return IG.ART.ImGearARTMarkHitTest.YesInside;

         // The head tests below index the second and second-to-last points, so fewer than two
         // points returns here. Closed polylines have no heads to test.
         if (this.polyline.Points.Length < 2)
            return IG.ART.ImGearARTMarkHitTest.No;

         if (this.polyline.IsClosed == true)
            return IG.ART.ImGearARTMarkHitTest.No;

         if (this.polyline.StartHeadType != IG.ART.ImGearARTLineHeadType.None
            && HeadHitTest(pt1, this.polyline.Points[0], this.polyline.Points[1], this.polyline.StartHeadAngle, this.polyline.StartHeadLength, this.polyline.StartHeadType))
            return IG.ART.ImGearARTMarkHitTest.YesInside;

         if (this.polyline.EndHeadType != IG.ART.ImGearARTLineHeadType.None
            && HeadHitTest(pt1, this.polyline.Points[this.polyline.Points.Length - 1], this.polyline.Points[this.polyline.Points.Length - 2], this.polyline.EndHeadAngle, this.polyline.EndHeadLength, this.polyline.EndHeadType))
            return IG.ART.ImGearARTMarkHitTest.YesInside;

         return IG.ART.ImGearARTMarkHitTest.No;
      }
   }
}
