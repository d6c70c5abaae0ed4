/*
 * AfterScan, AfterDocPrep and AfterCashier are 0 to 2.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum QCProcessPositionType
    {
        AfterScan,
        AfterDocPrep,
        AfterCashier,
        // names the application services use
        BeforeScanning,
        /// <summary>
        /// BeforeScanning above takes 3; AfterRecording, Cashier and Cashiering all equal
        /// AfterCashier at 2.
        /// </summary>
        AfterScanning = AfterScan,
        AfterRecording = AfterCashier,
        Scan = AfterScan,
        DocPrep = AfterDocPrep,
        Cashier = AfterCashier,
        Cashiering = AfterCashier,
    }
}
