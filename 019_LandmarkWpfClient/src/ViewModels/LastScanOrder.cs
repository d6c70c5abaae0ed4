/*
 * A display row with description, separator flag and new flag.
 */
namespace Landmark.Wpf.Client.ViewModels
{
    public class LastScanOrder
    {
        public string Description { get; set; }
        public bool IsSeparator { get; set; }
        public bool IsNew { get; set; }

    }
}
