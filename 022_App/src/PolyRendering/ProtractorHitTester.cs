/*
 * Decides whether a point hits a protractor mark, giving MarkBody or None. HitTest tries, in
 * order, the arm from StartPoint to HeadPoint, the arm from HeadPoint to EndPoint, the arc around
 * HeadPoint and the label rectangle from ProtractorRenderer, and stops at the first match. The arc
 * test first keeps only points in a ring around the head, then compares the point's direction with
 * the directions of the two arms in degrees from the positive x axis. The static dot-product
 * delegate is set on first use and then shared by all instances.
 */
namespace PolyRendering
{
   using System;
   using System.Windows;
   using ImageGear.ART;
   using ImageGear.Core;

   internal class ProtractorHitTester
   {
      /// <summary>
      /// Goes through converter.Ⴗ for the arm and label tests, but its raw X and Y are used in the
      /// arc tests.
      /// </summary>
      private ImGearDoublePoint point;
      private ImGearARTProtractor protractor;
      private ႭႤ.CoordinateTransform transform;
      private Display2.Converter converter;
      private static DashPatterns.VectorOperation<double[], double[], double> dotProduct;

      public ProtractorHitTester(ImGearDoublePoint point, ImGearARTProtractor protractor, ႭႤ.CoordinateTransform transform, Display2.Converter converter)
      {
         this.point = point;
         this.protractor = protractor;

         this.transform = transform;
         this.converter = converter;
      }

      public ImGearARTMarkHitTest HitTest()
      {
         Point location = DashPatterns.GeometryMath.ႤႭႳ(this.converter.Ⴗ(this.point));

         DashPatterns.ArcHitArea arm = new DashPatterns.ArcHitArea(
            location,
            new Point[] { DashPatterns.GeometryMath.ႤႭႤ(this.protractor.StartPoint), DashPatterns.GeometryMath.ႤႭႤ(this.protractor.HeadPoint) },
            this.protractor.Width);
         if (arm.ႤႤႼ())
            return ImGearARTMarkHitTest.MarkBody;

         arm = new DashPatterns.ArcHitArea(
            location,
            new Point[] { DashPatterns.GeometryMath.ႤႭႤ(this.protractor.HeadPoint), DashPatterns.GeometryMath.ႤႭႤ(this.protractor.EndPoint) },
            this.protractor.Width);
         if (arm.ႤႤႼ())
            return ImGearARTMarkHitTest.MarkBody;

         if (this.IsOnArc())
            return ImGearARTMarkHitTest.MarkBody;

         // The label is rebuilt on each call from the protractor and converter, so its rectangle
         // follows the current mark.
         ImGearARTText label = ProtractorRenderer.BuildLabel(this.protractor, this.converter);

         Point corner1 = new Point(label.X, label.Y);
         Point corner2 = new Point(label.X + label.Width, label.Y);
         Point corner3 = new Point(label.X + label.Width, label.Y + label.Height);
         Point corner4 = new Point(label.X, label.Y + label.Height);

         // The four corners are listed in order around the label's edge.
         DashPatterns.PolygonContainment labelArea = new DashPatterns.PolygonContainment(location, new Point[] { corner1, corner2, corner3, corner4 });
         if (labelArea.ႤႤႣ())
            return ImGearARTMarkHitTest.MarkBody;

         return ImGearARTMarkHitTest.None;
      }

      private bool IsOnArc()
      {
         double[] angles = this.ComputeAngles();

         // ComputeAngles returns null in this same case, so this check returns false before angles
         // is read.
         if (this.protractor.ArcRadius <= 0)
         {
            return false;
         }

         int width = this.converter.Ⴍ(this.protractor.Width);
         double radius = this.converter.Ⴍ(ProtractorRenderer.ComputeArcRadius(this.protractor));
         var head = this.converter.Ⴍ(this.protractor.HeadPoint);

         // Outer edge of the ring: width / 2 is integer division, so radius 40 and width 7 allow
         // distances up to 40 + 3 + 2 = 45, and the next test sets the inner edge at 35.
         if ((Math.Pow(this.point.X - head.X, 2) + Math.Pow(this.point.Y - head.Y, 2)) > Math.Pow(radius + width / 2 + 2, 2))
            return false;

         if ((Math.Pow(this.point.X - head.X, 2) + Math.Pow(this.point.Y - head.Y, 2)) < Math.Pow(radius - width / 2 - 2, 2))
            return false;

         double lower;
         double upper;
         double angle;

         // The arms span 0 degrees, so all angles are shifted until the larger arm sits at 360,
         // read as 0. With arms at 350 and 20, shift is 10 and the range is 0 to 30; a cursor at
         // 355 becomes 5 and hits, while one at 100 becomes 110 and misses.
         if (Math.Abs(angles[0] - angles[1]) > 180)
         {
            double shift = 360 - Math.Max(angles[0], angles[1]);
            lower = 0;
            upper = Math.Min(angles[0], angles[1]) + shift;
            angle = angles[2] + shift;

            if ((angle > 360))
               angle -= 360;
         }
         else
         {
            // No wrap: with arms at 30 and 120 the cursor angle must lie from 30 to 120.
            lower = Math.Min(angles[0], angles[1]);
            upper = Math.Max(angles[0], angles[1]);
            angle = angles[2];
         }

         if ((angles != null) && (lower <= angle) && (angle <= upper))
            return true;

         return false;
      }

