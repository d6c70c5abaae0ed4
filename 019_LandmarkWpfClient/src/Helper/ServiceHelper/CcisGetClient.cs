using Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference;
using Landmark.Wpf.Client.Helper.ServiceHelper.ShowCase.CCIS.Model;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
	public class CcisGetClient : ClientBase<ICcisGetService>, ICcisGetService
	{
		public CcisGetClient()
		{
		}

		public CcisGetClient(string endpointConfigurationName)
			: base(endpointConfigurationName)
		{
		}

		public CcisGetClient(string endpointConfigurationName, string remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public CcisGetClient(string endpointConfigurationName, EndpointAddress remoteAddress)
			: base(endpointConfigurationName, remoteAddress)
		{
		}

		public CcisGetClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		public ElectronicDocumentReply GetFilingDocument(AsmRole asmRole, CaseIdentifierType identifierType, string identifier, string filingId, string pageNumber, string documentId, string redact)
		{
			return Channel.GetFilingDocument(asmRole, identifierType, identifier, filingId, pageNumber, documentId, redact);
		}

		public Task<ElectronicDocumentReply> GetFilingDocumentAsync(AsmRole asmRole, CaseIdentifierType identifierType, string identifier, string filingId, string pageNumber, string documentId, string redact)
		{
			return ServiceHelper.ServiceLogWrap(new
			{
				asmRole,
				identifierType,
				identifier,
				filingId,
				pageNumber,
				documentId,
				redact
			}, Channel.GetFilingDocumentAsync(asmRole, identifierType, identifier, filingId, pageNumber, documentId, redact), "GetFilingDocumentAsync");
		}
	}
}
