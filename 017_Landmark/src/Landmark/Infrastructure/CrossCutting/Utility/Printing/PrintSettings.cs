namespace Landmark.Infrastructure.CrossCutting.Utility.Printing
{
    /// <summary>
    /// A class object to hold all of the printersetup objects
    /// </summary>
    [System.Serializable]
    public class PrintSettings
    {
        public string strVersion = "";
        /// <summary>
        /// This is an untyped list, so readers cast each entry and its element type is not
        /// enforced.
        /// </summary>
        public System.Collections.ArrayList alPrinterSetup = new System.Collections.ArrayList();
    }
}
