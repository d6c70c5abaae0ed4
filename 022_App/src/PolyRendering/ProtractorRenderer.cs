/*
 * Renders protractor marks and exposes static helpers for their label, arc radius and arm
 * ordering. BuildLabel turns the value from ComputeAngle into text through FormatAngle, measures
 * that text and sizes a text mark anchored at the head point. ComputeArcRadius limits the
 * configured radius by the shorter arm. OrderArmPoints uses static delegates, created on first use
 * and shared by all instances, to order two arm points by the sign of a cross product.
 */
using ImageGear.ART;
using ImageGear.Core;
using System.Windows;
using System.Collections.Generic;
using App.Annotations.Callouts;
using App.Annotations.Points;
using ArtMarkup;

namespace PolyRendering
{
  internal partial class ProtractorRenderer : MarkRendererBase<ImGearARTProtractor, object>
  {
    /// <summary>
    /// Created on first use by OrderArmPoints, together with the three delegates declared after
    /// that method.
    /// </summary>
    private static DashPatterns.VectorOperation<double[], double[], double[]> crossProduct;

    public ProtractorRenderer(ImGearARTProtractor mark, ViewHost host, Display2.Converter converter) : base(mark, host, converter) { }

    /// <summary>
    /// Runs three steps on the same element list in this order and returns null, since the
    /// extra-data type argument is object.
    /// </summary>
    protected override object CreateElements(IList<UIElement> elements)
    {
      ႠႭ(elements);

      ႠႤ(elements);

      ႠႨ(elements);

      return default(object);
    }

    /// <summary>
    /// The label is a new text mark that copies the protractor's color, opacity and font settings;
    /// the protractor itself is not changed.
    /// </summary>
    public static ImGearARTText BuildLabel(ImGearARTProtractor protractor, Display2.Converter converter)
    {
      string text = FormatAngle(protractor);

      ImGearARTText label = new ImGearARTText(
        new ImGearRectangle(),
        text,
        protractor.Color,
        default(ImGearARTTextType),
        protractor.Opacity,
        null,
        null,
        false,
        0,
        protractor.FontName,
        protractor.FontSize,
        protractor.FontStyleART,
        null,
        null);

      label.FontDisablePPM = protractor.FontDisablePPM;

      double width;
      double height;
      {
        Size size = ArtTextRenderer.MeasureTextSize(label, converter);

        width = converter.Ⴗ(size.Width);

        height = converter.Ⴗ(size.Height);
      }

      // For the four listed orientation modes the measured width and height trade places; for any
      // other mode they stay as measured.
      switch (converter.Ⴗ())
      {
        case ImGearOrientationModes.LEFT_TOP:

        case ImGearOrientationModes.RIGHT_TOP:

        case ImGearOrientationModes.RIGHT_BOTTOM:

        case ImGearOrientationModes.LEFT_BOTTOM:
          {
            double swap = width;

            width = height;

            height = swap;

            break;
          }
      }

      label.X = protractor.HeadPoint.X;

      label.Y = protractor.HeadPoint.Y;

      // The fractional part is truncated and one is added, so a measured 12.7 becomes 13 and an
      // exact 12.0 becomes 13.
      label.Width = (int)width + 1;

      label.Height = (int)height + 1;

      return label;

    }

    /// <summary>
    /// Returns the smallest of the head-to-start length, the head-to-end length and ArcRadius. For
    /// example, arms of 50 and 80 with ArcRadius 100 give 50. An ArcRadius of 0 returns 0 without
    /// measuring the arms.
    /// </summary>
    public static double ComputeArcRadius(ImGearARTProtractor protractor)
    {
      if (protractor.ArcRadius == 0)
      {
        return 0;
      }

      double startLength = System.Math.Sqrt(
        System.Math.Pow(protractor.StartPoint.X - protractor.HeadPoint.X, 2) +
        System.Math.Pow(protractor.StartPoint.Y - protractor.HeadPoint.Y, 2));

      double endLength = System.Math.Sqrt(
        System.Math.Pow(protractor.EndPoint.X - protractor.HeadPoint.X, 2) +
        System.Math.Pow(protractor.EndPoint.Y - protractor.HeadPoint.Y, 2));

      return System.Math.Min(System.Math.Min(startLength, endLength), protractor.ArcRadius);

    }

