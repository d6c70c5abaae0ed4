using Landmark.Application.MainModule.WorkerService.belmeTro;
using Landmark.Application.MainModule.WorkerService.DocumentInfo;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.WorkerService
{
    /// <summary>
    /// The worker's entry points: the document-info jobs, the e-recording pass, and fraud-alert
    /// unsubscribes from the alert e-mails.
    /// </summary>
    public class WorkerService : IWorkerService
    {
        private readonly IDocumentInfoService _documentInfoService;
        private readonly IBelmeTroService _belmeTroService;
        private readonly IFraudAlertRepository _fraudAlertRepository;

        public WorkerService(IDocumentInfoService documentInfoService, IBelmeTroService belmeTroService, IFraudAlertRepository fraudAlertRepository)
        {
            _documentInfoService = documentInfoService;
            _belmeTroService = belmeTroService;
            _fraudAlertRepository = fraudAlertRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _documentInfoService.InitConnection(connection);
            _belmeTroService.InitConnection(connection);
            _fraudAlertRepository.InitConnection(connection);
        }

        /// <summary>One pass of everything: the document-info jobs, then the e-recording work.</summary>
        public void DoWork()
        {
            DoDocInfoWork();
            DoBelmeTroWork();
        }

        public void DoDocInfoWork()
        {
            _documentInfoService.DoDocumentInfoWork();
        }

        public void DoBelmeTroWork()
        {
            _belmeTroService.DoServiceWork();
        }

        /// <summary>Removes the address from every fraud alert that mails it.</summary>
        public void FraudAlertUnsubscribe(string email)
        {
            _fraudAlertRepository.RemoveItemsFromEmail(email);
            _fraudAlertRepository.UnitOfWork.CommitAndRefreshChanges();
        }
    }
}