      /// <summary>
      /// Returns the start, end and cursor directions around the head in degrees from 0 to 360, or
      /// null when ArcRadius is not positive.
      /// </summary>
      private double[] ComputeAngles()
      {
         ArcSectorClassifier classifier = new ArcSectorClassifier();
         classifier.sub = DashPatterns.GeometryMath.ႰႣ;
         DashPatterns.PointConverter<double[], double> length = DashPatterns.GeometryMath.ႤႳႨ;

         if (dotProduct == null)
            dotProduct = DotProduct;

         DashPatterns.VectorOperation<double[], double[], double> dot = dotProduct;
         DashPatterns.VectorOperation<double[], double[], int> quadrant = classifier.ClassifyQuadrant;
         DashPatterns.PointConverter<IImGearPoint, double[]> toArray = DashPatterns.GeometryMath.ႤႳႣ;

         if (this.protractor.ArcRadius <= 0)
            return null;

         double[] start = toArray(this.converter.Ⴍ(this.protractor.StartPoint));
         double[] head = toArray(this.converter.Ⴍ(this.protractor.HeadPoint));
         double[] end = toArray(this.converter.Ⴍ(this.protractor.EndPoint));

         double[] cursor = { this.point.X, this.point.Y };

         double[] startVector = classifier.sub(start, head);
         double[] endVector = classifier.sub(end, head);
         double[] cursorVector = classifier.sub(cursor, head);
         double[] axis = new double[2] { 1, 0 };

         // Acos only yields 0 to 180 degrees; the quadrant checks below give the other half-turn.
         double startAngle = Math.Acos(dot(axis, startVector) / length(startVector)) * (180 / Math.PI);
         double endAngle = Math.Acos(dot(axis, endVector) / length(endVector)) * (180 / Math.PI);
         double cursorAngle = Math.Acos(dot(axis, cursorVector) / length(cursorVector)) * (180 / Math.PI);

         int startQuadrant = quadrant(start, head);
         int endQuadrant = quadrant(end, head);
         int cursorQuadrant = quadrant(cursor, head);

         // Quadrants 2 and 3 have a y offset of zero or below and are mirrored, so a vector (0,
         // -5) goes from 90 to 270.
         if (startQuadrant == 2 || startQuadrant == 3)
         {
            startAngle = 360 - startAngle;
         }

         if (endQuadrant == 2 || endQuadrant == 3)
         {
            endAngle = 360 - endAngle;
         }

         if (cursorQuadrant == 2 || cursorQuadrant == 3)
         {
            cursorAngle = 360 - cursorAngle;
         }

         return new[] { startAngle, endAngle, cursorAngle };
      }

      private static double DotProduct(double[] v1, double[] v2)
      {
         return v1[0] * v2[0] + v1[1] * v2[1];
      }

      private sealed class ArcSectorClassifier
      {
         /// <summary>
         /// Must be set before ClassifyQuadrant is called, because that method calls it to form the
         /// offset.
         /// </summary>
         public DashPatterns.VectorOperation<double[], double[], double[]> sub;

         /// <summary>
         /// Classifies the quadrant in which a point lies relative to the circle center.
         /// </summary>
         /// <param name="point">the point to check</param>
         /// <param name="circleCenter">circle center</param>
         /// <returns>the quadrant number, 1 to 4</returns>
         public int ClassifyQuadrant(double[] point, double[] circleCenter)
         {
            // Zero offsets go to the first test that matches: (0, 0) is 1, (0, -2) is 2 and (-3,
            // 0) is 3.
            double[] offset = this.sub(point, circleCenter);

            if (offset[0] >= 0 && offset[1] >= 0)
               return 1;

            if (offset[0] >= 0 && offset[1] <= 0)
               return 2;

            if (offset[0] <= 0 && offset[1] <= 0)
               return 3;

            return 4;
         }
      }
   }
}
