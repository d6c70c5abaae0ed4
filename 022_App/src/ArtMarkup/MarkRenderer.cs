/*
 * MarkRenderer draws and hit-tests annotation marks, choosing the behavior by the mark's type
 * through overloads. Each Draw overload casts the coordinate transform to ViewHost and passes the
 * mark, together with the converter, to a renderer for that type, then calls Render. Most HitTest
 * overloads ask a per-type hit tester first. If that misses, the points are valid and control
 * points are displayed, they fall back to small square handles placed on endpoints, vertices or
 * the eight bounds handles. HitTestPolyline does that handle test in world space. Text marks also
 * check a callout handle first and share one TextBlock, guarded by a monitor. Custom marks go to a
 * controller registered for their user type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using ImageGear.ART;
using ImageGear.Core;
using ImageGear.Display;

using App.Annotations.Callouts;
using App.Annotations.Points;
using PolyRendering;

using TextBlock = System.Windows.Controls.TextBlock;

namespace ArtMarkup
{
   internal partial class MarkRenderer : ArtMarkRendererBase
   {
      // Class constants
      const int DefaultOpacity = 127;

      // Class members
      TextBlock m_TextBlock;

      // Control point variables
      double m_ControlPointSize = 8;
      /// <summary>
      /// White at alpha 127 out of 255, so roughly half transparent.
      /// </summary>
      Color m_ControlColor = Color.FromArgb(DefaultOpacity, Colors.White.R, Colors.White.G, Colors.White.B);

      public MarkRenderer()
      {
      }

      /// <summary>
      /// Resource names are checked in the order the assembly returns them, and the stream for the
      /// first one ending with the suffix is returned. The result is null when no name matches.
      /// EndsWith(string) uses a culture-sensitive comparison.
      /// </summary>
      public static Stream FindResourceStream(string suffix)
      {
         Assembly assembly = Assembly.GetExecutingAssembly();
         string[] resNames = assembly.GetManifestResourceNames();
         foreach (string resName in resNames)
         {
            if (resName.EndsWith(suffix))
               return assembly.GetManifestResourceStream(resName);
         }

         return null;
      }
      
      /// <summary>
      /// Builds a square of side m_ControlPointSize centered on the point, rounded to whole units
      /// in the point's own coordinate space. For example, with size 8 and center (100, 50) the
      /// result is (96, 46, 8, 8). The text hit test uses it with a view-space point.
      /// </summary>
      public IImGearRectangle CreateHandleRectangle(IImGearPoint center)
      {
         return new ImGearRectangle(
            (int)Math.Round(center.X - m_ControlPointSize / 2), 
            (int)Math.Round(center.Y - m_ControlPointSize / 2),
            (int)Math.Round(m_ControlPointSize), (int)Math.Round(m_ControlPointSize));
      }

      /// <summary>
      /// The handle is placed by its top-left corner on the Canvas, offset by half the size, so it
      /// is centered on the point. For example, point (20, 30) with size 8 gives Left 16 and Top
      /// 26. Styling comes from MarkStyle, and the new element is appended to the caller's list.
      /// </summary>
      private void CreateSinglePointControl(ref List<UIElement> controlPoints, ImGearPoint point)
      {
         Rectangle controlPoint = new Rectangle();
         controlPoint.Opacity = MarkStyle.Opacity;
         controlPoint.Fill = new SolidColorBrush(MarkStyle.FillColor);
         controlPoint.Stroke = new SolidColorBrush(MarkStyle.BorderColor);
         controlPoint.StrokeThickness = MarkStyle.BorderWidth;
         controlPoint.Width = m_ControlPointSize;
         controlPoint.Height = m_ControlPointSize;
         Canvas.SetLeft(controlPoint, point.X - m_ControlPointSize / 2);
         Canvas.SetTop(controlPoint, point.Y - m_ControlPointSize / 2);
         controlPoints.Add(controlPoint);
      }

      /// <summary>
      /// Builds one styled, centered handle per input point, in input order. An empty array gives
      /// an empty list.
      /// </summary>
      private IList<UIElement> CreateControlPoints(ImGearPoint[] points)
      {
         var controlPoints = new List<UIElement>();
         foreach (var point in points)
         {
            Rectangle controlPoint = new Rectangle();
            controlPoint.Opacity = MarkStyle.Opacity;
            controlPoint.Fill = new SolidColorBrush(MarkStyle.FillColor);
            controlPoint.Stroke = new SolidColorBrush(MarkStyle.BorderColor);
            controlPoint.StrokeThickness = MarkStyle.BorderWidth;
            controlPoint.Width = m_ControlPointSize;
            controlPoint.Height = m_ControlPointSize;
            Canvas.SetLeft(controlPoint, point.X - m_ControlPointSize / 2);
            Canvas.SetTop(controlPoint, point.Y - m_ControlPointSize / 2);
            controlPoints.Add(controlPoint);
         }
         return controlPoints;
      }
      
      /// <summary>
      /// The explicit cast requires the transform to be a ViewHost; every Draw overload below that
      /// builds a renderer makes the same cast.
      /// </summary>
      public void Draw(ImageGear.ART.ImGearARTText mark, CoordinateTransform coordinates, Converter converter)
      {
         new ArtTextRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      /// <summary>
      /// Only children whose exact runtime type is Canvas are considered, because GetType()
      /// equality skips subclasses. With a null key, the first such canvas whose first child is an
      /// Image is returned. Otherwise the canvas whose Name matches the key by ordinal,
      /// case-sensitive comparison is returned. Null is returned when nothing matches.
      /// </summary>
      private Canvas FindMarkCanvas(Canvas layerCanvas, string markKey)
      {
         Canvas retVal = null;
         Canvas borderCanvas = null;

         foreach (UIElement child in layerCanvas.Children)
         {
            if (child.GetType() == typeof(Canvas))
            {
               borderCanvas = child as Canvas;
               if (markKey == null)
               {
                  if (borderCanvas.Children[0] is Image)
                  {
                     retVal = borderCanvas;
                     break;
                  }
               }
               else
               {
                  if (String.CompareOrdinal(borderCanvas.Name, markKey) == 0)
                  {
                     retVal = borderCanvas;
                     break;
                  }
               }
            }
         }

         return retVal;
      }

      public void Draw(ImageGear.ART.ImGearARTPolygon mark, CoordinateTransform coordinates, Converter converter)
      {
         new PolygonRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImGearARTPolyline mark, CoordinateTransform coordinates, Converter converter)
      {
         new LineShapeFactory(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImageGear.ART.ImGearARTLine mark, CoordinateTransform coordinates, Converter converter)
      {
         new LineBuilder(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImGearARTEllipse mark, CoordinateTransform coordinates, Converter converter)
      {
         new EllipseRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImageGear.ART.ImGearARTRuler mark, CoordinateTransform coordinates, Converter converter)
      {
         new RulerBuilder(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImageGear.ART.ImGearARTPolyRuler mark, CoordinateTransform coordinates, Converter converter)
      {
         new PolyRulerRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImGearARTProtractor mark, CoordinateTransform coordinates, Converter converter)
      {
         new ProtractorRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImGearARTPoint mark, CoordinateTransform coordinates, Converter converter)
      {
         new PointRenderer(mark, (ViewHost)coordinates, converter).Render();
      }

      public void Draw(ImageGear.ART.ImGearARTCurve mark, CoordinateTransform coordinates, Converter converter)
      {
         new CurveVisualBuilder(mark, (ViewHost)coordinates, converter).Render();
      }

      /// <summary>
      /// The controller is looked up by the mark's UserType. When none is registered for that type,
      /// nothing is drawn and no error is raised.
      /// </summary>
      public void Draw(ImageGear.ART.ImGearARTCustomMark mark, CoordinateTransform coordinates, Converter converter)
      {
         ImGearARTCustomPresentationController customController = ImGearARTCustomPresentationController.GetCustomController(mark.UserType);
         if (customController != null)
            customController.Draw(mark, coordinates, converter);
      }

      /// <summary>
      /// The body test takes priority. The start and end handles are tried only when it misses, the
      /// transform has valid points and control points are displayed.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTLine mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest;

         hitTest = new LineHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestControlPoint(mark.StartPoint, mark.EndPoint, point, converter);

         return hitTest;
      }

      /// <summary>
      /// The TextBlock is created on first use and reused by every later call. The lock keeps two
      /// CalloutHitTester calls from working on it at the same time, and the finally block releases
      /// the lock even if the tester throws.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTText mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         if (m_TextBlock == null)
            m_TextBlock = new TextBlock();


         // The callout position is stored relative to the bounds' top-left corner, so Left and Top
         // are added to get a world point. For example, bounds at (100, 40) with callout (10, 5)
         // give world (110, 45). That point is converted to view space and compared against a
         // view-space handle. This check runs before the body test and does not depend on
         // dispControlPoints.
         if (coordinates.HasValidPoints() && mark.Callout != null)
         {
            // The int cast truncates the fraction, so 12.9 becomes 12.
            ImGearPoint p = new ImGearPoint((int)point.X, (int)point.Y);
            ImGearPoint back = new ImGearPoint(mark.Callout.X + mark.Bounds.Left, mark.Callout.Y + mark.Bounds.Top);
            IImGearPoint rot = converter.WorldPointToViewPoint(back);
            IImGearRectangle callout = CreateHandleRectangle(rot);

            if (callout.Contains(p))
               return ImGearARTMarkHitTest.ControlPoint;
         }


         // Reached only when the callout handle missed or no callout test applied.
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         Monitor.Enter(m_TextBlock);
         try
         {
            hitTest = new CalloutHitTester(point, mark, m_TextBlock, coordinates, converter).GetHitTest();
         }
         finally
         {
            Monitor.Exit(m_TextBlock);
         }

         // When control points are hidden, a miss on the text body can still hit the bounds edge.
         // The mouse point is converted to world space first because Bounds is in world
         // coordinates. When control points are shown, a miss on the text body falls back to the
         // eight-handle bounds test.
         if (!dispControlPoints)
         {
            if (coordinates.HasValidPoints() && hitTest == ImGearARTMarkHitTest.None)
            {
               IImGearDoublePoint viewPoint = converter.ViewPointToWorldPoint(point);
               ImGearPoint p = new ImGearPoint((int)viewPoint.X, (int)viewPoint.Y);
               hitTest = HitTestBoundsEdge(mark.Bounds, p, (int)Math.Round(m_ControlPointSize));
            }
         }
         else if (coordinates.HasValidPoints() && hitTest == ImGearARTMarkHitTest.None)
         {
            // With control points shown, a miss on the body falls through to the eight bounds
            // handles, and that result is returned directly.
            return HitTestBounds(mark.Bounds, point, converter);
         }

         return hitTest;
      }

      /// <summary>
      /// Unlike the other shapes, an ellipse miss also gets a second chance when control points are
      /// hidden, by testing the bounds edge in world space. When control points are shown it uses
      /// the eight bounds handles instead.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTEllipse mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = new EllipseHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints())
         {
            if (dispControlPoints)
               return HitTestBounds(mark.Bounds, point, converter);

            // Bounds are in world coordinates, so the mouse point is converted and truncated
            // before the edge test, using a tolerance of m_ControlPointSize rounded.
            IImGearDoublePoint viewPoint = converter.ViewPointToWorldPoint(point);
            ImGearPoint p = new ImGearPoint((int)viewPoint.X, (int)viewPoint.Y);
            hitTest = HitTestBoundsEdge(mark.Bounds, p, (int)Math.Round(m_ControlPointSize));
         }

         return hitTest;
      }

      /// <summary>
      /// Polygon fallback handles sit on every vertex rather than on the bounds.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTPolygon mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = new PolygonHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestPolyline(mark.Points, point, converter);

         return hitTest;
      }

      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTPolyline mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = new PolylineHitTester(point, mark, (ViewHost)coordinates, converter).GetHitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestPolyline(mark.Points, point, converter);

         return hitTest;
      }

      /// <summary>
      /// Rectangle fallback uses the eight bounds handles.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImGearARTRectangle mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = new RectangleHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestBounds(mark.Bounds, point, converter);

         return hitTest;
      }

      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTRuler mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         hitTest = new RulerHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestControlPoint(mark.StartPoint, mark.EndPoint, point, converter);

         return hitTest;
      }

      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTPolyRuler mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         hitTest = new PolyRulerHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestPolyline(mark.Points, point, converter);

         return hitTest;
      }

      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTProtractor mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         hitTest = new ProtractorHitTester(point, mark, (ViewHost)coordinates, converter).HitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestControlPoint(mark.StartPoint, mark.EndPoint, point, converter);

         return hitTest;
      }

      /// <summary>
      /// Point marks fall back to the eight bounds handles, not to the point itself.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTPoint mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         hitTest = new PointHitTester(point, mark, (ViewHost)coordinates, converter).GetHitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestBounds(mark.Bounds, point, converter);

         return hitTest;
      }

      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTCurve mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTMarkHitTest hitTest = ImGearARTMarkHitTest.None;

         hitTest = new CurveHitTester(point, mark, (ViewHost)coordinates, converter).GetHitTest();
         if (hitTest == ImGearARTMarkHitTest.None && coordinates.HasValidPoints() && dispControlPoints)
            hitTest = HitTestPolyline(mark.Points, point, converter);

         return hitTest;
      }

      /// <summary>
      /// Catch-all overload: it tests only the eight bounds handles, whatever the values of
      /// coordinates and dispControlPoints.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTMark mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         return HitTestBounds(mark.Bounds, point, converter);
      }

      /// <summary>
      /// Converts the mouse point to world space and the view-space half handle size (4 for size 8)
      /// to a world length, rounded. It then checks a square of twice that length centered on each
      /// point. For example, at 2 world units per view unit the half size is 8, so point (50, 50)
      /// gets the rectangle (42, 42, 16, 16). The first containing point returns ControlPoint, and
      /// an empty array returns None. Math.Round rounds halves to even, so 2.5 becomes 2.
      /// </summary>
      private ImGearARTMarkHitTest HitTestPolyline(ImGearPoint[] points, ImGearDoublePoint mousePoint, Converter converter)
      {
         foreach (ImGearPoint p in points)
         {
            IImGearDoublePoint doublePoint = converter.ViewPointToWorldPoint(mousePoint);
            ImGearPoint imGearPoint = new ImGearPoint((int)doublePoint.X, (int)doublePoint.Y);

            int halfControlPointSize = (int)Math.Round(converter.ViewLengthToWorldLength(m_ControlPointSize / 2f));
            int size = halfControlPointSize * 2;

            ImGearRectangle rect = new ImGearRectangle(p.X - halfControlPointSize,
               p.Y - halfControlPointSize, size, size);
            if (rect.Contains(imGearPoint))
            {
               return ImGearARTMarkHitTest.ControlPoint;
            }
         }
         return ImGearARTMarkHitTest.None;
      }

      /// <summary>
      /// Start is checked before end, so when the two handles overlap the result is the same either
      /// way, because only ControlPoint is reported.
      /// </summary>
      private ImGearARTMarkHitTest HitTestControlPoint(ImGearPoint startPoint, ImGearPoint endPoint,
         ImGearDoublePoint mousePoint, Converter converter)
      {
         ImGearPoint[] points = { startPoint, endPoint };
         return HitTestPolyline(points, mousePoint, converter);
      }

      /// <summary>
      /// The eight handles run clockwise from the top-left corner: the corners plus the midpoint of
      /// each edge. They are in world coordinates, matching the conversion done in HitTestPolyline.
      /// The caller learns only that some handle was hit, not which one.
      /// </summary>
      private ImGearARTMarkHitTest HitTestBounds(ImGearRectangle bounds, ImGearDoublePoint mousePoint, Converter converter)
      {
         ImGearPoint pt1 = new ImGearPoint(bounds.Left, bounds.Top);
         ImGearPoint pt2 = new ImGearPoint((int)Math.Round((double)bounds.Left + (bounds.Width / 2)), bounds.Top); //Middle top
         ImGearPoint pt3 = new ImGearPoint(bounds.Right, bounds.Top); //Top right
         ImGearPoint pt4 = new ImGearPoint(bounds.Right, (int)Math.Round((double)bounds.Top + (bounds.Height / 2))); //Middle right
         ImGearPoint pt5 = new ImGearPoint(bounds.Right, bounds.Bottom); //Bottom right
         ImGearPoint pt6 = new ImGearPoint((int)Math.Round((double)bounds.Left + (bounds.Width / 2)), bounds.Bottom);//Middle bottom
         ImGearPoint pt7 = new ImGearPoint(bounds.Left, bounds.Bottom); //Bottom left
         ImGearPoint pt8 = new ImGearPoint(bounds.Left, (int)Math.Round((double)bounds.Top + (bounds.Height / 2)));//Middle left

         ImGearPoint[] points = { pt1, pt2, pt3, pt4, pt5, pt6, pt7, pt8 };
         return HitTestPolyline(points, mousePoint, converter);
      }

      /// <summary>
      /// dispControlPoints is not passed on. The result is None when no controller is registered
      /// for the mark's UserType.
      /// </summary>
      public ImGearARTMarkHitTest HitTest(ImageGear.ART.ImGearARTCustomMark mark, ImGearDoublePoint point, CoordinateTransform coordinates, Converter converter, bool dispControlPoints)
      {
         ImGearARTCustomPresentationController customController = ImGearARTCustomPresentationController.GetCustomController(mark.UserType);
         if (customController != null)
            return customController.HitTest(mark, coordinates, converter, point);
         return ImGearARTMarkHitTest.None;
      }

      /// <summary>
      /// Moves the matching canvas to the end of the layer's children so it draws above its
      /// siblings. Matching uses the same exact-type Canvas rule as FindMarkCanvas, and a null key
      /// takes the first such canvas. The break right after Remove and Add is required, because
      /// changing the collection while enumerating it would invalidate the enumerator.
      /// </summary>
      private static void RealignElement(Canvas layerCanvas, string markKey)
      {
         Canvas borderCanvas = null;

         foreach (UIElement child in layerCanvas.Children)
         {
            if (child.GetType() == typeof(Canvas))
            {
               borderCanvas = (Canvas)child;
               if (markKey == null || String.CompareOrdinal(borderCanvas.Name, markKey) == 0)
               {
                  //Remove and add so it becomes highest Z-Order
                  layerCanvas.Children.Remove(child);
                  layerCanvas.Children.Add(child);
                  break;
               }
            }
         }
      }

      #region Nested type: MarkStyle
      /// <summary>
      /// Shared handle style used by both control-point builders: white fill, a blue border one
      /// unit wide, and the Opacity value assigned to each handle.
      /// </summary>
      public struct MarkStyle
      {
         public static readonly Color FillColor = Colors.White;
         public static readonly Color BorderColor = Colors.Blue;
         public static readonly int BorderWidth = 1;
         public static readonly int Opacity = 255;
      }
      #endregion

      #region Nested type: RulerGridRenderer
      /// <summary>
      /// Render draws the grid lines first and the text label second, so the label is added to the
      /// canvas after the lines.
      /// </summary>
      private class RulerGridRenderer
      {
         private Canvas m_Canvas;
         private Converter m_Converter;
         private CoordinateTransform m_Coordinates;
         private IImGearRectangle m_ScreenRectangle;
         private IImGearRectangle m_InvalidationBounds;
         private ImGearOrientationModes m_Orientation;
         private double m_RotationAngle;
         private Color m_LineColor;

         public void Render()
         {
            DrawGridLinesBestPerformance();
            DrawCoordinates();
         }

         /// <summary>
         /// Two families of diagonal lines, one per loop, are spaced m_RotationAngle apart
         /// vertically. The step must be positive or the loops never end.
         /// </summary>
         private void DrawGridLinesBestPerformance()
         {
            List<KeyValuePair<Point, Point>> startEndPoints = new List<KeyValuePair<Point, Point>>();

            double left = m_InvalidationBounds.Left;
            double top = m_InvalidationBounds.Top;
            double right = m_InvalidationBounds.Right;
            double bottom = m_InvalidationBounds.Bottom;

            double width = m_InvalidationBounds.Width;
            double height = m_InvalidationBounds.Height;

            // Each line runs from (left, y) to (right, y + width), a slope of +1. Starting at top
            // - width lets lines that begin above the rectangle still cross it. For example, with
            // top 0, bottom 100, width 50 and step 25, y takes -50, -25, 0, 25, 50 and 75, giving
            // six lines.
            for (double y = top - width; y < bottom; y += m_RotationAngle)
            {
               KeyValuePair<Point, Point> pair = new KeyValuePair<Point, Point>(new Point(left, y), new Point(right, y + width));
               startEndPoints.Add(pair);
            }

            // The mirrored family runs from (left, y) to (right, y - width). It continues to
            // bottom + width so lines ending below still cross. With the same numbers, y takes 0
            // through 125, giving six lines.
            for (double y = top; y < bottom + width; y += m_RotationAngle)
            {
               KeyValuePair<Point, Point> pair = new KeyValuePair<Point, Point>(new Point(left, y), new Point(right, y - width));
               startEndPoints.Add(pair);
            }

            RectangleGeometry clipRect = new RectangleGeometry();
            clipRect.Rect = new Rect(left, top, width, height);

            foreach (KeyValuePair<Point, Point> pair in startEndPoints)
            {
               Line line = new Line();
               // Each line gets its own brush, stroke and clip.
               line.Stroke = new SolidColorBrush(m_LineColor);
               line.StrokeThickness = 1;
               line.X1 = pair.Key.X;
               line.Y1 = pair.Key.Y;
               line.X2 = pair.Value.X;
               line.Y2 = pair.Value.Y;
               // The clip equals the invalidation rectangle, so the diagonal ends that extend past
               // it are not drawn.
               line.Clip = new RectangleGeometry
               {
                  Rect = new Rect(left, top, width, height)
               };

               m_Canvas.Children.Add(line);
            }
         }

         /// <summary>
         /// Places a text mark over the screen rectangle, aligned to the top right, using the
         /// grid's orientation and a fixed 16-unit font. The label text and font name come from
         /// StringDecoder calls, and the text is drawn through the same renderer as ordinary text
         /// marks.
         /// </summary>
         private void DrawCoordinates()
         {
            new ArtTextRenderer(new ImGearARTText(m_ScreenRectangle, StringDecoder.Decode(1188471667), new ImGearRGBQuad(200))
            {
               FontDisablePPM = true,
               FontName = StringDecoder3.Decode(1188471666),
               FontSize = 16F,
               AlignmentH = ImGearAlignmentHModes.Right,
               AlignmentV = ImGearAlignmentVModes.Top,
               Orientation = m_Orientation
            }, (ViewHost)m_Coordinates, m_Converter).Render();
         }
      }
      #endregion
   }
}
