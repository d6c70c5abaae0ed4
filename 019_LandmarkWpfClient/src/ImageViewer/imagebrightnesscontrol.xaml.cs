/*
 * A small window whose Brightness property reads and writes its slider directly. Left and right
 * arrow key releases step the value down or up by one, and a Space key release closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageBrightnessControl.xaml
    /// </summary>
    public partial class ImageBrightnessControl : Telerik.Windows.Controls.RadWindow
    {
        public double Brightness
        {
            get { return this.BrightnessSlider.Value; }
            set { this.BrightnessSlider.Value = value; }
        }

        public ImageBrightnessControl()
        {
            InitializeComponent();
            // The slider gets focus when the window is built.
            this.BrightnessSlider.Focus();
        }

        private void RadWindow_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Left:
                    // On a value of 10, Left gives 9 and Right gives 11.
                    this.Brightness--;
                    break;
                case Key.Right:
                    this.Brightness++;
                    break;
                case Key.Space:
                    this.Close();
                    break;
            }
        }
    }
}
