/*
 * Decides whether a mouse position hits a text annotation, returning YesInside, YesPicked or No. A
 * fully transparent text is tested only against the box its text occupies once laid out in the
 * supplied TextBlock. Other texts are tested against the mark bounds and then, outside them,
 * either against the bounds outline or against the callout. An ArrowNone callout is tested as a
 * stroked line and an Arrow callout as a filled and outlined triangle. The constructor only stores
 * its inputs, so GetHitTest can be called once the mark and converter reflect the current view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using IG = ImageGear;
using App.Annotations.Points;
using PolyRendering;

namespace App.Annotations.Callouts
{
   internal class CalloutHitTester
   {
      private IG.Core.ImGearDoublePoint mousePos;
      private IG.ART.ImGearARTText text;
      /// <summary>
      /// Scratch TextBlock that GetHitTest overwrites with the mark's text to measure it; its
      /// previous content is not kept.
      /// </summary>
      private TextBlock m_UETextBlock;
      private ViewHost m_viewHost;
      private Converter m_converter;

      public CalloutHitTester(IG.Core.ImGearDoublePoint p, IG.ART.ImGearARTText text, TextBlock UETextBlock, CoordinateTransform transform, Converter converter)
      {
         this.mousePos = p;
         this.text = text;
         this.m_UETextBlock = UETextBlock;
         this.m_viewHost = (ViewHost)(object)transform;
         this.m_converter = converter;
      }

      /// <summary>
      /// Tests run in order and the first match wins. The transparent box gives YesInside or No.
      /// Inside the mark bounds gives YesInside. Without a callout, the bounds outline gives
      /// YesPicked. With a callout, the callout shape decides.
      /// </summary>
      public IG.ART.ImGearARTMarkHitTest GetHitTest()
      {
         IG.ART.ImGearARTMark mark = this.text;
         IG.Core.IImGearDoublePoint imagePos = m_converter.ScreenToImage(this.mousePos);
         // Image coordinates are truncated toward zero so the integer rectangle tests below can
         // use them.
         IG.Core.IImGearPoint mousePoint = new IG.Core.ImGearPoint((int)imagePos.X, (int)imagePos.Y);

         // if the text is actually transparent, check if the mouse point is in the bounding rectangle
         if (this.text.Opacity == 0)
         {
            // Width and Height are reset to NaN so the block sizes to the new text before
            // PositionTextBlock places it and sets its Canvas position.
            m_UETextBlock.Text = this.text.ActualText;
            m_UETextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            m_UETextBlock.Width = double.NaN;
            m_UETextBlock.Height = double.NaN;
            ArtTextRenderer.PositionTextBlock(m_UETextBlock, m_UETextBlock, this.text, m_converter);

            IG.Core.ImGearOrientation INorientation = IG.Core.ImGearOrientation.ToImGearOrientation(m_converter.GetOrientationMode(), this.text.Orientation);
            IG.Core.IImGearRectangle bounds = null;

            // One pixel is added to the truncated size so the box does not come out smaller than
            // the rendered text.
            int w = (int)m_UETextBlock.Width + 1;
            int h = (int)m_UETextBlock.Height + 1;

            // The converter region is set to the mark bounds before the orientation-dependent box
            // is built.
            m_converter.SetImageRegion(mark.Bounds);

            // When exactly one of the view orientation and the text orientation is a quarter turn,
            // the text runs sideways on screen, so width and height swap. For example, a 120x30
            // block under a 90° view with unrotated text becomes 30 wide and 120 high.
            if (ArtTextRenderer.IsQuarterTurn(m_converter.GetOrientationMode()) != ArtTextRenderer.IsQuarterTurn(this.text.Orientation))
            {
               int temp = h;
               h = w;
               w = temp;
            }

            // The Canvas position is the corner the text starts from, so the box extends right and
            // down for TOP_LEFT, left for the right-hand modes and up for the bottom modes. Any
            // other orientation leaves bounds null, which yields No.
            switch (INorientation.Value)
            {
               case IG.Core.ImGearOrientationModes.TOP_LEFT:
               case IG.Core.ImGearOrientationModes.LEFT_TOP:
                  bounds = new IG.Core.ImGearRectangle((int)System.Windows.Controls.Canvas.GetLeft(m_UETextBlock), (int)System.Windows.Controls.Canvas.GetTop(m_UETextBlock), w, h);
                  break;
               case IG.Core.ImGearOrientationModes.TOP_RIGHT:
               case IG.Core.ImGearOrientationModes.RIGHT_TOP:
                  bounds = new IG.Core.ImGearRectangle((int)System.Windows.Controls.Canvas.GetLeft(m_UETextBlock) - w, (int)System.Windows.Controls.Canvas.GetTop(m_UETextBlock), w, h);
                  break;
               case IG.Core.ImGearOrientationModes.BOTTOM_RIGHT:
               case IG.Core.ImGearOrientationModes.RIGHT_BOTTOM:
                  bounds = new IG.Core.ImGearRectangle((int)System.Windows.Controls.Canvas.GetLeft(m_UETextBlock) - w, (int)System.Windows.Controls.Canvas.GetTop(m_UETextBlock) - h, w, h);
                  break;
               case IG.Core.ImGearOrientationModes.BOTTOM_LEFT:
               case IG.Core.ImGearOrientationModes.LEFT_BOTTOM:
                  bounds = new IG.Core.ImGearRectangle((int)System.Windows.Controls.Canvas.GetLeft(m_UETextBlock), (int)System.Windows.Controls.Canvas.GetTop(m_UETextBlock) - h, w, h);
                  break;
            }

            if (bounds != null)
            {
               // This compares the untransformed mouse position, not the image point, with the box
               // built from the TextBlock's Canvas position.
               if (bounds.Contains(new IG.Core.ImGearPoint((int)(this.mousePos.X), (int)(this.mousePos.Y))) == true)
                  return IG.ART.ImGearARTMarkHitTest.YesInside;
            }
            return IG.ART.ImGearARTMarkHitTest.No;
         }

         // The tolerance rectangle has exactly the mark bounds; the callout code below also uses
         // it as the reference frame.
         IG.Core.ImGearRectangle rectTolerance = new IG.Core.ImGearRectangle(new IG.Core.ImGearPoint(mark.Bounds.Left, mark.Bounds.Top), new IG.Core.ImGearPoint(mark.Bounds.Right, mark.Bounds.Bottom));

         // test the mouse point, if inside the bounding rectangle
         if (rectTolerance.Contains(mousePoint) == true)
            return IG.ART.ImGearARTMarkHitTest.YesInside;

         System.Windows.Point mousePt = new System.Windows.Point(mousePoint.X, mousePoint.Y);

         if (this.text.Callout == null)
         {
            // test if the unrotated bounding rect is hit
            System.Windows.Point[] pt = new System.Windows.Point[5];
            pt[0] = new System.Windows.Point(mark.Bounds.Left, mark.Bounds.Top);
            pt[1] = new System.Windows.Point(mark.Bounds.Right, mark.Bounds.Top);
            pt[2] = new System.Windows.Point(mark.Bounds.Right, mark.Bounds.Bottom);
            pt[3] = new System.Windows.Point(mark.Bounds.Left, mark.Bounds.Bottom);
            pt[4] = new System.Windows.Point(mark.Bounds.Left, mark.Bounds.Top);

            // Only a point outside the bounds reaches this test, so it catches clicks on or just
            // beyond the edges, within the text width, and reports them as picked.
            DashPatterns.PolylineHitTest test = new DashPatterns.PolylineHitTest(mousePt, pt, this.text.Width);

            if (test.CanHitTest())
               return IG.ART.ImGearARTMarkHitTest.YesPicked;
            return IG.ART.ImGearARTMarkHitTest.No;
         }

         // test the callout
         IG.Core.IImGearPoint orgCallOut = PointFactory.Create(this.text.Callout.X, this.text.Callout.Y);

         // get the callout origin relative to the bounding rectangle
         System.Windows.Point outerPt = new System.Windows.Point(orgCallOut.X + rectTolerance.Left, orgCallOut.Y + rectTolerance.Top);

         // get the end points for the lines starting at the callout origin, as intersected with the bounding
         // rectangle, that is closest but not exceeding the boundingrectange's closed boundary
         System.Windows.Point[] inPts = DashPatterns.GetIntersectionPoints(outerPt, rectTolerance);
         // The ArrowNone case reads only the first intersection point, and the Arrow case reads
         // the second and third.
         bool hittest = false;
         int lineWidth;
         switch (this.text.Callout.Type)
         {
            case IG.ART.ImGearARTCalloutType.ArrowNone:
               // The stroke width falls back from the callout line to the border, and a missing or
               // non-positive width means the line cannot be hit.
               if (this.text.Callout.Line != null)
                  lineWidth = this.text.Callout.Line.Width;
               else if (this.text.Border != null)
                  lineWidth = this.text.Border.Width;
               else
                  lineWidth = 0;
               if (lineWidth <= 0)
                  return IG.ART.ImGearARTMarkHitTest.No;

               // test if the region from the callout origin to the first intersection is hit
               hittest = new DashPatterns.ArcHitArea(mousePt, new System.Windows.Point[] { inPts[0], outerPt }, lineWidth).CanHitTest();
               if (hittest == true)
                  return IG.ART.ImGearARTMarkHitTest.YesInside;
               return IG.ART.ImGearARTMarkHitTest.No;

            // A point inside the filled triangle counts as inside, while a point only near its
            // edges counts as picked.
            case IG.ART.ImGearARTCalloutType.Arrow:
               //test the triangle comprised of the borders where the 2 lines intersect the boundingrectangle and 
               // the lines intersect callout origin
               hittest = new DashPatterns.PolygonContainment(mousePt, new System.Windows.Point[] { inPts[1], outerPt, inPts[2] }).IsInside();
               if (hittest == true)
                  return IG.ART.ImGearARTMarkHitTest.YesInside;

               if (this.text.Callout.Line != null)
                  lineWidth = this.text.Callout.Line.Width;
               else if (this.text.Border != null)
                  lineWidth = this.text.Border.Width;
               else
                  lineWidth = 0;
               if (lineWidth <= 0)
                  return IG.ART.ImGearARTMarkHitTest.No;

               // test the outline of the triangle
               hittest = new DashPatterns.PolylineHitTest(mousePt, new System.Windows.Point[] { inPts[1], outerPt, inPts[2] },
                   this.text.Callout.Line == null ? this.text.Width : this.text.Callout.Line.Width).CanHitTest();
               if (hittest == true)
                  return IG.ART.ImGearARTMarkHitTest.YesPicked;
               return IG.ART.ImGearARTMarkHitTest.No;

            default:
               return IG.ART.ImGearARTMarkHitTest.No;
         }
      }
   }
}
