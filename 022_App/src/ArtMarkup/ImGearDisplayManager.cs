/*
 * Draws page images and WPF elements onto a host Canvas given to ViewRenderer, clipping them to a
 * client rectangle. A bitmap is shown through one main Image per canvas. With no image name it
 * goes on the host canvas itself; with a name it goes on a child Canvas of that Name, which is
 * created when first needed. DrawTransform later moves or reclips that Image without replacing its
 * source, and RefreshOverlay and RefreshAnnotations prune the host's children. Region reports the
 * drawable area from the scroll view or, when there is none, from the canvas size.
 */
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Windows;
using ImageGear.Core;
using ImageGear.Display;


namespace ArtMarkup
{
    /// <summary>
    /// Carries the UIElement and the scale settings chosen for a page, alongside the rectangle and
    /// orientation handed to the base constructor.
    /// </summary>
    class PageView : ElementViewBase
    {
        public PageView(RendererBase renderer, ImGearRectangle rectangle, ImGearOrientationModes orientation)
            : base(renderer, rectangle, orientation)
        {
        }

        public UIElement Element
        {
            get { return m_uiElement; }
            set { m_uiElement = value; }
        }
        
        public ImGearDisplayScaleSettings ScaleSettings
        {
            get { return m_scaleSettings; }
            set { m_scaleSettings = value; }
        }

        private UIElement m_uiElement;
        private ImGearDisplayScaleSettings m_scaleSettings;
    }

    class ViewRenderer : MarkRendererBase2
    {
        /// <summary>
        /// Either argument may be null; with no canvas, every draw and refresh method returns
        /// without doing anything.
        /// </summary>
        public ViewRenderer(IImGearScrollableView imageScrollInterface, Canvas canvas)
        {
            m_canvas = canvas;
            m_imageScrollInterface = imageScrollInterface;
        }
        
        /// <summary>
        /// Right and Bottom are inclusive, so a 200 by 100 canvas gives Right 199 and Bottom 99;
        /// when both a scroll view and a canvas are given, the scroll view is used.
        /// </summary>
        private static ImageGear.Core.ImGearRectangle ClientRectangle(IImGearScrollableView imageScrollInterface, Canvas canvas)
        {
            ImageGear.Core.ImGearRectangle result = new ImGearRectangle();
            
            if (imageScrollInterface != null)
            {
                ImageGear.Core.ImGearRectangle clientRectangle = imageScrollInterface.ClientRectangle;
                result.Right = clientRectangle.Width - 1;
                result.Bottom = imageScrollInterface.ClientRectangle.Height - 1;
            }
            else if (canvas != null)
            {
                // An unset Canvas size is NaN, which fails these tests, so the rectangle is
                // returned as it was constructed.
                if (canvas.Width > 0)
                {
                    if (canvas.Height > 0)
                    {
                        result.Right = (int)(canvas.Width - 1);
                        result.Bottom = (int)(canvas.Height - 1);
                    }
                }
            }

            return result;
        }

        public override BitmapImage DecodeBitmap(byte[] data, ImageGear.Core.ImGearTransparency transparency)
        {
            BitmapImage image = new BitmapImage();
            image.CreateOptions = BitmapCreateOptions.None;
            LoadBitmapFromStream(image, new MemoryStream(data), transparency);
            return image;
        }

        public override BitmapImage ConvertPageToBitmap(ImageGear.Core.ImGearPage page)
        {
            BitmapImage image = new BitmapImage();
            LoadBitmapFromPage(image, page);
            return image;
        }

        public override ImageGear.Core.ImGearRectangle Region
        {
            get { return ClientRectangle(m_imageScrollInterface, m_canvas); }
        }

        public override void DrawBitmapSource(BitmapSource bitmapImage, Transform transform, ImGearDisplayScaleSettings settings, ImageGear.Core.ImGearRectangle clientRectangle, string imageName)
        {
            Canvas canvas;
            if (m_canvas != null)
            {
                canvas = null;
                // A null name targets the host canvas; a name selects or creates a child Canvas,
                // so several named images can be layered on their own canvases.
                if (imageName == null)
                {
                    canvas = m_canvas;
                }
                else
                {
                    if ((canvas = FindCanvas(imageName)) == null)
                    {
                        //create new 
                        canvas = new Canvas();
                        canvas.Name = imageName;
                        m_canvas.Children.Add(canvas);
                    }
                }

                // Clearing keeps Image children and named elements, so the main Image below is
                // reused and only its source, transform and size change.
                ClearCanvas(canvas);

                Image main;
                if ((main = FindMainImage(canvas)) == null)
                {
                    main = new Image();
                    canvas.Children.Add(main);
                }

                main.Source = bitmapImage;
                main.RenderTransform = transform;

                // Uniform stretch is set only when the settings are the WPF scale settings type.
                if (settings is ImGearWpfDisplayScaleSettings)
                {
                    main.Stretch = Stretch.Uniform;
                }

                RectangleGeometry geometry = new RectangleGeometry();
                // Clipping the whole canvas hides anything that the transform moves outside the
                // client rectangle.
                geometry.Rect = new Rect(clientRectangle.Left, clientRectangle.Top, clientRectangle.Width, clientRectangle.Height);

                canvas.Clip = geometry;

                // The Image is sized to the bitmap's pixel dimensions, which leaves scaling and
                // placement to the render transform.
                main.Width = bitmapImage.PixelWidth;
                main.Height = bitmapImage.PixelHeight;

            }
        }

