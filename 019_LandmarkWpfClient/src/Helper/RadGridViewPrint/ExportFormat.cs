/*
 * Lists the file formats a grid can be exported to.
 */
namespace Landmark.Wpf.Client.Helper.RadGridViewPrint
{
    public enum ExportFormat
    {
        Excel,
        Word,
        Pdf,
        Csv
    }
}
