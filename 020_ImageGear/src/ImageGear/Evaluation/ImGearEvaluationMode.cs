/*
 * Defines a three-value enum of evaluation modes.
 */
namespace ImageGear.Evaluation
{
  /// <summary>
  /// Values are implicitly 0, 1 and 2 in declared order.
  /// </summary>
  public enum ImGearEvaluationMode { TrialDialog, Watermark, ImGearEvaluationModeInfo };
}
