/*
 * Shows a trial dialog at most once per reminder interval while the inherited evaluation mode is
 * TrialDialog. A threading timer only sets a due flag. SetPreviewMode checks that flag or a force
 * argument, shows the dialog if it is hidden, clears the flag and restarts the timer. Switching to
 * Watermark marks a reminder due and stops the timer.
 */
using System;

namespace EvaluationWatermark
{
    internal sealed class EvaluationReminder : WatermarkFilter, IDisposable
    {
        private System.Threading.Timer timer;
        private bool reminderDue;

        private ImageGear.Evaluation.TrialDialog trialDialog;

        public EvaluationReminder()
        {
            Initialize();
        }

        public ImageGear.Evaluation.ImGearEvaluationMode GetEvaluationMode()
            => base.GetEvaluationMode();

        public void SetEvaluationMode(ImageGear.Evaluation.ImGearEvaluationMode mode)
        {
            base.SetEvaluationMode(mode);
            if (mode == ImageGear.Evaluation.ImGearEvaluationMode.Watermark)
            {
                this.reminderDue = true;
                // A due time and period of -1 stop the timer until SetPreviewMode restarts it.
                SetTimerPeriod(-1L);
            }
        }

        public long GetReminderInterval()
            => 300000L;

        public override void SetPreviewMode(bool force)
        {
            switch (GetEvaluationMode())
            {
                case ImageGear.Evaluation.ImGearEvaluationMode.TrialDialog:
                    if (!this.reminderDue && !force)
                    {
                        return;
                    }
                    break;
                default:
                    // Any mode other than TrialDialog returns without showing a dialog or changing
                    // the timer.
                    return;
            }
            if (trialDialog == null)
            {
                ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.GENERAL_ERROR, StringDecoder.Decode(2034042753));
            }
            else
            {
                ShowReminder();
            }
            this.reminderDue = false;
            // Equal due time and period make the callback fire every interval. For example, a call
            // at t=0 shows the dialog, and calls without force before t=300000 return early.
            SetTimerPeriod(GetReminderInterval());
        }

        public void Dispose()
        {
            Dispose2(true);
            GC.SuppressFinalize(this);
        }

        protected void Dispose2(bool disposing)
        {
            if (disposing && this.timer != null)
            {
                this.timer.Dispose();
            }
            this.timer = null;
        }

        private void Initialize()
        {
            base.SetEvaluationMode(ImageGear.Evaluation.ImGearEvaluationMode.TrialDialog);
            trialDialog = new ImageGear.Evaluation.TrialDialog();
            this.reminderDue = true;
            // The timer starts without a due time, so it stays idle until SetTimerPeriod runs;
            // reminderDue is already true, so the first SetPreviewMode shows the dialog.
            this.timer = new System.Threading.Timer(OnTimerElapsed);
        }

        private void ShowReminder()
        {
            if (!trialDialog.Visible)
            {
                trialDialog.ShowDialog();
            }
        }

        private void SetTimerPeriod(long period)
        {
            this.timer.Change(period, period);
        }

        private void OnTimerElapsed(object state)
        {
            // Runs on a thread-pool thread and only sets the flag; the dialog appears on the next
            // SetPreviewMode call.
            this.reminderDue = true;
        }
    }
}
