/*
 * Base class for mark renderers that turns ImageGear raster pages into WPF bitmaps and builds the
 * transform that places a page image on the device. Raster pages are encoded into a memory stream
 * and loaded into a BitmapImage. BuildTransform chains scaling, centring, flipping, rotation and
 * relocation for an orientation. Most drawing, decoding and refresh members do nothing here and
 * are meant to be overridden.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using ImageGear.Core;
using ImageGear.Display;

namespace ArtMarkup
{
	internal abstract class MarkRendererBase2 : RendererBase
	{
		/// <summary>
		/// Reported by Region; it is an empty ImGearRectangle when the parameterless constructor is
		/// used.
		/// </summary>
		private ImGearRectangle boundsRect;

		public MarkRendererBase2(ImGearRectangle bitmapBoundsRect)
		{
			boundsRect = bitmapBoundsRect;
		}

		public MarkRendererBase2()
		{
			boundsRect = new ImGearRectangle();
		}

		public System.Drawing.GraphicsUnit PageUnit { get => System.Drawing.GraphicsUnit.World; set { } }
		public void DrawImage(System.Drawing.Image image, int x, int y) { }
		/// <summary>
		/// Returns the stream as given; the transparency argument does not change the result here.
		/// </summary>
		protected MemoryStream ApplyTransparency(MemoryStream stream, ImGearTransparency transparency)
		{
			return stream;
		}

		/// <summary>
		/// Only ImGearRasterPage instances are encoded; any other page kind yields null.
		/// </summary>
		protected MemoryStream GetPageStream(ImGearPage page)
		{
			switch (page)
			{
				case ImGearRasterPage imGearRasterPage:
					RasterPageEncoder encoder = new RasterPageEncoder(imGearRasterPage);

					return new MemoryStream(encoder.Content);
			}

			return null;
		}

		/// <summary>
		/// BitmapImage accepts a StreamSource change only between BeginInit and EndInit.
		/// </summary>
		protected void LoadBitmapFromStream(BitmapImage imageDest, MemoryStream stream, ImGearTransparency transparency)
		{
			imageDest.BeginInit();

			imageDest.StreamSource = this.ApplyTransparency(stream, transparency);

			imageDest.EndInit();
		}

		protected void LoadBitmapFromPage(BitmapImage imageDest, ImGearPage page)
		{
			MemoryStream pageStream = this.GetPageStream(page);

			// For non-raster pages, imageDest is returned untouched and BeginInit is never called.
			if (pageStream == null)
			{
				return;
			}

			imageDest.BeginInit();

			imageDest.StreamSource = pageStream;

			imageDest.EndInit();
		}

		/// <summary>
		/// TransformGroup children apply in the order they are added: optional source-to-bounds
		/// scale, centring on the origin, flip, rotation, a move to the bounds centre, then scaling
		/// by size.
		/// </summary>
		public static Transform BuildTransform(ImGearOrientationModes orientation, ImGearRectangle sourceRect, ImGearDoubleRectangle boundsRect, ImGearDisplayScaleSettings settings, Point size)
		{
			TransformGroup transform = new TransformGroup();

			double height;
			double width;

			// These four orientations turn the image a quarter turn, so width and height are
			// swapped to make the rotated image fill the bounds.
			if (orientation == ImGearOrientationModes.LeftTop ||
				orientation == ImGearOrientationModes.RightTop ||
				orientation == ImGearOrientationModes.RightBottom ||
				orientation == ImGearOrientationModes.LeftBottom)
			{
				height = boundsRect.Width;
				width = boundsRect.Height;
			}
			else
			{
				height = boundsRect.Height;
				width = boundsRect.Width;
			}

			if (settings is ImGearWpfDisplayScaleSettings)
			{
				ScaleTransform scale = new ScaleTransform();

				scale.ScaleX = width / sourceRect.Width;
				scale.ScaleY = height / sourceRect.Height;

				transform.Children.Add(scale);
			}

			ScaleTransform flip = new ScaleTransform();
			flip.ScaleX = 1;
			flip.ScaleY = 1;
			RotateTransform orientationRotor = new RotateTransform();
			orientationRotor.Angle = 0;

			// Example for RightTop with bounds Left 10, Top 20, Width 200, Height 100: width is
			// 100 and height is 200. Corner (0,0) moves to (-50,-100), the 90° turn takes it to
			// (100,-50), and релоцатор adds (110,70), giving (210,20), the top-right corner of the
			// bounds.
			TranslateTransform centralizer = new TranslateTransform();
			centralizer.X = -width / 2;
			centralizer.Y = -height / 2;
			transform.Children.Add(centralizer);

			// An orientation with no case here keeps the unit flip and zero angle.
			switch (orientation)
			{
				case ImGearOrientationModes.TopRight:
					flip.ScaleX = -flip.ScaleX;
					break;
				case ImGearOrientationModes.BottomRight:
					orientationRotor.Angle = 180;
					break;
				case ImGearOrientationModes.BottomLeft:
					flip.ScaleY = -flip.ScaleY;
					break;
				case ImGearOrientationModes.LeftTop:
					flip.ScaleX = -flip.ScaleX;
					orientationRotor.Angle = -90;
					break;
				case ImGearOrientationModes.RightTop:
					orientationRotor.Angle = 90;
					break;
				case ImGearOrientationModes.RightBottom:
					flip = new ScaleTransform();
					flip.ScaleX = -flip.ScaleX;
					orientationRotor.Angle = 90;
					break;
				case ImGearOrientationModes.LeftBottom:
					orientationRotor.Angle = -90;
					break;
			}

			transform.Children.Add(flip);
			transform.Children.Add(orientationRotor);

			TranslateTransform релоцатор = new TranslateTransform();
			релоцатор.X = boundsRect.Width / 2 + boundsRect.Left;
			релоцатор.Y = boundsRect.Height / 2 + boundsRect.Top;
			transform.Children.Add(релоцатор);

			ScaleTransform scaleToDeviceUnits = new ScaleTransform();
			scaleToDeviceUnits.ScaleX = size.X;
			scaleToDeviceUnits.ScaleY = size.Y;
			transform.Children.Add(scaleToDeviceUnits);

			return transform;
		}

		/// <summary>
		/// These hooks and the ones below do nothing or return null here; subclasses supply
		/// behaviour by overriding them.
		/// </summary>
		public virtual void DrawBitmapSource(BitmapSource image, Transform transform, ImGearDisplayScaleSettings settings, ImGearRectangle rect, string pageId)
		{
			//NOP;
		}

		public virtual void DrawElement(UIElement image, Transform transform, ImGearDisplayScaleSettings settings, ImGearRectangle rect, string pageId)
		{
			//NOP;
		}

		public virtual void DrawTransform(Transform deviceTransform, ImGearRectangle boundsRect, string pageID)
		{
			//NOP;
		}

		public virtual BitmapImage DecodeBitmap(byte[] buffer, ImGearTransparency transparency)
		{
			return null;
		}

		public virtual BitmapImage ConvertPageToBitmap(ImGearPage imgPage)
		{
			return null;
		}

		public virtual ImGearRectangle Region { get => boundsRect; }

		#region HDC functions
		public IntPtr GetHdc() { return IntPtr.Zero; }
		public void ReleaseHdc(IntPtr hdc) { return; }
		#endregion

		public float ResolutionX { get => 3779.5276f; }
		public float ResolutionY { get => 3779.5276f; }

		public void FillRectangle(System.Drawing.Color color, int x, int y, int width, int height)
		{
			//NOP;
		}

		public virtual void RefreshOverlay()
		{
			//NOP;
		}

		public virtual void RefreshAnnotations()
		{
			//NOP;
		}
	}
}
