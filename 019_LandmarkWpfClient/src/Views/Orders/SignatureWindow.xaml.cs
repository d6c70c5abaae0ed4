/*
 * Captures a signature from a connected signature pad, or from mouse strokes drawn as lines on a
 * canvas when no pad answers. While the window is open, a timer keeps copying the pad's current
 * image into a preview. Accept turns the pad image or the rendered canvas into a grayscale bitmap,
 * crops it to the inked area and stores it as PNG bytes in Signature, then closes with a true
 * result. Each step queries the pad connection again, so the same methods serve both input paths.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Practices.Prism.Logging;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using Cursors = System.Windows.Input.Cursors;
using Rectangle = System.Drawing.Rectangle;
using RichTextBox = System.Windows.Controls.RichTextBox;
using Point = System.Windows.Point;


namespace Landmark.Wpf.Client.Views.Orders
{
    /// <summary>
    /// Interaction logic for SignatureWindow.xaml
    /// </summary>
    public partial class SignatureWindow : RadWindow
    {
        /// <summary>
        /// PNG bytes of the cropped grayscale signature, set only through Accept; it keeps its
        /// previous value when the pad reports no points.
        /// </summary>
        public byte[] Signature { get; set; }
        /// <summary>
        /// Last canvas position of the current mouse stroke; the next line segment starts here.
        /// </summary>
        private Point currentPoint = new Point();

        public SignatureWindow(string prompt)
        {
            Owner = MainWindow.GetInstance();
            InitializeComponent();
            Header = prompt;
            // With a pad connected, the mouse canvas is hidden and the text points the user to the
            // pad; StartSign then begins pad capture and does nothing without a pad.
            if (sigPlusNET1.TabletConnectQuery())
            {
                paintSurfaceGrid.Visibility = Visibility.Hidden;
                signatureText.Text = "Sign using your signature pad";
            }
            StartSign();
        }

        /// <summary>
        /// Signature is filled before the dialog reports success, so the caller can read it once
        /// the window has closed.
        /// </summary>
        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            SaveSignature(true);
            DialogResult = true;
            Close();
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // The pad path clears the pad's points and the preview and restarts capture; the mouse
            // path removes every drawn line from the canvas.
            if (sigPlusNET1.TabletConnectQuery())
            {
                //  clear tablet and image and start again
                sigPlusNET1.ClearTablet();
                image1.Source = null;
                StartSign();
            }
            else
            {
                paintSurface.Children.Clear();
            }
        }

        private void StartSign()
        {
            if (sigPlusNET1.TabletConnectQuery())
            {
                //  start signature capture
                sigPlusNET1.SetTabletState(1);
            }
        }

        /// <summary>
        /// With saveToProperty false this only refreshes the preview, which is what the timer does;
        /// with true it stores PNG bytes in Signature. The pad branch does nothing until the pad
        /// holds at least one point.
        /// </summary>
        private void SaveSignature(bool saveToProperty = false)
        {
            if (sigPlusNET1.TabletConnectQuery())
            {
                if (sigPlusNET1.NumberOfTabletPoints() > 0)
                {
                    const int maxWidth = 500;   //  this is required
                    const int maxHeight = 100;   //  this is required
                    sigPlusNET1.SetImageXSize(maxWidth);  //  this prevents skewing of image
                    sigPlusNET1.SetImageYSize(maxHeight);  //  this prevents skewing of image

                    System.Drawing.Image sigImage = sigPlusNET1.GetSigImage();

                    if (saveToProperty)
                    {
                        //  save copy to the Signature property
                        Bitmap bitmapImage = GrayScale((Bitmap)sigImage);

                        // GrayScale edits and returns the bitmap it is given, so bitmapImage is
                        // sigImage itself; ImageTrim returns a new, smaller bitmap.
                        Bitmap bitmapTrim = ImageTrim(bitmapImage);

                        MemoryStream memoryStreamValueAsImage = new MemoryStream();
                        bitmapTrim.Save(memoryStreamValueAsImage, ImageFormat.Png);
                        Signature = memoryStreamValueAsImage.ToArray();
                        memoryStreamValueAsImage.Dispose();
                        sigImage.Dispose();
                        bitmapImage.Dispose();
                        bitmapTrim.Dispose();
                    }
                    else
                    {
                        //  copy image to image preview
                        MemoryStream unmanagedMemoryStream = new MemoryStream();
                        // The image is written as BMP into memory and the stream is rewound to 0,
                        // because BitmapImage reads its StreamSource from the current position.
                        sigImage.Save(unmanagedMemoryStream, ImageFormat.Bmp);
                        unmanagedMemoryStream.Position = 0;
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.StreamSource = unmanagedMemoryStream;
                        bitmap.EndInit();
                        image1.Source = bitmap;
                    }

                }
            }
            else
            {
                if (saveToProperty)
                {
                    //  capture from mouse and save as property
                    Bitmap bitmapImage = GrayScale(BitmapFromWriteableBitmap(SaveAsWriteableBitmap()));

                    // bitmapImage comes from rendering the canvas, converting the result to a GDI+
                    // bitmap and graying it; from here on it is cropped and encoded the same way
                    // as the pad image.
                    Bitmap bitmapTrim = ImageTrim(bitmapImage);

                    MemoryStream memoryStreamValueAsImage= new MemoryStream();
                    bitmapTrim.Save(memoryStreamValueAsImage, ImageFormat.Png);
                    Signature = memoryStreamValueAsImage.ToArray();
                }
            }
        }

        /// <summary>
        /// Replaces each pixel with the integer mean of its red, green and blue, written fully
        /// opaque; e.g. (30, 60, 90) becomes (60, 60, 60). The bitmap is changed in place and then
        /// returned.
        /// </summary>
        private Bitmap GrayScale(Bitmap bmp)
        {
            System.Drawing.Color c;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    c = bmp.GetPixel(x, y);
                    int rgb = (c.R + c.G + c.B) / 3;
                    bmp.SetPixel(x, y, System.Drawing.Color.FromArgb(rgb, rgb, rgb));
                }
            return bmp;
        }
        
        /// <summary>
        /// Crops to the inked area, where ink is any pixel whose colour, ignoring alpha, is not
        /// pure white 0xFFFFFF. Pixels are read as 32-bit ARGB, one int each, row after row, so
        /// index i is row i / Width and column i % Width; e.g. at width 500, index 1020 is row 2,
        /// column 20. The scans fix the top and bottom rows and widen the left and right edges,
        /// then the box is copied into a new bitmap.
        /// </summary>
        private static Bitmap ImageTrim(Bitmap img)
        {
            var bmpData = img.LockBits(new Rectangle(System.Drawing.Point.Empty, img.Size), ImageLockMode.ReadOnly,
                PixelFormat.Format32bppArgb);
            int[] bits = new int[img.Height * img.Width];
            Marshal.Copy(bmpData.Scan0, bits, 0, bits.Length);
            img.UnlockBits(bmpData);

            int startX = bmpData.Width;
            int startY = bmpData.Height;
            int endY = 0;
            int endX = 0;

            // The first ink pixel in reading order sets the top row and starting column bounds.
            for (int i = 0; i < bits.Length; i++)
            {
                int cl = bits[i] & 0xffffff;

                if (cl != 0xffffff)
                {
                    int y = i / bmpData.Width;
                    int x = i % bmpData.Width;
                    if (startX > x)
                    {
                        startX = x;
                    }
                    if (endX < x)
                    {
                        endX = x;
                    }
                    endY = y;
                    startY = y;
                    break;
                }
            }

            // Scanning backwards, the last ink pixel gives the bottom row and may widen the column
            // bounds.
            for (int i = bits.Length - 1; i >= 0; i--)
            {
                int cl = bits[i] & 0xffffff;

                if (cl != 0xffffff)
                {
                    int y = i / bmpData.Width;
                    int x = i % bmpData.Width;
                    if (startX > x)
                    {
                        startX = x;
                    }
                    if (endX < x)
                    {
                        endX = x;
                    }
                    endY = y;
                    break;
                }
            }

            // Rows between top and bottom are searched only outside the current bounds, left of
            // startX and right of endX, keeping the outermost ink found in each row.
            if (endY > startY)
            {
                for (int i = startY + 1; i < endY; i++)
                {
                    for (int j = 0; j < startX; j++)
                    {
                        int cl = bits[i * bmpData.Width + j] & 0xffffff;
                        if (cl != 0xffffff)
                        {
                            if (startX > j)
                            {
                                startX = j;
                                break;
                            }
                        }
                    }

                    for (int j = bmpData.Width - 1; j > endX; j--)
                    {
                        int cl = bits[i * bmpData.Width + j] & 0xffffff;
                        if (cl != 0xffffff)
                        {
                            if (endX < j)
                            {
                                endX = j;
                                break;
                            }
                        }
                    }
                }
            }

            // Bounds are inclusive, hence the +1; e.g. columns 20 to 119 give a width of 100.
            int outWidth = endX - startX + 1;
            int outHeight = endY - startY + 1;

            var outBits = new int[outWidth * outHeight];

            for (int i = startY; i <= endY; i++)
            {
                // Each cropped row is a contiguous run of outWidth ints starting at column startX
                // of its source row.
                Array.Copy(bits, i * bmpData.Width + startX, outBits, (i - startY) * outWidth, outWidth);
            }

            Bitmap bmp = new Bitmap(outWidth, outHeight, PixelFormat.Format32bppArgb);
            var bmpDataNew = bmp.LockBits(new Rectangle(0, 0, outWidth, outHeight), ImageLockMode.WriteOnly,
                PixelFormat.Format32bppArgb);
            Marshal.Copy(outBits, 0, bmpDataNew.Scan0, outBits.Length);
            bmp.UnlockBits(bmpDataNew);

            return bmp;
        }

        /// <summary>
        /// Each tick refreshes the pad preview; with no pad connected, SaveSignature(false) does
        /// nothing.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            SaveSignature();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The pad preview is polled every 75 ms for the life of the window. The timer is
            // stopped when the window closes.
            var timer = new DispatcherTimer();
            timer.Tick += new EventHandler(dispatcherTimer_Tick);
            timer.Interval = new TimeSpan(0, 0, 0, 0, 75);  //  .075 seconds
            timer.Start();
            Closed += (s, args) => timer.Stop();

            //  resize tablet output to fit image area
            sigPlusNET1.SetImageXSize((int)image1.Width);
            sigPlusNET1.SetImageYSize((int)image1.Height);
        }

        private void Canvas_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Records where a stroke starts, so that the first segment drawn during the move
            // begins at the press point.
            if (e.ButtonState == MouseButtonState.Pressed)
                currentPoint = e.GetPosition(paintSurface);
        }

        private void Canvas_MouseMove_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // While the left button is held, each move adds one straight Line from the last point
            // to the current one and then advances the last point, so a stroke is a chain of short
            // segments.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Line line = new Line();

                line.Stroke = (SolidColorBrush)new BrushConverter().ConvertFromString("Black");
                line.X1 = currentPoint.X;
                line.Y1 = currentPoint.Y;
                line.X2 = e.GetPosition(paintSurface).X;
                line.Y2 = e.GetPosition(paintSurface).Y;

                currentPoint = e.GetPosition(paintSurface);

                paintSurface.Children.Add(line);
            }
        }

        /// <summary>
        /// Encodes the WPF bitmap as BMP in memory and loads it into GDI+. Copying into a second
        /// Bitmap matters because a Bitmap built from a stream needs that stream for its whole
        /// life, and this stream is disposed on return.
        /// </summary>
        private System.Drawing.Bitmap BitmapFromWriteableBitmap(WriteableBitmap writeBmp)
        {
            Bitmap bmp;
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create((BitmapSource)writeBmp));
                enc.Save(outStream);
                using (var streamBmp = new System.Drawing.Bitmap(outStream))
                    bmp = new System.Drawing.Bitmap(streamBmp);
            }
            return bmp;
        }

        /// <summary>
        /// Renders the canvas at its current size and 96 DPI into a Pbgra32 bitmap. Any
        /// LayoutTransform is removed for the render and restored afterwards, so the picture has
        /// the canvas's untransformed size; the method returns null when there is no canvas.
        /// </summary>
        public WriteableBitmap SaveAsWriteableBitmap()
        {
            if (paintSurface == null)
                return null;

            Transform transform = paintSurface.LayoutTransform;
            paintSurface.LayoutTransform = null;

            System.Windows.Size size = new System.Windows.Size(paintSurface.ActualWidth, paintSurface.ActualHeight);
            paintSurface.Measure(size);
            paintSurface.Arrange(new Rect(size));

            var renderBitmap = new RenderTargetBitmap(
                (int)size.Width,
                (int)size.Height,
                96d,
                96d,
                PixelFormats.Pbgra32);
            renderBitmap.Render(paintSurface);

            paintSurface.LayoutTransform = transform;

            return new WriteableBitmap(renderBitmap);
        }

    }
}
