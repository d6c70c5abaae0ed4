/*
 * Pads or rearranges System.Drawing images on white canvases. AddWhiteSpace draws a source image
 * onto a new 300-DPI white bitmap and leaves a white band along one side. It either grows the
 * canvas by the band or keeps the original size and squeezes the image into what is left, and it
 * reports the drawing rectangle and any error message through out parameters. The two
 * DrawAndQuarterImage overloads copy a source onto a destination bitmap one quarter at a time,
 * scaling each half-size source piece into the matching destination quadrant. One overload whites
 * out a given rectangle; the other first clears the destination to white.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// contains shared / static funcitons
    /// </summary>
    public class ImageFunctions
    {
        /// <summary>
        /// Moves an image around a white space image
        /// </summary>
        /// <param name="imgToReturnInImageWithWhiteSpaceAdded">source image</param>
        /// <param name="WhiteSpaceToAddInDPI">size of the white space in pixels</param>
        /// <param name="side">side of the page that receives the white space</param>
        /// <param name="PreserveOriginalImageDimensions">keep the original size instead of growing the image</param>
        /// <param name="ImageRectangle">area where the source image was drawn</param>
        /// <param name="haserrors">error message, empty on success</param>
        public static System.Drawing.Image AddWhiteSpace(System.Drawing.Image imgToReturnInImageWithWhiteSpaceAdded, int WhiteSpaceToAddInDPI, PageSide side, bool PreserveOriginalImageDimensions, out System.Drawing.Rectangle ImageRectangle, out string haserrors)
        {
            // A null source returns null, with an empty error message and a zero rectangle.
            System.Drawing.Bitmap imgToReturn = null;
            haserrors = string.Empty;
            ImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            if (imgToReturnInImageWithWhiteSpaceAdded != null)
            {
                int nWidthOfNewBufferedImage;
                int nHeightOfNewBufferedImage;
                int WidthOfOldBufferedImage, HeightOfOldBufferedImage;

                nWidthOfNewBufferedImage = imgToReturnInImageWithWhiteSpaceAdded.Width;
                nHeightOfNewBufferedImage = imgToReturnInImageWithWhiteSpaceAdded.Height;
                // In growing mode the band is added to the height for TOP or BOTTOM, and to the
                // width for any other side value.
                if (PreserveOriginalImageDimensions == false)
                {
                    if ((side == PageSide.TOP) || (side == PageSide.BOTTOM))
                        nHeightOfNewBufferedImage = nHeightOfNewBufferedImage + WhiteSpaceToAddInDPI;
                    else
                        nWidthOfNewBufferedImage = nWidthOfNewBufferedImage + WhiteSpaceToAddInDPI;
                }

                // Errors from here on are caught and reported through haserrors rather than
                // thrown.
                try
                {
                    //Initialize a new BufferedImage, which will addWhiteSpace
                    imgToReturn = new System.Drawing.Bitmap(nWidthOfNewBufferedImage, nHeightOfNewBufferedImage);
                    // The result is always 300 DPI, whatever the source resolution.
                    imgToReturn.SetResolution(300, 300);
                    //Draw white background
                    using (System.Drawing.Graphics gx = System.Drawing.Graphics.FromImage(imgToReturn))
                    {
                        gx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        // The whole canvas is painted white first, so any area the image does not
                        // cover stays white.
                        gx.FillRectangle(System.Drawing.Brushes.White, 0, 0, imgToReturn.Width, imgToReturn.Height);
                    }
                    //Area where old image will be placed into new image...
                    WidthOfOldBufferedImage = imgToReturnInImageWithWhiteSpaceAdded.Width;
                    HeightOfOldBufferedImage = imgToReturnInImageWithWhiteSpaceAdded.Height;

                    int nWidthUniv, nHeightUniv, xsidex, ysidey;

                    nWidthUniv = WidthOfOldBufferedImage;
                    nHeightUniv = HeightOfOldBufferedImage;
                    xsidex = 0;
                    ysidey = 0;

                    // In preserve mode the canvas keeps the source size, so the image area shrinks
                    // by the band. Example: 2550 x 3300 with a 150-pixel TOP band leaves 2550 x
                    // 3150. xsidex and ysidey become the band's width and height.
                    if (PreserveOriginalImageDimensions)
                    {
                        if ((side == PageSide.BOTTOM) || (side == PageSide.TOP))
                        {
                            nHeightUniv = HeightOfOldBufferedImage - WhiteSpaceToAddInDPI;
                            xsidex = nWidthUniv;
                            ysidey = WhiteSpaceToAddInDPI;
                        }
                        else
                        {
                            nWidthUniv = WidthOfOldBufferedImage - WhiteSpaceToAddInDPI;
                            xsidex = WhiteSpaceToAddInDPI;
                            ysidey = nHeightUniv;
                        }
                    }
                    else
                    {
                        if ((side == PageSide.BOTTOM) || (side == PageSide.TOP))
                        {
                            xsidex = nWidthUniv;
                            ysidey = WhiteSpaceToAddInDPI;
                        }
                        else
                        {
                            xsidex = WhiteSpaceToAddInDPI;
                            ysidey = nHeightUniv;
                        }
                    }

                    int oldx, oldy, newx, newy;
                    oldx = 0;
                    oldy = 0;
                    newx = 0;
                    newy = 0;

                    // oldx and oldy are where the image goes on the canvas, and newx and newy are
                    // the band's top-left corner; the image is placed on the side opposite the
                    // band.
                    if (PreserveOriginalImageDimensions)
                    {
                        switch (side)
                        {
                            case PageSide.BOTTOM:
                                oldx = System.Convert.ToInt32((WidthOfOldBufferedImage - nWidthUniv) / 2);
                                oldy = 0;
                                newx = 0;
                                newy = nHeightUniv;
                                break;
                            case PageSide.LEFT:
                                oldx = WidthOfOldBufferedImage - nWidthUniv;
                                oldy = System.Convert.ToInt32((HeightOfOldBufferedImage - nHeightUniv) / 2);
                                newx = 0;
                                newy = 0;
                                break;
                            case PageSide.RIGHT:
                                oldx = 0;
                                oldy = System.Convert.ToInt32((HeightOfOldBufferedImage - nHeightUniv) / 2);
                                newx = nWidthUniv;
                                newy = 0;
                                break;
                            // Preserve-mode example: for TOP on 2550 x 3300 with a 150-pixel band,
                            // the image goes to (0,150) at size 2550 x 3150, and the band covers
                            // (0,0) to (2550,150).
                            case PageSide.TOP:
                                oldx = System.Convert.ToInt32((WidthOfOldBufferedImage - nWidthUniv) / 2);
                                oldy = HeightOfOldBufferedImage - nHeightUniv;
                                newx = 0;
                                newy = 0;
                                break;
                            default:
                                oldx = System.Convert.ToInt32((WidthOfOldBufferedImage - nWidthUniv) / 2);
                                oldy = HeightOfOldBufferedImage - nHeightUniv;
                                newx = 0;
                                newy = 0;
                                break;
                        }
                    }
                    else
                    {
                        // Growing-mode example: for TOP on 2550 x 3300 with a 150-pixel band, the
                        // canvas is 2550 x 3450, the image sits at (0,150) at full size, and the
                        // band is the top 150 rows.
                        switch (side)
                        {
                            case PageSide.BOTTOM:
                                oldx = 0;
                                oldy = 0;
                                newx = 0;
                                newy = nHeightUniv;
                                break;
                            case PageSide.LEFT:
                                oldx = xsidex;
                                oldy = 0;
                                newx = 0;
                                newy = 0;
                                break;
                            case PageSide.RIGHT:
                                oldx = 0;
                                oldy = 0;
                                newx = nWidthUniv;
                                newy = 0;
                                break;
                            case PageSide.TOP:
                                oldx = 0;
                                oldy = ysidey;
                                newx = 0;
                                newy = 0;
                                break;
                            default:
                                oldx = System.Convert.ToInt32((WidthOfOldBufferedImage - nWidthUniv) / 2);
                                oldy = HeightOfOldBufferedImage - nHeightUniv;
                                newx = 0;
                                newy = 0;
                                break;
                        }
                    }

                    // ImageRectangle holds the destination position and size used to draw the
                    // source on the new canvas.
                    ImageRectangle.X = oldx;
                    ImageRectangle.Y = oldy;
                    ImageRectangle.Width = nWidthUniv;
                    ImageRectangle.Height = nHeightUniv;

                    System.Drawing.Rectangle WhiteSpaceImage = new System.Drawing.Rectangle(newx, newy, xsidex, ysidey);
                    using (System.Drawing.Graphics x = System.Drawing.Graphics.FromImage(imgToReturn))
                    {
                        x.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        // Drawing into a rectangle scales the whole source to fit, so in preserve
                        // mode the image is squeezed along the band's axis rather than cropped.
                        // The band is filled after the image is drawn, so the band stays white.
                        x.DrawImage(imgToReturnInImageWithWhiteSpaceAdded, ImageRectangle);
                        x.FillRectangle(Brushes.White, WhiteSpaceImage);
                    }
                }
                catch (Exception ex1)
                {
                    // Only the message is kept. The returned bitmap is null if it could not be
                    // allocated, and may be partly drawn otherwise.
                    haserrors = ex1.Message;
                }
            }
            return imgToReturn;
        }

        /// <summary>
        /// Builds an image from four images.
        /// </summary>
        public static void DrawAndQuarterImage(System.Drawing.Image Source, System.Drawing.Bitmap Dest, System.Drawing.Rectangle WhiteSpaceRectangle)
        {
            // The source halves use integer division, so an odd size drops the last row or column.
            // Example: a width of 2551 gives two halves of 1275 that cover pixels 0 to 2549.
            int w = Source.Width / 2;
            int h = Source.Height / 2;

            int qw = Dest.Width / 2;
            int qh = Dest.Height / 2;

            int x;
            int y;
            int _x;
            int _y;

            // Passes 1 to 4 handle the top-left, bottom-left, top-right and bottom-right quarters.
            for (int i = 1; i <= 4; i++)
            {
                switch (i)
                {
                    case 1:
                        x = 0;
                        y = 0;
                        _x = 0;
                        _y = 0;
                        break;
                    case 2:
                        x = 0;
                        y = qh;
                        _x = 0;
                        _y = h;
                        break;
                    case 3:
                        x = qw;
                        y = 0;
                        _x = w;
                        _y = 0;
                        break;
                    case 4:
                        x = qw;
                        y = qh;
                        _x = w;
                        _y = h;
                        break;
                    default:
                        x = 0;
                        y = 0;
                        _x = 0;
                        _y = 0;
                        break;
                }
                // This is the destination quadrant; the next rectangle is the matching source
                // quarter.
                System.Drawing.Rectangle s400 = new System.Drawing.Rectangle(new System.Drawing.Point(x, y), new System.Drawing.Size(qw, qh));
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(_x, _y), new System.Drawing.Size(w, h));

                using (System.Drawing.Graphics x1 = System.Drawing.Graphics.FromImage(Dest))
                {
                    x1.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    // Each w x h source quarter is scaled to the qw x qh quadrant. Example: a 2550
                    // x 3300 source drawn onto 1275 x 1650 maps 1275 x 1650 pieces into 637 x 825
                    // quadrants.
                    x1.DrawImage(Source, s400, rect, System.Drawing.GraphicsUnit.Pixel);
                    // WhiteSpaceRectangle is refilled after every quarter, so it ends up white
                    // even where a later quarter overlaps it.
                    x1.FillRectangle(Brushes.White, WhiteSpaceRectangle);
                }
            }
        }

        /// <summary>
        /// Builds an image from four images.
        /// </summary>
        public static void DrawAndQuarterImage(System.Drawing.Bitmap Source, System.Drawing.Bitmap Dest)
        {
            int w = Source.Width / 2;
            int h = Source.Height / 2;

            int qw = Dest.Width / 2;
            int qh = Dest.Height / 2;

            int x;
            int y;
            int _x;
            int _y;

            // This rectangle spans the whole destination and is used to clear it before drawing.
            System.Drawing.Rectangle rectImageBlankSpace = new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), new System.Drawing.Size(Dest.Width, Dest.Height));

            for (int i = 1; i <= 4; i++)
            {
                switch (i)
                {
                    case 1:
                        x = 0;
                        y = 0;
                        _x = 0;
                        _y = 0;
                        break;
                    case 2:
                        x = 0;
                        y = qh;
                        _x = 0;
                        _y = h;
                        break;
                    case 3:
                        x = qw;
                        y = 0;
                        _x = w;
                        _y = 0;
                        break;
                    case 4:
                        x = qw;
                        y = qh;
                        _x = w;
                        _y = h;
                        break;
                    default:
                        x = 0;
                        y = 0;
                        _x = 0;
                        _y = 0;
                        break;
                }
                System.Drawing.Rectangle s400 = new System.Drawing.Rectangle(new System.Drawing.Point(x, y), new System.Drawing.Size(qw, qh));
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(new System.Drawing.Point(_x, _y), new System.Drawing.Size(w, h));

                using (System.Drawing.Graphics graph = System.Drawing.Graphics.FromImage(Dest))
                {
                    // The destination is cleared only on the first pass, before any quarter is
                    // drawn, so later passes do not erase earlier quarters.
                    if (i == 1) graph.FillRectangle(Brushes.White, rectImageBlankSpace);

                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graph.DrawImage(Source, s400, rect, System.Drawing.GraphicsUnit.Pixel);
                }
            }
        }
    }
}
