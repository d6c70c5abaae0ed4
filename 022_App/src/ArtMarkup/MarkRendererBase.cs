/*
 * Declares the shared part of a generic renderer that turns an annotation mark of type T0 into WPF
 * elements. AddVisuals builds the visuals in a fixed order: an optional primary shape, an optional
 * secondary shape, the subclass's elements, then a finishing pass. The mark, host and converter
 * can be set only from inside this class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using ImageGear.ART;
using App.Annotations.Points;
using PolyRendering;


namespace ArtMarkup
{
    abstract partial class MarkRendererBase<T0, T1> where T0 : ImageGear.ART.ImGearARTMark
    {
        protected abstract T1 CreateElements(IList<UIElement> elements);

        protected virtual Shape CreatePrimaryShape()
        {
            return null;
        }
        protected virtual Shape CreateSecondaryShape()
        {
            return null;
        }

        protected virtual void DrawBackdrop(Canvas canvas) { }

        protected virtual void DrawOverlay(Canvas canvas) { }
        
        /// <summary>
        /// The shapes are appended before CreateElements runs, so they come first in the list; the
        /// value that CreateElements returns is not used here.
        /// </summary>
        public void AddVisuals(IList<UIElement> elements)
        {
            Shape drawShape = null;
            if ((drawShape = CreatePrimaryShape()) != null)
            {
                elements.Add(drawShape);
            }

            Shape fillShape = null;
            if ((fillShape = CreateSecondaryShape()) != null)
            {
                elements.Add(fillShape);
            }
            
            CreateElements(elements);
            FinishElements(elements);
        }            

        protected T0 Mark
        {
            get { return m_mark; }
            private set { m_mark = value; }
        }

        protected ViewHost Host
        {
            get { return m_host; }
            private set { m_host = value; }
        }

        protected Converter Converter
        {
            get { return m_converter; }
            private set { m_converter = value; }
        }

        private T0 m_mark;
        private ViewHost m_host;
        private Converter m_converter;

        /// <summary>
        /// Appends the style's dash lengths to the collection; a style with no pattern clears the
        /// collection instead, which WPF draws as a solid line.
        /// </summary>
        protected static void ApplyDashPattern(DoubleCollection doubleCollection, ImageGear.ART.ImGearARTPenStyle style)
        {
            double[] pattern;
            if ((pattern = DashPatterns.GetDashPattern(style)) != null)
            {
                for (int i = 0; i < pattern.Length; i++)
                {
                    doubleCollection.Add(pattern[i]);
                }
            }
            else
            {
                doubleCollection.Clear();
            }
        }

    }
}
