/*
 * Processing queues: FullService through CondoDeposit take 0 to 17, later names count on from 18,
 * and many aliases share earlier values. Because several names can hold one number, ToString on
 * such a value may return any of them.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum ProcessQueue
    {
        FullService,
        Scan,
        Return,
        Search,
        Cashier,
        DocPrep,
        QC,
        BelmeTro,
        ElectronicRequest,
        PaperRequest,
        Marriage,
        FTPSubscription,
        ServiceRequest,
        ServiceRequestPosted,
        Passport,
        Deferred,
        TransferBond,
        CondoDeposit,
        // names the application services use
        Adjudicate,
        Model,
        MainStream,
        ModelAndPrint,
        ManuallyApproved,
        ProcessingAndQC,
        PreprocessingAndQC,
        OrderAssemblyTransferOnly,
        OrderAssemblyStandard,
        Enter1,
        ImportOrder,
        PaperCopiesRequest,
        PaperRequests_Posted,
        // queue the client files problem orders under
        Problems,
        /// <summary>
        /// Each alias through belmeTro reuses an earlier value, e.g. QCFullService,
        /// EfilingProcess_ImageQC and ImageQC all equal QC at 6; Problems above is 31.
        /// </summary>
        ReturnMail = Return,
        QCFullService = QC,
        EfilingProcess_BelmeTro = BelmeTro,
        EfilingProcess_DocPrep = DocPrep,
        EfilingProcess_ImageQC = QC,
        FTP_Queue = FTPSubscription,
        PaperCashiering_Cashiers = Cashier,
        PaperCashiering_ReturnDocumentsToCustomers = Return,
        PaperRequests_Pending = PaperRequest,
        ImageQC = QC,
        // names the client uses
        DocumentScan = Scan,
        DocPreparation = DocPrep,
        Cashiering = Cashier,
        belmeTro = BelmeTro,
        /// <summary>
        /// OrderAssemblyStandard is 26, so Initialization is 27, the same as Enter1; counting on,
        /// DocDataEntry through DeferredMonitorPayments equal ImportOrder through Problems (28 to
        /// 31), and Deeds to NewFAAService take 32 to 34. Two names with one value cannot both be
        /// case labels in a switch.
        /// </summary>
        Initialization = OrderAssemblyStandard + 1,
        DocDataEntry,
        Completion,
        WorkProcess,
        DeferredMonitorPayments,
        Deeds,
        Transfer,
        NewFAAService,
    }
}