    /// <summary>
    /// Expects at least two points. Each point is combined with the center into a 2D vector and
    /// padded to 3D with z = 0. The cross product of these vectors then only has a z part, and its
    /// sign decides the order. For example, vectors (1,0) and (0,1) give normal (0,0,1), so the
    /// input order is kept. A negative z swaps the two points.
    /// </summary>
    private static Point[] OrderArmPoints(ImGearDoublePoint[] points, ImGearDoublePoint center)
    {
      if (crossProduct == null)
      {
        crossProduct = new DashPatterns.VectorOperation<double[], double[], double[]>(CrossProduct);
      }

      if (dotProduct == null)
      {
        dotProduct = new DashPatterns.VectorOperation<double[], double[], double>(DotProduct);
      }

      if (toVector3 == null)
      {
        toVector3 = new DashPatterns.PointConverter<double[], double[]>(ToVector3);
      }

      if (toPoint == null)
      {
        toPoint = new DashPatterns.PointConverter<ImGearDoublePoint, Point>(ToPoint);
      }

      double[] first = DashPatterns.GeometryMath.ႰႣ(
        DashPatterns.GeometryMath.ႤႳႼ(points[0]),
        DashPatterns.GeometryMath.ႤႳႼ(center));

      double[] second = DashPatterns.GeometryMath.ႰႣ(
        DashPatterns.GeometryMath.ႤႳႼ(points[1]),
        DashPatterns.GeometryMath.ႤႳႼ(center));

      first = toVector3.Invoke(first);

      second = toVector3.Invoke(second);

      double[] normal = crossProduct.Invoke(first, second);

      int firstIndex = 0;

      int secondIndex = 1;

      // A dot product with (0,0,1) equals the normal's z value. A zero value keeps the input
      // order.
      if (dotProduct.Invoke(normal, new double[] { 0, 0, 1 }) < 0)
      {
        firstIndex = 1;

        secondIndex = 0;
      }

      return new Point[]
      {
        toPoint.Invoke(points[firstIndex]),
        toPoint.Invoke(points[secondIndex])
      };
    }
    private static DashPatterns.VectorOperation<double[], double[], double> dotProduct;
    private static DashPatterns.PointConverter<double[], double[]> toVector3;
    private static DashPatterns.PointConverter<ImGearDoublePoint, Point> toPoint;

    /// <summary>
    /// The shared points array is refilled with head and start, and then with head and end, before
    /// each static call.
    /// </summary>
    private static double ComputeAngle(ImGearARTProtractor protractor)
    {
      ImGearPoint[] points;

      points = new ImGearPoint[2];

      points[0].X = protractor.HeadPoint.X;

      points[0].Y = protractor.HeadPoint.Y;

      points[1].X = protractor.StartPoint.X;

      points[1].Y = protractor.StartPoint.Y;

      double startAngle = ImGearARTProtractor.Ⴐ(protractor, points);

      points[0].X = protractor.HeadPoint.X;

      points[0].Y = protractor.HeadPoint.Y;

      points[1].X = protractor.EndPoint.X;

      points[1].Y = protractor.EndPoint.Y;

      double endAngle = ImGearARTProtractor.Ⴐ(protractor, points);

      // The difference is wrapped into 0..360 and folded into 0..180. For example, 30 - 300 = -270
      // becomes 90, and 300 - 30 = 270 also becomes 90.
      double angle = startAngle - endAngle;

      if (0 > angle)
      {
        angle += 360;
      }

      if (180.0 < angle)
      {
        angle = 360 - angle;
      }

      return angle;

    }

    private static string FormatAngle(ImGearARTProtractor protractor)
    {
      double angle = ComputeAngle(protractor);

      string format = StringDecoder2.Decode(1188471669);

      // One piece is appended per digit of Precision, capped at 10. A Precision of zero or less
      // appends none.
      for (int count = System.Math.Min(protractor.Precision, 10); count-- > 0;)
      {

        format += StringDecoder3.Decode(1188471669);

      }

      return string.Format(StringDecoder2.Decode(1188471668), angle.ToString(format));
    }

    private static double[] CrossProduct(double[] p1, double[] p2)
    {
      return new double[]
      {
        p1[1] * p2[2] - p1[2] * p2[1],

        p1[2] * p2[0] - p1[0] * p2[2],

        p1[0] * p2[1] - p1[1] * p2[0]

      };

    }

    private static double DotProduct(double[] p1, double[] p2)
    {
      return

        p1[0] * p2[0] +

        p1[1] * p2[1] +

        p1[2] * p2[2];

    }

    private static double[] ToVector3(double[] vec2D)
    {
      // The new array starts as zeros, so the third component stays 0 unless it is set later.
      double[] vector = new double[3];

      vector[0] = vec2D[0];

      vector[1] = vec2D[1];

      return vector;
    }

    private static Point ToPoint(ImGearDoublePoint point)
    {
      return new Point(point.X, point.Y);

    }
  }
}
