using System.Drawing.Printing;

namespace Landmark.Infrastructure.CrossCutting.Utility.Printing
{
    /// <summary>
    /// A class object to hold the printer settings
    /// </summary>
    [System.Serializable]
    public class PrinterSetup
    {
        // Default Variables
        public PaperSize PaperSize;
        public PrinterResolution PrintQuality;
        public System.Drawing.Printing.Duplex DSided;
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string PrinterNotes = "";
        public byte[] Devmodearray;

        // To serialize
        public string NameOfPrinter = "";
        /// <summary>
        /// Landscape and CanDuplex start false until they are set.
        /// </summary>
        public bool Landscape = false;
        public bool CanDuplex = false;
    }
}
