// Stand-in for the ImageGear toolkit's evaluation manager (ImageGear.Evaluation.ImGearEvaluationManager).
// The toolkit's own manager in part 020 can't compile: its reminder and watermark filter need the
// toolkit's internals whose names are obfuscated, which are not written here. This stand-in
// unlocks nothing: no licence key is accepted (stubs/ImageGear ImGearLicense), and the ImageGear
// stand-in marks every page it writes or exports with the evaluation watermark whatever the mode.
namespace ImageGear.Evaluation
{
    public class ImGearEvaluationManager
    {
        internal ImGearEvaluationManager()
        {
        }

        /// <summary>How evaluation is shown; the trial dialog is not shown by this stand-in.</summary>
        public static ImGearEvaluationMode Mode { get; set; } = ImGearEvaluationMode.Watermark;

        /// <summary>Starts evaluation mode; the watermark is already in force.</summary>
        public static void Initialize()
        {
        }
    }
}
