using Landmark.Wpf.Client.Helper.ServiceHelper.CcisServiceReference;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
	/// <summary>
	/// WCF client of the CCIS pull service (ICCISPullService) that ServiceHelperPushCCIS3 opens;
	/// holds the operations it calls.
	/// </summary>
	public class CCISPullServiceClient : ClientBase<ICCISPullService>
	{
		public CCISPullServiceClient(Binding binding, EndpointAddress remoteAddress)
			: base(binding, remoteAddress)
		{
		}

		public CCISCaseResult PullCCISCase(string ucn, int caseViewUserRole)
		{
			return Channel.PullCCISCase(ucn, caseViewUserRole);
		}

		public CCISCaseProgressDocketResult PullCCISDocket(string ucn, int noOfRecordsPerPage, int startPageNumber, int caseViewUserRole)
		{
			return Channel.PullCCISDocket(ucn, noOfRecordsPerPage, startPageNumber, caseViewUserRole);
		}

		public byte[] PullDocketImage(string ucn, string documentID, int pageNumber, string includeAnnotations, int caseViewUserRole)
		{
			return Channel.PullDocketImage(ucn, documentID, pageNumber, includeAnnotations, caseViewUserRole);
		}
	}
}