        public override void DrawElement(UIElement element, Transform transform, ImGearDisplayScaleSettings settings, ImageGear.Core.ImGearRectangle rect, string imageName)
        {
            Canvas canvas;
            if (m_canvas != null)
            {
                canvas = m_canvas;
                
                element.RenderTransform = transform;
                if (canvas.Children != null)
                {
                    if (canvas.Children.Count > 0)
                    {
                        // The child at index 0 is dropped first, then every remaining Image child,
                        // walking backwards so that each removal does not shift indexes not yet
                        // visited.
                        canvas.Children.RemoveAt(0);

                        int i = canvas.Children.Count - 1;
                        for (; i >= 0; i--)
                        {
                            if ((m_canvas.Children[i] as Image) != null)
                            {
                                m_canvas.Children.RemoveAt(i);
                            }
                        }
                    }
                }
                // Inserting at index 0 puts the element first in the children's drawing order,
                // ahead of any named canvases that remain.
                canvas.Children.Insert(0, element);

                RectangleGeometry geometry = new RectangleGeometry();
                geometry.Rect = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);

                canvas.Clip = geometry;
            }
        }

        public override void DrawTransform(Transform transform, ImageGear.Core.ImGearRectangle rect, string name)
        {
            Canvas canvas;
            if (m_canvas != null)
            {
                canvas = null;
                if (name == null)
                    canvas = m_canvas;
                else
                    canvas = FindCanvas(name);

                // An unknown name is ignored, and a canvas that has no main Image is also left
                // unchanged.
                if (canvas == null)
                    return;

                Image image;
                if ((image = FindMainImage(canvas)) != null)
                {
                    image.RenderTransform = transform;

                    RectangleGeometry geometry = new RectangleGeometry();
                    geometry.Rect = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);

                    canvas.Clip = geometry;
                }
            }
        }

        public Canvas PageUnit
        {
            get
            {
                return m_canvas;
            }
        }

        public override void RefreshOverlay()
        {
            if (m_canvas == null)
                return;

            // Removes every child that is not a named Canvas; after each removal i is stepped
            // back, so the child shifted into slot i is checked too.
            for (int i = 0; i < m_canvas.Children.Count; i++)
            {
                Canvas child = m_canvas.Children[i] as Canvas;
                if (child == null || string.IsNullOrEmpty(child.Name))
                {
                    m_canvas.Children.RemoveAt(i);
                    i--;
                }
            }

            // With a scroll view the host is clipped to its client rectangle; otherwise any
            // existing clip is removed.
            if (m_imageScrollInterface != null)
            {
                RectangleGeometry clip = new RectangleGeometry();
                ImGearRectangle clientRectangle = m_imageScrollInterface.ClientRectangle;
                clip.Rect = new Rect(clientRectangle.Left, clientRectangle.Top, clientRectangle.Width, clientRectangle.Height);
                m_canvas.Clip = clip;
            }
            else
            {
                m_canvas.Clip = null;
            }
        }
        
        public override void RefreshAnnotations()
        {
            if (m_canvas != null)
            {
                // Removes every Canvas child, named or not; after a removal the decrement cancels
                // the increment, so the same index is examined again.
                for (int i = 0; i < m_canvas.Children.Count; )
                {
                    if ((m_canvas.Children[i] as Canvas) != null)
                    {
                        m_canvas.Children.RemoveAt(i);
                        i--;
                    }

                    i++;
                }
            }
        }

        /// <summary>
        /// Only children whose exact type is Canvas are considered, and the first match wins; names
        /// compare ordinally, so matching is case-sensitive. With a null name, the first such
        /// canvas whose first child is an Image is returned.
        /// </summary>
        private Canvas FindCanvas(string name)
        {
            Canvas canvas = null;
            Canvas child = null;

            foreach (UIElement element in m_canvas.Children)
            {
                if (element.GetType() == typeof(Canvas))
                {
                    child = element as Canvas;
                    if (name == null)
                    {
                        if ((child.Children[0] as Image) != null)
                        {
                            canvas = child;
                            break;
                        }
                        else
                            continue;
                    }
                    else if (string.CompareOrdinal(child.Name, name) == 0)
                    {
                        canvas = child;
                        break;
                    }
                }
            }

            return canvas;
        }

        /// <summary>
        /// Returns the first child whose exact type is Image, or null if there is none; a subclass
        /// of Image is not matched.
        /// </summary>
        private static Image FindMainImage(Canvas canvas)
        {
            Image result = null;

            foreach (UIElement element in canvas.Children)
            {
                if (element.GetType() == typeof(Image))
                {
                    result = element as Image;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Walks the children backwards and removes each one that is not an Image and has no Name,
        /// so named elements stay in place.
        /// </summary>
        private void ClearCanvas(Canvas canvas)
        {
            int i = canvas.Children.Count - 1;

            for (; i >= 0; i--)
            {
                if (canvas.Children[i] as Image == null)
                {
                    FrameworkElement frameworkElement = canvas.Children[i] as FrameworkElement;
                    if (frameworkElement == null || string.IsNullOrEmpty(frameworkElement.Name))
                    {
                        canvas.Children.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// The host canvas that all drawing targets; it may be null.
        /// </summary>
        private Canvas m_canvas;
        private IImGearScrollableView m_imageScrollInterface;
    }
}
