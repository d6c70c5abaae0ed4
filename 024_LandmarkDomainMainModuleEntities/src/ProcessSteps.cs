using System;
using System.ComponentModel;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Model for queues processes and its steps
    /// </summary>
    public class ProcessSteps : INotifyPropertyChanged 
    {
        /// <summary>
        /// Get right for the queue process
        /// </summary>
        /// <param name="queue"></param>
        /// <returns></returns>
        public static RightConstants GetRightForProcess(ProcessQueue queue)
        {
            // Each queue maps to exactly one right. ServiceRequest and ServiceRequestPosted share
            // Process_ServiceRequest, and any queue value not listed, including one added to
            // ProcessQueue later, throws instead of falling back to a default right.
            switch (queue)
            {
                case ProcessQueue.Cashier:
                    return RightConstants.Process_Cashier;
                case ProcessQueue.Deferred:
                    return RightConstants.Process_Deferred;
                case ProcessQueue.DocPrep:
                    return RightConstants.Process_DocPrep;
                case ProcessQueue.BelmeTro:
                    return RightConstants.Process_belmeTro;
                case ProcessQueue.FullService:
                    return RightConstants.Process_FullService;
                case ProcessQueue.Marriage:
                    return RightConstants.Process_Marriage;
                case ProcessQueue.Passport:
                    return RightConstants.Process_Passport;
                case ProcessQueue.QC:
                    return RightConstants.Process_ImageQC;
                case ProcessQueue.Return:
                    return RightConstants.Process_Return;
                case ProcessQueue.Scan:
                    return RightConstants.Process_Scan;
                case ProcessQueue.Search:
                    return RightConstants.Process_Search;
                case ProcessQueue.ElectronicRequest:
                    return RightConstants.Process_ElectronicRequest;
                case ProcessQueue.PaperRequest:
                    return RightConstants.Process_PaperRequest;
                case ProcessQueue.TransferBond:
                    return RightConstants.Process_TransferBond;
                case ProcessQueue.CondoDeposit:
                    return RightConstants.Process_CondoDeposit;
                case ProcessQueue.FTPSubscription:
                    return RightConstants.Process_FTPSubscription;
                case ProcessQueue.ServiceRequest:
                case ProcessQueue.ServiceRequestPosted:
                    return RightConstants.Process_ServiceRequest;
                default:
                    throw new Exception("Unknown queue type");
            }
        }

        /// <summary>
        /// Type of ProcessQueue
        /// </summary>
        public ProcessQueue Process { get; set; }

        /// <summary>
        /// If its one of the centralized work flow
        /// i.e. scan, search and cashier
        /// </summary>
        public bool IsCentralizedWorkflow
        {
            get
            {
                // Returns true for Scan, Search, Cashier, DocPrep and FTPSubscription, and false
                // for every other queue.
                switch (Process)
                {
                    case ProcessQueue.Scan:
                    case ProcessQueue.Search:
                    case ProcessQueue.Cashier:
                    case ProcessQueue.DocPrep:
                    case ProcessQueue.FTPSubscription:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// If its one of the electronic workflow
        /// </summary>
        public bool IsElectronicQueue
        {
            get
            {
                // Returns true for BelmeTro and the request, bond and condo queues; these are the
                // queues DefaultTab or ShowDone treat apart from the rest.
                switch (Process)
                {
                    case ProcessQueue.ElectronicRequest:
                    case ProcessQueue.BelmeTro:
                    case ProcessQueue.PaperRequest:
                    case ProcessQueue.TransferBond:
                    case ProcessQueue.CondoDeposit:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Text for the button that process your order
        /// and complete all the steps
        /// </summary>
        public string AltButtonText 
        {
            get
            {
                return _altButtonText;
            }
            set
            {
                // The store happens before the event is raised, so handlers that read
                // AltButtonText see the new text. Only the AltButtonText name is raised, even
                // though ProcessButtonText returns this value for most queues.
                _altButtonText = value;
                // The event is null when nothing has subscribed, so raising it without this check
                // would throw.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("AltButtonText"));
            }
        }
        /// <summary>
        /// "Done" is the caption until a caller assigns another one.
        /// </summary>
        private string _altButtonText = "Done";

        /// <summary>
        /// Text for the button that process your order (new or selected)
        /// </summary>
        public string ProcessButtonText
        {
            get
            {
                // ElectronicRequest and PaperRequest always read "Next" and ignore AltButtonText.
                // Every other queue returns AltButtonText.
                switch (Process)
                {
                    case ProcessQueue.ElectronicRequest:
                    case ProcessQueue.PaperRequest:
                        return "Next";
                    default:
                        return AltButtonText;
                }
            }
        }

        /// <summary>
        /// Can print labels
        /// </summary>
        public bool CanPrintLabels(QCFullServiceType serviceType)
        {
            // Return can always print labels, whatever ShowDone and the service type are. Every
            // other queue needs the Done screen and a service type other than the two excluded
            // ones. For example, FullService with VisibleAndNotRequiredAtFullService gives true,
            // while Scan gives false because it has no Done screen.
            return (ShowDone && serviceType != QCFullServiceType.VisibleAndRequiredAtFullServiceAndShowReturnProcess
                && serviceType != QCFullServiceType.NOTVisibleAtFullServiceDoNothing)
                || Process == ProcessQueue.Return;
        }

        /// <summary>
        /// Returns the default tab to show when the process
        /// gets loaded
        /// </summary>
        /// <returns></returns>
        public OrderWizardStep DefaultTab(Setting.Retriever retreiver)
        {
            // Order matters: the first screen this queue shows wins. BelmeTro is checked first
            // because ShowAgentDetails is true for it and would otherwise send it to AgentDetails.
            // For example, Return and QC hide agent details and documents but ShowImageQuality
            // returns true for them, so they open on ImageQuality.
            if (Process == ProcessQueue.BelmeTro)
                return OrderWizardStep.Documents;
            if (ShowAgentDetails)
                return OrderWizardStep.AgentDetails;
            if (ShowDocuments)
                return OrderWizardStep.Documents;
            if (ShowImageQuality(retreiver))
                return OrderWizardStep.ImageQuality;
            if (ShowBalance)
                return OrderWizardStep.Balance;
            if (ShowDone)
                return OrderWizardStep.Done;
            return OrderWizardStep.AgentDetails;
        }

        /// <summary>
        /// Boolean denoting whether the process button is shown
        /// </summary>
        public bool ShowProcessButton
        {
            get
            {
                switch (Process)
                {
                    case ProcessQueue.FullService:
                    case ProcessQueue.Search:
                    case ProcessQueue.Marriage:
                    case ProcessQueue.Passport:
                    case ProcessQueue.Deferred:
                    case ProcessQueue.TransferBond:
                    case ProcessQueue.CondoDeposit:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Boolean denoting whether the agent detail is shown
        /// </summary>
        public bool ShowAgentDetails
        {
            get
            {
                // Return and QC hide both agent details and documents, which is why DefaultTab
                // moves past those two steps for them.
                switch (Process)
                {
                    case ProcessQueue.Return:
                    case ProcessQueue.QC:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Boolean denoting whether the balance screen is shown
        /// </summary>
        public bool ShowBalance
        {
            get
            {
                // The balance screen is hidden for these queues; DefaultTab never picks Balance
                // for them.
                switch (Process)
                {
                    case ProcessQueue.Scan:
                    case ProcessQueue.Return:
                    case ProcessQueue.DocPrep:
                    case ProcessQueue.QC:
                    case ProcessQueue.FTPSubscription:
                    case ProcessQueue.ServiceRequest:
                    case ProcessQueue.ServiceRequestPosted:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Boolean denoting whether the documents screen is shown
        /// </summary>
        public bool ShowDocuments
        {
            get
            {
                switch (Process)
                {
                    case ProcessQueue.Return:
                    case ProcessQueue.QC:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Boolean denoting whether the done screen is shown
        /// </summary>
        public bool ShowDone
        {
            get
            {
                switch (Process)
                {
                    // Queues without a Done screen can never print labels unless the queue is
                    // Return; see CanPrintLabels.
                    case ProcessQueue.Scan:
                    case ProcessQueue.ElectronicRequest:
                    case ProcessQueue.BelmeTro:
                    case ProcessQueue.PaperRequest:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Whether or not to show the check requests screen
        /// </summary>
        public bool ShowCheckRequests
        {
            get
            {
                // Only the two service request queues show check requests; these queues also share
                // one right in GetRightForProcess.
                switch (Process)
                {
                    case ProcessQueue.ServiceRequest:
                    case ProcessQueue.ServiceRequestPosted:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Whether or not to show image quality
        /// </summary>
        public bool ShowImageQuality(Setting.Retriever  retreiver)
        {
            switch (Process)
            {
                case ProcessQueue.Scan:
                case ProcessQueue.Search:
                case ProcessQueue.Cashier:
                case ProcessQueue.DocPrep:
                case ProcessQueue.FTPSubscription:
                case ProcessQueue.ServiceRequest:
                case ProcessQueue.ServiceRequestPosted:
                case ProcessQueue.Passport:
                case ProcessQueue.Deferred:
                    return false;
                case ProcessQueue.FullService:
                case ProcessQueue.Marriage:
                    // The setting is read only for FullService and Marriage, so for every other
                    // queue the retriever is not used.
                    QCFullServiceType type = retreiver.QCFullServiceType;
                    // Only these two settings show the screen here; every other
                    // QCFullServiceType value hides it.
                    if (type == QCFullServiceType.VisibleAndNotRequiredAtFullService
                    || type == QCFullServiceType.VisibleAndRequiredAtFullServiceAndShowReturnProcess)
                        return true;
                    return false;
                default:
                    // Queues not listed above show image quality, including QC, Return, BelmeTro
                    // and the electronic queues, as well as any queue added later.
                    return true;
            }
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

}
