using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;


namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]

	[global::System.Runtime.Serialization.DataContractAttribute(Name="ProcessHeartbeatResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class ProcessHeartbeatResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.DateTime TransactionDateTimeStampField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string VersionField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime TransactionDateTimeStamp {
			get {
				return this.TransactionDateTimeStampField;
			}
			set {
				if ((this.TransactionDateTimeStampField.Equals(value) != true)) {
					this.TransactionDateTimeStampField = value;
					this.RaisePropertyChanged("TransactionDateTimeStamp");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string Version {
			get {
				return this.VersionField;
			}
			set {
				if ((object.ReferenceEquals(this.VersionField, value) != true)) {
					this.VersionField = value;
					this.RaisePropertyChanged("Version");
				}
			}
		}
	}
}
