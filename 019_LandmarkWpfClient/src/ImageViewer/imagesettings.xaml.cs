/*
 * A modal editor for brightness, contrast, gamma and anti-aliasing that previews each slider
 * change on a view model. Display fills the sliders from the view model's current values, and
 * every later slider change is pushed back through UpdateImageControl. On close, Save writes the
 * values as user preferences. Any other close reloads the stored preferences into the sliders,
 * which also pushes them to the view model and undoes the preview.
 */
using Landmark.Wpf.Client.ImageViewer;
using System.Windows;

namespace Landmark.Wpf.Client.ImageViewer
{
    /// <summary>
    /// Interaction logic for ImageSettings.xaml
    /// </summary>
    public partial class ImageSettings : Window
    {
        private ViewModelImageViewer _vm;
        /// <summary>
        /// Static and set only inside Display, so the slider assignments made while the dialog is
        /// being filled do not send updates to the view model.
        /// </summary>
        private static bool _loading = false;
        private bool _saveChanges = false;

        public ImageSettings()
        {
            InitializeComponent();

            // With this setting on, the Save button is hidden, so every close goes through
            // ResetSettings.
            if ( Main.Instance().GetSettingValue.PreventSavingImageViewerSettings )
                this.btnSave.Visibility = Visibility.Hidden;
        }

        public static void Display(ViewModelImageViewer vm)
        {
            _loading = true;
            var imageSettings = new ImageSettings();
            imageSettings._vm = vm;

            // Stored values are fractions and the sliders work in hundredths. A stored brightness
            // of 0.5 shows as 50. Anti-aliasing is copied without scaling.
            imageSettings.Brightness.Value = ViewModelImageViewer.sContrastSettings.Brightness * 100.0;
            imageSettings.Contrast.Value = ViewModelImageViewer.sContrastSettings.Contrast * 100.0;
            imageSettings.Gamma.Value = ViewModelImageViewer.sContrastSettings.Gamma * 100.0;
            imageSettings.Antialiasing.Value = ViewModelImageViewer._antiAliasingThreshold;

            _loading = false;

            // Blocks until the dialog closes, so Display returns only after the save or reset has
            // happened.
            imageSettings.ShowDialog();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            this._saveChanges = true;
            this.Close();
        }

        private void btnDefaults_Click(object sender, RoutedEventArgs e)
        {
            Brightness.Value = Main.Instance().GetSettingValue.ImageViewerBrightness * 100.0;
            Contrast.Value = Main.Instance().GetSettingValue.ImageViewerContrast * 100.0;
            Gamma.Value = Main.Instance().GetSettingValue.ImageViewerGama * 100.0;
            Antialiasing.Value = Main.Instance().GetSettingValue.ImageViewerAntialiasing;
            // Called directly so the view model gets the defaults even when no slider value
            // changed and so no ValueChanged event fired.
            UpdateImageControl();
        }

        private void Brightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateImageControl();
        }

        private void Contrast_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateImageControl();
        }

        private void Gamma_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateImageControl();
        }

        private void Antialiasing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UpdateImageControl();
        }

        private void UpdateImageControl()
        {
            // Events raised during InitializeComponent, before _vm is assigned, are ignored here.
            if (_vm == null) return;
            if (_loading) return;
            _vm.UpdateImageControl(Brightness.Value, Contrast.Value, Gamma.Value, Antialiasing.Value);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(_saveChanges)
            {
                // Divided back to fractions, so a slider at 50 is saved as "0.5", the form that
                // ResetSettings and Display multiply by 100.
                Main.SaveUserPreference("ImageBrightness", (Brightness.Value / 100).ToString());
                Main.SaveUserPreference("ImageContrast", (Contrast.Value / 100).ToString());
                Main.SaveUserPreference("ImageGama", (Gamma.Value / 100).ToString());
                Main.SaveUserPreference("ImageAntiailiasing", Antialiasing.Value.ToString());
            }
            else
            {
                ResetSettings();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.ResetSettings();
            this.Close();
        }

        private void ResetSettings()
        {
            double brigthness = 0;
            // A missing or unparsable preference leaves 0 here. A stored zero is treated the same
            // way, so all three fall back to the configured default.
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageBrightness"), out brigthness);
            if (brigthness == 0.0) brigthness = Main.Instance().GetSettingValue.ImageViewerBrightness;

            double contrast = 0;
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageContrast"), out contrast);
            if (contrast == 0.0) contrast = Main.Instance().GetSettingValue.ImageViewerContrast;

            double gama = 0;
            double.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageGama"), out gama);
            if (gama == 0.0) gama = Main.Instance().GetSettingValue.ImageViewerGama;

            int aliasing = 0;
            // A non-integer string such as "2.5" fails int.TryParse and so falls back to the
            // configured default.
            int.TryParse(Main.Instance().GetUserPreferenceValue.GetPreference("ImageAntiailiasing"), out aliasing);
            if (aliasing == 0) aliasing = (int)Main.Instance().GetSettingValue.ImageViewerAntialiasing;


            // Setting the sliders raises their ValueChanged events, which push the restored values
            // to the view model.
            Brightness.Value = brigthness * 100.0;
            Contrast.Value = contrast * 100.0;
            Gamma.Value = gama * 100.0;
            Antialiasing.Value = aliasing;
        }
    }
}
