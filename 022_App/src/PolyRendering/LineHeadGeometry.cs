namespace PolyRendering
{
   using System;
   using ImageGear.ART;
   using ImageGear.Core;

   /// <content>
   /// Builds the head shapes drawn at the ends of a line.
   /// </content>
   internal partial class LineHeadGeometry
   {
      private HeadShape[] shapes;
      private ImGearPoint[] points;

      /// <summary>
      /// Initializes a new instance of the LineHeadGeometry class.
      /// </summary>
      /// <param name="start"> image point of the start of the line. </param>
      /// <param name="end"> image point of the end of the line. </param>
      public LineHeadGeometry(ImGearPoint start, ImGearPoint end)
      {
         // Slot 0 is the start of the line and slot 1 is the end, which matches the values of
         // HeadEnd.
         this.shapes = new HeadShape[2];
         this.points = new ImGearPoint[2];

         this.StartPoint = start;
         this.EndPoint = end;
      }

      /// <summary>
      /// Gets the head shapes built for the line ends.
      /// </summary>
      public HeadShape[] Shapes
      {
         get
         {
            return this.shapes;
         }
      }

      /// <summary>
      /// Gets image point of the start of the line.
      /// </summary>
      public ImGearPoint StartPoint
      {
         get { return this.points[0]; }
         private set { this.points[0] = value; }
      }

      /// <summary>
      /// Gets image point of the end of the line.
      /// </summary>
      public ImGearPoint EndPoint
      {
         get { return this.points[1]; }
         private set { this.points[1] = value; }
      }

      public HeadShape BuildHead(HeadEnd headEnd, int angle, int length, ImGearARTLineHeadType headType)
      {
         int index = (int)headEnd;
         // This flips 0 and 1, so the other end of the line is always used as the direction
         // reference.
         int otherIndex = ~index & 1;

         // The end point is passed by ref, so for some head types building the head moves this end
         // of the stored line.
         HeadShape shape = CreateHead(ref this.points[index], this.points[otherIndex], angle, length, headType);

         // A later call for the same end replaces the shape stored there.
         this.shapes[index] = shape;
         return shape;
      }

      private static HeadShape CreateHead(ref ImGearPoint tip, ImGearPoint other, int angle, int length, ImGearARTLineHeadType headType)
      {
         HeadShape.ShapeKind type = HeadShape.ShapeKind.Polygon;
         ImGearPoint[] points = null;

         ImGearPoint[] line = { tip, other };
         // The angle is given in degrees and turned into radians. The two wings use opposite
         // signs, so they lie on either side of the line.
         ImGearPoint[] leftWing = DashPatterns.ႳႰ(line, (angle * Math.PI) / 180.0, 0, length);
         ImGearPoint[] rightWing = DashPatterns.ႳႰ(line, -(angle * Math.PI) / 180.0, 0, length);

         switch (headType)
         {
            // This head is drawn as an open V, and the end of the line stays at the tip.
            case ImGearARTLineHeadType.End:
               points = new ImGearPoint[3];
               points[0] = leftWing[0];
               points[1] = tip;
               points[2] = rightWing[0];
               type = HeadShape.ShapeKind.Polyline;
               break;

            case ImGearARTLineHeadType.Closed:
               points = new ImGearPoint[3];

               ImGearPoint[] closedBase = DashPatterns.ႳႰ(line, 0.0, 0, length);

               points[0] = leftWing[0];
               points[1] = tip;
               points[2] = rightWing[0];
               // The line is shortened to the base of the head, so the line is not drawn into the
               // filled triangle.
               tip = closedBase[0];

               type = HeadShape.ShapeKind.Polygon;
               break;

            case ImGearARTLineHeadType.Empty:
               ImGearPoint[] emptyBase = DashPatterns.ႳႰ(line, 0.0, 0, length);

               points = new ImGearPoint[3];
               points[0] = leftWing[0];
               points[1] = rightWing[0];
               points[2] = tip;
               // The end of the line moves to the base point, which is the full length back from
               // the tip.
               tip = emptyBase[0];

               type = HeadShape.ShapeKind.ClosedPolyline;
               break;

            case ImGearARTLineHeadType.Opened:
               // This base uses half the length, so the line ends inside the notch between the
               // wings.
               ImGearPoint[] openedBase = DashPatterns.ႳႰ(line, 0.0, 0, length / 2);

               points = new ImGearPoint[4];
               points[0] = leftWing[0];
               points[1] = openedBase[0];
               points[2] = rightWing[0];
               points[3] = tip;
               tip = openedBase[0];
               type = HeadShape.ShapeKind.Polygon;
               break;
         }

         // An unrecognised head type gives a polygon with null points.
         return new HeadShape(type, points);
      }

      /// <summary>
      /// Describes the shape drawn at one end of a line.
      /// </summary>
      public partial class HeadShape
      {
         /// <summary> Gets path geometry type of end of line </summary>
         public ShapeKind Kind { get; private set; }

         /// <summary> Gets the points of the shape </summary>
         public ImGearPoint[] Points { get; private set; }

         public enum ShapeKind
         {
            Polyline = 0,
            Polygon = 1,
            ClosedPolyline = 2,
         }
      }

      /// <summary> end of line </summary>
      public enum HeadEnd
      {
         /// <summary> Start of line </summary>
         start = 0,
         /// <summary> End of line </summary>
         end = 1,
      }
   }
}
