using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Landmark.Wpf.Client.Helper.ServiceHelper.ShowCase.CCIS.Model
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "VORResult", Namespace = "http://schemas.datacontract.org/2004/07/ShowCase.CCIS.Model")]
	public class VORResult : IExtensibleDataObject
	{
		private ExtensionDataObject extensionDataField;

		private string VORReceiptIDField;

		private string VORResultErrorMessageField;

		private bool VORSuccessField;

		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember]
		public string VORReceiptID
		{
			get
			{
				return VORReceiptIDField;
			}
			set
			{
				VORReceiptIDField = value;
			}
		}

		[DataMember]
		public string VORResultErrorMessage
		{
			get
			{
				return VORResultErrorMessageField;
			}
			set
			{
				VORResultErrorMessageField = value;
			}
		}

		[DataMember]
		public bool VORSuccess
		{
			get
			{
				return VORSuccessField;
			}
			set
			{
				VORSuccessField = value;
			}
		}
	}
}
