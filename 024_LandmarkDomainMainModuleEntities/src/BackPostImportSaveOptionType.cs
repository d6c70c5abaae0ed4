/*
 * Three save policies numbered 0 to 2; System equals SaveOnlyWhenChangesDetected and User equals
 * SaveOnlyWhenUserChooses, so either name parses to the same value.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum BackPostImportSaveOptionType
    {

        SaveAlways,

        SaveOnlyWhenChangesDetected,

        SaveOnlyWhenUserChooses,
        System = SaveOnlyWhenChangesDetected,
        User = SaveOnlyWhenUserChooses,
    }
}
