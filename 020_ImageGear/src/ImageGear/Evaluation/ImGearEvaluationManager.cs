/*
 * Exposes shared evaluation state: the static constructor creates one reminder, Mode reads and
 * writes its mode, and Initialize passes that same reminder to ImGearLicense for registration.
 */
using ImageGear.Core;
using System.Windows.Forms;
using EvaluationWatermark;
namespace ImageGear.Evaluation
{
    public class ImGearEvaluationManager
    {
        private static EvaluationWatermark.EvaluationReminder reminder;
        static ImGearEvaluationManager()
        {
            ImGearEvaluationManager.reminder = new EvaluationWatermark.EvaluationReminder();
        }
        internal ImGearEvaluationManager()
        {
        }
        public static ImGearEvaluationMode Mode
        {
            get
            {
                return ImGearEvaluationManager.reminder.GetEvaluationMode();
            }
            set
            {
                ImGearEvaluationManager.reminder.SetEvaluationMode(value);
            }
        }
        /// <summary>
        /// Mode does not depend on this call, because the reminder already exists once the class is
        /// first used.
        /// </summary>
        public static void Initialize()
        {
            ImGearLicense.RegisterEvaluation(ImGearEvaluationManager.reminder);
        }
    }
}
