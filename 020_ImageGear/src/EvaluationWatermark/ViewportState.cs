/*
 * Keeps a viewport's scale, size, origin point and WPF render transform in private fields, reading
 * each back through a parameterless accessor method that returns the stored value unchanged.
 */
using System.Windows.Controls;
using ImageGear.Core;
using System.Windows;
using System.Windows.Media;
using ImageGear.Evaluation;
namespace EvaluationWatermark
{
    internal sealed class ViewportState
    {
        private double scale;
        private Size size;
        private ImGearPoint origin;
        private Transform renderTransform;
        /// <summary>
        /// SpecialName marks each accessor in metadata the same way property getters are marked.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double Scale()
        {
            return scale;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public Size Size()
        {
            return size;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public ImGearPoint Origin()
        {
            return origin;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public Transform RenderTransform()
        {
            return renderTransform;
        }
    }
}
