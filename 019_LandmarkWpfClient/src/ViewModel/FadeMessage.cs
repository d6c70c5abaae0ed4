/*
 * Shows a transient message in the main window's fadeMessageBorder by animating its opacity: a
 * half-second fade-in, a hold for a caller-given time, a half-second fade-out, and then the border
 * is collapsed and fadeMessage.Text cleared. All three methods reach the window through
 * MainWindow.GetInstance() and keep no state of their own. When there is no instance,
 * ShowFadeMessage falls back to a MessageBox, HideFadeMessage does nothing and FadeMessageVisible
 * returns false. The hold between the two fades comes from UIHelper.SetTimeout, so it runs on the
 * dispatcher of the calling thread.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Landmark.Wpf.Client.ViewModel
{
    public static class FadeMessage
    {
        /// <summary>
        /// Check if fade message is visible already
        /// </summary>
        /// <returns></returns>
        public static bool FadeMessageVisible()
        {
            // Visible covers both shown and fading. After a completed fade-out the border is
            // Collapsed, so this returns false again.
            var main = MainWindow.GetInstance();
            if (main != null)
                return main.fadeMessageBorder.Visibility == Visibility.Visible;
            return false;
        }

        /// <summary>
        /// Show XAML Feedback message in the main window
        /// </summary>
        /// <param name="xamlText"></param>
        /// <param name="fadeTimeout">Time in milliseconds the message stays visible before fading out.</param>
        public static void ShowFadeMessage(string xamlText, int fadeTimeout)
        {
            var main = MainWindow.GetInstance();
            if (main != null)
            {
                // Opacity is zeroed before the border becomes Visible so the new text does not
                // show at full strength before the fade-in starts.
                main.fadeMessageBorder.Opacity = 0;

                //Make message visible
                main.fadeMessageBorder.Visibility = Visibility.Visible;
                main.fadeMessage.Text = xamlText;
                // The fixed margin places the message 500 device-independent pixels from the left
                // of its container and 200 from the right.
                main.fadeMessageBorder.Margin = new Thickness(500, 0, 200, 0);

                DoubleAnimation showAnimation = new DoubleAnimation();
                showAnimation.From = 0.0;
                showAnimation.To = 1.0;
                showAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                showAnimation.AutoReverse = false;

                // The hold only starts once the fade-in has finished, so a message with
                // fadeTimeout 3000 stays on screen for about 0.5 + 3 + 0.5 = 4 seconds.
                showAnimation.Completed += (s, e) =>
                {
                    // Each call starts its own timer and nothing cancels an earlier one, so a
                    // pending timeout from a previous message still runs its fade-out on whatever
                    // text is shown when it fires.
                    UIHelper.SetTimeout(fadeTimeout, () =>
                    {
                        //Trigger fading out animation on completion.
                        DoubleAnimation hideAnimation = new DoubleAnimation();
                        hideAnimation.From = 1.0;
                        hideAnimation.To = 0.0;
                        hideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                        hideAnimation.AutoReverse = false;

                        // The border is collapsed and the text cleared only once the fade-out
                        // finishes, and that is what makes FadeMessageVisible report false again.
                        hideAnimation.Completed += (snd, err) =>
                        {
                            //Hide message
                            main.fadeMessageBorder.Opacity = 0;
                            main.fadeMessageBorder.Visibility = Visibility.Collapsed;
                            main.fadeMessage.Text = "";
                        };
                        // SnapshotAndReplace discards any opacity animation still running on the
                        // border, such as a fade-in started by another call.
                        main.fadeMessageBorder.BeginAnimation(UIElement.OpacityProperty, hideAnimation, HandoffBehavior.SnapshotAndReplace);

                    });
                };
                //Start message fade in
                main.fadeMessageBorder.BeginAnimation(UIElement.OpacityProperty, showAnimation, HandoffBehavior.SnapshotAndReplace);
            }
            else
                MessageBox.Show(xamlText);
        }

        /// <summary>
        /// Starts the same half-second fade-out that ShowFadeMessage uses, straight away and with
        /// no timeout. Because From is 1.0, a partly faded border jumps back to full opacity first.
        /// </summary>
        public static void HideFadeMessage()
        {
            var main = MainWindow.GetInstance();

            if (main != null)
            {
                DoubleAnimation hideAnimation = new DoubleAnimation();
                hideAnimation.From = 1.0;
                hideAnimation.To = 0.0;
                hideAnimation.Duration = new Duration(TimeSpan.FromSeconds(0.5));
                hideAnimation.AutoReverse = false;

                hideAnimation.Completed += (snd, err) =>
                {
                    //Hide message
                    main.fadeMessageBorder.Opacity = 0;
                    main.fadeMessageBorder.Visibility = Visibility.Collapsed;
                    main.fadeMessage.Text = "";
                };
                main.fadeMessageBorder.BeginAnimation(UIElement.OpacityProperty, hideAnimation, HandoffBehavior.SnapshotAndReplace);
            }
        }
    }
}
