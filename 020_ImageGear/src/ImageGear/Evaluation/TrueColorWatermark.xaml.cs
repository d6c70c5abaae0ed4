/*
 * Code-behind for a WPF watermark control that reports a fixed design size and a black pixel value
 * marking which colour counts as transparent.
 */
namespace ImageGear.Evaluation
{
    using System.Windows;
    using System.Windows.Controls;

    using ImageGear.Core;

    /// <summary>
    /// Interaction logic for TrueColorWatermark.xaml
    /// </summary>
    internal sealed partial class TrueColorWatermark : UserControl
    {
        private ImGearPixel transparentColor;

        public TrueColorWatermark()
        {
            this.InitializeComponent();

            // Set transparant color to black
            this.transparentColor = new ImGearPixel(3, 8);
            this.transparentColor[0] = 0;
            this.transparentColor[1] = 0;
            this.transparentColor[2] = 0;
        }

        /// <summary>
        /// Both design dimensions are constants, 557 by 433, whatever size the control is given on
        /// screen.
        /// </summary>
        public int DesignWidth => 557;

        public int DesignHeight => 433;

        public ImGearPixel TransparentColor => this.transparentColor;
    }
}
