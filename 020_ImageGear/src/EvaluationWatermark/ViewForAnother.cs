/*
 * Stamps an evaluation watermark onto images supplied as ImGear raster pages, WPF bitmaps, UI
 * elements or ResolutionInfo drawing targets. WatermarkFilter is the callback entry point: its
 * ProcessPage and RenderToBounds overloads return the input untouched unless the mode is
 * Watermark, then choose a path by the object's runtime type. Raster pages and ResolutionInfo
 * targets are handled on a new STA background thread that the caller joins, because WPF elements
 * need an STA thread. Most paths scale an IndexedWatermark or TrueColorWatermark visual with a
 * ViewportState, render it into a BitmapCanvas and merge that onto the target. StringDecoder
 * supplies the error text used for unsupported inputs.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;

using ImageGear.Core;
using ImageGear.Evaluation;


namespace EvaluationWatermark
{
    /// <summary>
    /// Packs the three RenderToBounds arguments into one object, because ParameterizedThreadStart
    /// passes only a single parameter to the worker thread.
    /// </summary>
    internal sealed class WatermarkRenderJob
    {
        private ResolutionInfo info;
        private ImGearRectangle rect;
        private ImGearOrientationModes orient;
        public WatermarkRenderJob(ResolutionInfo info, ImGearRectangle rect, ImGearOrientationModes orient)         
        {
            this.info = info;
            this.rect = rect;
            this.orient = orient;
        }

        public ResolutionInfo GetSource() { return info; }
        public ImGearRectangle GetBounds() { return rect; }
        public ImGearOrientationModes GetOrientation() { return orient; }
    }

    internal class WatermarkFilter : IEvaluationCallback
    {
        /// <summary>
        /// Set to Watermark by the constructor; any other mode makes every public entry point
        /// return its input unchanged.
        /// </summary>
        private ImGearEvaluationMode this_mode;
        /// <summary>
        /// Lock held only while an IndexedWatermark is constructed; rendering afterwards runs
        /// outside it.
        /// </summary>
        private object idx_obj = new object();
        /// <summary>
        /// Lock held only while a TrueColorWatermark is constructed, shared by every true-color
        /// path.
        /// </summary>
        private object true_obj = new object();

        public WatermarkFilter() : base()
        {
            this_mode = ImGearEvaluationMode.Watermark;
        }

        public ImGearEvaluationMode GetEvaluationMode() 
        {
            return this_mode;
        }

        public void SetEvaluationMode(ImGearEvaluationMode mode) 
        {
            this_mode = mode;
        }

        public override bool IsWatermarkMode()
        {
            return (this_mode == ImGearEvaluationMode.Watermark);
        }

        /// <summary>
        /// The preview flag is ignored, so preview and normal output are watermarked alike.
        /// </summary>
        public override void SetPreviewMode(bool preview)
        {
        }

        /// <summary>
        /// Non-raster pages pass through as the same object. Raster pages are cloned first, so the
        /// caller's page stays as it was and the returned page is a new object.
        /// </summary>
        public override ImGearPage ProcessPage(ImGearPage page)
        {
            if (this_mode != ImGearEvaluationMode.Watermark)
                return page;

            if (!(page is ImGearRasterPage))
                return page;

            ImGearRasterPage rasterPage = page.Clone() as ImGearRasterPage;
            ImGearColorSpace colorSpace = page.DIB.ColorSpace;
            // Keeps only the low 8 bits of the color space value, so any higher bits set on the
            // value do not affect which branch is taken.
            ImGearColorSpaceIDs baseSpace = (ImGearColorSpaceIDs)((int)colorSpace.Value & 0xFF);

            // RGB and grayscale pages take the indexed path; every other base space takes the
            // true-color path.
            if (baseSpace == ImGearColorSpaceIDs.RGB || baseSpace == ImGearColorSpaceIDs.Gy)
            {
                Thread imaging_thread = new Thread(new ParameterizedThreadStart(AddIndexWatermark));
                imaging_thread.SetApartmentState(ApartmentState.STA);
                imaging_thread.IsBackground = true;
                imaging_thread.Start(rasterPage);
                // Join blocks until the worker ends, so the clone is fully stamped before it is
                // returned.
                imaging_thread.Join();
            }
            else
            {
                Thread imaging_thread = new Thread(new ParameterizedThreadStart(AddTColorWatermark));
                imaging_thread.SetApartmentState(ApartmentState.STA);
                imaging_thread.IsBackground = true;
                imaging_thread.Start(rasterPage);
                imaging_thread.Join();
            }

            return rasterPage;
        }

        /// <summary>
        /// A BitmapCanvas is stamped in place and returned as the same object. A BitmapSource is
        /// wrapped, stamped, and the canvas's new source is returned. A UIElement comes back inside
        /// a new Canvas. Any other type goes to ThrowError, and the null return is reached only if
        /// that call returns.
        /// </summary>
        public override object ProcessPage(object obj)
        {
            if (this_mode != ImGearEvaluationMode.Watermark)
                return obj;

            if (obj is BitmapCanvas)
            {
                AddWatermark(obj as BitmapCanvas);
                return obj;
            }

            if (obj is BitmapSource)
            {
                BitmapCanvas bitmap = new BitmapCanvas(obj as BitmapSource);
                AddWatermark(bitmap);
                return bitmap.GetSource();
            }

            if (obj is UIElement)
                return AddWatermark(obj as UIElement);

            ImGearException.ThrowError(ImGearErrorCodes.GeneralError, StringDecoder.Decode(2034042810));
            return null;
        }

        /// <summary>
        /// A BitmapSource is stamped on the calling thread. A ResolutionInfo is drawn into on an
        /// STA worker and returned as the same object.
        /// </summary>
        public override object RenderToBounds(object obj, ImGearRectangle rect, ImGearOrientationModes eOrientationMode)
        {
            if (this_mode != ImGearEvaluationMode.Watermark)
                return obj;

            if (obj is BitmapSource)
            {
                BitmapCanvas bitmap = new BitmapCanvas(obj as BitmapSource);
                AddWatermark(bitmap, rect, eOrientationMode);
                return bitmap.GetSource();
            }

            if (!(obj is ResolutionInfo))
            {
                ImGearException.ThrowError(ImGearErrorCodes.GeneralError, StringDecoder.Decode(2034042810));
                return null;
            }

            WatermarkRenderJob pwsd = new WatermarkRenderJob(obj as ResolutionInfo, rect, eOrientationMode);
            Thread imaging_thread = new Thread(new ParameterizedThreadStart(AddWatermark));
            imaging_thread.SetApartmentState(ApartmentState.STA);
            imaging_thread.IsBackground = true;
            imaging_thread.Start(pwsd);
            imaging_thread.Join();
            return obj;
        }

        private void AddIndexWatermark(object objParam)
        {
            if (objParam is ImGearRasterPage == false || objParam == null)
                return;

            ProcessRasterPage1(objParam as ImGearRasterPage);
        }

        // adds the indexed watermark onto the raster page
        private void ProcessRasterPage1(ImGearRasterPage rasterPage)
        {
            IndexedWatermark iwm;

            lock (idx_obj) 
            {
                iwm = new IndexedWatermark();
            } // lock
            
            // Maps the watermark's design size onto the whole DIB at offset 0,0 with TopLeft
            // orientation. Size gives the scaled watermark extent, which sets the bitmap
            // dimensions.
            ViewportState fp = new ViewportState(iwm.DesignWidth, iwm.DesignHeight, 0, 0, rasterPage.DIB.Width, rasterPage.DIB.Height, ImGearOrientationModes.TopLeft);
            System.Windows.Size size = fp.Size();
            BitmapCanvas bitmap_r = new BitmapCanvas((int)size.Width, (int)fp.Size().Height);
            // Draws at 0,0 instead of fp.Origin, so the bitmap holds only the watermark; the page
            // offset is applied later when the pixels are copied.
            AddWatermark(bitmap_r, iwm, fp, new ImGearPoint(0, 0));
            ImGearRasterPage transparent = bitmap_r.ToRasterPage();
            // Merges the rendered watermark into the page at the viewport origin, using the
            // watermark's transparent and bright colors.
            RasterProcessor.CopyPixels(rasterPage, transparent, iwm.TransparentColor, iwm.BrightColor, fp.Origin());
        }

        private void AddTColorWatermark(object objParam)
        {
            if (objParam is ImGearRasterPage == false || objParam == null)
                return;

            ProcessRasterPage2(objParam as ImGearRasterPage);
        }

        // adds the true color watermark onto the raster page
        private void ProcessRasterPage2(ImGearRasterPage rasterPage)
        {
            TrueColorWatermark iwm;

            lock (true_obj) 
            {
                iwm = new TrueColorWatermark();
            } // lock

            ViewportState fp = new ViewportState(iwm.DesignWidth, iwm.DesignHeight, 0, 0, rasterPage.DIB.Width, rasterPage.DIB.Height, ImGearOrientationModes.TopLeft);
            System.Windows.Size size = fp.Size();
            BitmapCanvas bitmap_r = new BitmapCanvas((int)size.Width, (int)fp.Size().Height);
            AddWatermark(bitmap_r, iwm, fp, new ImGearPoint(0, 0));
            ImGearRasterPage transparent = bitmap_r.ToRasterPage();
            // Unlike the indexed path, only the transparent color is passed when the true-color
            // raster is merged.
            RasterProcessor.RenderRaster(rasterPage, transparent, iwm.TransparentColor, fp.Origin());
        }

        private void AddWatermark(BitmapCanvas imgear_bitmap)
        {
            // Uses the whole bitmap as the bounds, in TopLeft orientation.
            var rect = new ImGearRectangle(0, 0, imgear_bitmap.GetSource().PixelWidth, imgear_bitmap.GetSource().PixelHeight);
            AddWatermark(imgear_bitmap, rect, ImGearOrientationModes.TopLeft);
        }

        /// <summary>
        /// Returns a new Canvas holding the element and then the watermark, so the watermark
        /// renders above it. Only a Rectangle gets the watermark scaled and positioned; other
        /// elements get it at its own layout size.
        /// </summary>
        private UIElement AddWatermark(UIElement ui_element)
        {
            TrueColorWatermark iwm;

            lock (true_obj) 
            {
                iwm = new TrueColorWatermark();
            } // lock

            var canvas = new Canvas();
            canvas.Children.Add(ui_element);           
            canvas.Children.Add(iwm);

            // if UIElement is Rectangle
            if (ui_element is Rectangle)
            {
                var rectangle = ui_element as Rectangle;
                ViewportState pageWaterFactor = new ViewportState(iwm.DesignWidth, iwm.DesignHeight, 0, 0, (int)rectangle.Width, (int)rectangle.Height, ImGearOrientationModes.TopLeft);

                var scaleTransform = new ScaleTransform();
                scaleTransform.ScaleX = pageWaterFactor.Scale();
                scaleTransform.ScaleY = pageWaterFactor.Scale();

                var translateTransform = new TranslateTransform();
                translateTransform.X = pageWaterFactor.Origin().X;
                translateTransform.Y = pageWaterFactor.Origin().Y;

                // Scale runs before translate, so the Origin offset is in page units and is not
                // scaled again.
                var transformGroup = new TransformGroup();
                transformGroup.Children.Add(scaleTransform);
                transformGroup.Children.Add(translateTransform);
                iwm.RenderTransform = transformGroup;
                iwm.Measure(pageWaterFactor.Size());
                iwm.Arrange(new Rect(0.0d, 0.0d, pageWaterFactor.Size().Width, pageWaterFactor.Size().Height));
                iwm.UpdateLayout();
            }

            return canvas;
        }

        private void AddWatermark(object pwsd)
        {
            // Runs on the RenderToBounds worker thread and unpacks the job into the ResolutionInfo
            // overload.
            if (pwsd is WatermarkRenderJob && pwsd != null)
            {
                WatermarkRenderJob pdata = pwsd as WatermarkRenderJob;
                AddWatermark(pdata.GetSource(), pdata.GetBounds(), pdata.GetOrientation());
            }       
        }

        private void AddWatermark(ResolutionInfo iwm, ImGearRectangle orgRect, ImGearOrientationModes orientationMode)
        {
            // Renders into a bitmap sized to orgRect but anchored at 0,0; the real Left/Top offset
            // is applied only when DrawImage places the result.
            ImGearRectangle tmpRect = new ImGearRectangle(0, 0, orgRect.Width, orgRect.Height);
            BitmapCanvas bitmap = new BitmapCanvas(orgRect.Width, orgRect.Height);
            AddWatermark(bitmap, tmpRect, orientationMode);

            // Converts pixels per meter to dots per inch (39.37 inches per meter), subtracting 0.5
            // and truncating: ppmX 3780 gives 3779.5 / 39.37 ≈ 95.9995, which becomes 95.
            int imgXResol = (int)((((double)iwm.ppmX - 0.5) / 39.37));
            int imgYResol = (int)((((double)iwm.ppmY - 0.5) / 39.37));

            int width = (int)bitmap.GetSource().Width;
            int height = (int)bitmap.GetSource().Height;

            // Assumes 4 bytes per pixel with a stride of width*4, which also matches the GDI+
            // stride for Format32bppRgb, so a single Marshal.Copy fills the locked bits.
            byte[] data = new byte[width * 4 * height];
            bitmap.GetSource().CopyPixels(data, width * 4, 0);

            using (System.Drawing.Bitmap tmpBitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppRgb))
            {
                System.Drawing.Imaging.BitmapData bitmapInfo = tmpBitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);

                System.Runtime.InteropServices.Marshal.Copy(data, 0, bitmapInfo.Scan0, data.Length);
                tmpBitmap.UnlockBits(bitmapInfo);

                // make watermark area to be transparent
                tmpBitmap.MakeTransparent(System.Drawing.Color.Black);
                // Gives the GDI+ bitmap the target's converted resolution before it is handed to
                // the target's DrawImage.
                tmpBitmap.SetResolution(imgXResol, imgYResol);

                iwm.DrawImage(tmpBitmap, orgRect.Left, orgRect.Top);
            }
        }

        private void AddWatermark(BitmapCanvas imgear_bitmap, ImGearRectangle rect, ImGearOrientationModes eOrientationMode)
        {
            TrueColorWatermark iwm;

            lock (true_obj) 
            {
                iwm = new TrueColorWatermark();
            } // lock

            // A null source skips drawing, but the watermark has already been constructed under
            // the lock.
            if (imgear_bitmap.GetSource() == null)
                return;

            // When rect covers at least the whole bitmap, it is moved to start at 0,0 and keeps
            // its size: Left 10, Right 510 becomes Left 0, Right 500.
            if (rect.Width >= imgear_bitmap.GetSource().PixelWidth &&
                rect.Height >= imgear_bitmap.GetSource().PixelHeight)
            {
                rect.Right -= rect.Left;
                rect.Bottom -= rect.Top;
                rect.Left = rect.Top = 0;
            }

            ViewportState pageWaterFactor = new ViewportState(iwm.DesignWidth, iwm.DesignHeight, rect.Left, rect.Top, rect.Width, rect.Height, eOrientationMode);

            AddWatermark(imgear_bitmap, iwm, pageWaterFactor);
        }

        private void AddWatermark(BitmapCanvas imgear_bitmap, System.Windows.UIElement iwm, ViewportState pageWaterFactor)
        {
            AddWatermark(imgear_bitmap, iwm, pageWaterFactor, pageWaterFactor.Origin());
        }

        /// <summary>
        /// Paints the watermark through a VisualBrush onto a Rectangle of the scaled size, applies
        /// the viewport transform and lays it out at pLeftTop. Measure, Arrange and UpdateLayout
        /// are needed because the rectangle is not in a window, and without layout it would render
        /// with no size.
        /// </summary>
        private void AddWatermark(BitmapCanvas imgear_bitmap, System.Windows.UIElement iwm, ViewportState pageWaterFactor, ImGearPoint pLeftTop)
        {
            var brush = new VisualBrush { Visual = iwm };          
            Rect rect = new Rect(pLeftTop.X, pLeftTop.Y, pageWaterFactor.Size().Width, pageWaterFactor.Size().Height);

            var wmrectangle = new Rectangle();
            wmrectangle.Stretch = System.Windows.Media.Stretch.Fill;
            wmrectangle.Width = pageWaterFactor.Size().Width;
            wmrectangle.Height = pageWaterFactor.Size().Height;

            wmrectangle.Fill = brush;
            wmrectangle.RenderTransform = pageWaterFactor.RenderTransform();
            wmrectangle.Measure(pageWaterFactor.Size());
            wmrectangle.Arrange(rect);
            wmrectangle.UpdateLayout();

            imgear_bitmap.DrawElement(wmrectangle, null);
        }
    }

    /// <summary>
    /// Rebuilds strings from a fixed table by XORing each char with a key taken from the assembly's
    /// public key token, caching each result after its first decode.
    /// </summary>
    internal sealed class StringDecoder
    {
        private static readonly char[] DecodeKey;
        private static readonly string[] DecodedCache;

        private static readonly string[] EncodedStrings =
        {
            "", "", "", "", "",
            "", "\nૣഘࣥේۈ", "", "", "",
            "", "", "", "", "",
            "", "", "", "ේږୟஹ", "",
            "", "", "", "", "",
            "", "", "", "", "",
            "", "", "", "", "",
        };

        internal static string Decode(int order)
        {
            // XORing with the constant yields the table index; both arrays hold 35 entries, so an
            // index outside 0–34 throws IndexOutOfRangeException.
            int v = order ^ 2034042787;
            string output = DecodedCache[v];
            if (output != null)
                return output;

            string encoded = EncodedStrings[v];
            char[] chars = new char[encoded.Length];
            int keyLength = DecodeKey.Length;
            // The key position is offset by the order value as well as the char index, so equal
            // chars at the same position decode differently for different order values.
            for (int i = 0; i < chars.Length; ++i)
                chars[i] = (char)(encoded[i] ^ DecodeKey[(i + order) % keyLength]);

            output = new string(chars);
            DecodedCache[v] = output;
            return output;
        }

        static StringDecoder()
        {
            var data = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
            var length = data.Length;
            var key = new char[length];
            for (int i = 0; i < length; ++i)
            {
                var c = data[i] & 0xFF;
                // Each key char is the token byte XOR the byte shifted left by 4; for byte 255
                // this gives 0x0FF ^ 0xFF0 = 0xF0F, so keys always fit in 12 bits.
                key[i] = (char)(c ^ (c << 4));
            }
            DecodeKey = key;
            // The cache size equals the 35 entries of EncodedStrings, so the two arrays share one
            // index.
            DecodedCache = new string[35];
        }
    }
} 
