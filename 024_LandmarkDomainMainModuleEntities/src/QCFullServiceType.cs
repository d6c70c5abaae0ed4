/*
 * QC settings numbered by position: ten full-service visibility rules take 0 to 9, and the names
 * after them continue from 10 to 19.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum QCFullServiceType
    {
        VisibleAndRequiredAtFullServiceAndDoNotShowReturnProcess,
        VisibleAndOptionalAtFullService,
        NOTVisibleAtFullServiceAddToQCImageQueue,
        NOTVisibleAtFullServiceDoNothing,
        VisibleAndRequiredAtFullServiceAndShowReturnProcess,
        VisibleAndNOTRequiredAtFullServiceAndShowReturnProcess,
        CannotSubmitUnlessQCedAndShowReturnProcess,
        CanSubscribeButCannotSubmitUnlessQCed,
        NOTVisibleAtFullServiceAndShowAtQCProcess,
        VisibleAndNotRequiredAtFullService,
        // names the application services use
        QCAndOrderProcess,
        Opt1,
        AllQueues,
        Both,
        BothReturnImageLoadOnly,
        BothReturnImageLocal,
        /// <summary>
        /// Cashier, DocPrep and ImageQC here are 16 to 18, not ProcessQueue's 4 to 6, so a number
        /// cast between them changes name.
        /// </summary>
        Cashier,
        DocPrep,
        ImageQC,
        ReturnScanning,
    }
}
