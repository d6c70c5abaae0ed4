using ImageGear.Core;
using System.Windows.Controls;
namespace ImageGear.Evaluation
{
    internal sealed partial class IndexedWatermark : UserControl
    {
        private ImGearPixel transparentColor;
        private ImGearPixel brightColor;
        public IndexedWatermark()
        {
            this.InitializeComponent();
            this.transparentColor = new ImGearPixel(3, 8);
            this.transparentColor[0] = 0;
            this.transparentColor[1] = 0;
            this.transparentColor[2] = 255;
            this.brightColor = new ImGearPixel(3, 8);
            this.brightColor[0] = 254;
            this.brightColor[1] = 254;
            this.brightColor[2] = 254;
        }
        public int DesignWidth
        {
            get
            {
                return 557;
            }
        }
        public int DesignHeight
        {
            get
            {
                return 433;
            }
        }
        public ImGearPixel TransparentColor
        {
            get
            {
                return this.transparentColor;
            }
        }
        public ImGearPixel BrightColor
        {
            get
            {
                return this.brightColor;
            }
        }
    }
}
