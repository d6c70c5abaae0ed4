/*
 * Fallback provider: it stores an optional error text, reads nothing else it is given, and its
 * Submit never exports data.
 */
using System.Data;
	using System.Net.Http;
	using Landmark.Domain.MainModule;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.FinanceExport
{
	public class UnknownFinanceExportProvider : IFinanceExportProvider
    {
        private string _error = "";
        public UnknownFinanceExportProvider(Domain.MainModule.Entities.Business.LandmarkConnection connection, IDocumentRepository documentRepository, IRefundRepository refundRespository, IGlobalRepository globalRepository, IReceiptPaymentRepository receiptPaymentRepository)
        {
            
        }
        public UnknownFinanceExportProvider(string error)
        {
            _error = error;
        }
        /// <summary>
        /// Always returns an empty string and ignores every argument, so callers get neither an
        /// exception nor a batch message.
        /// </summary>
        public string Submit(DataSet dataSet, string url, string username, string password)
        {
            return string.Empty;
        }
        
    }
}
