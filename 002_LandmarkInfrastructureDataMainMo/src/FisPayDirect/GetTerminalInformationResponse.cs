using System;
using System.Transactions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace Landmark.Infrastructure.Data.MainModule.FisPayDirect {
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[global::System.Runtime.Serialization.DataContractAttribute(Name="GetTerminalInformationResponse", Namespace="http://schemas.datacontract.org/2004/07/PayDirect.Api.ServiceInterface.WCFContract")]
	[System.SerializableAttribute()]
	public class GetTerminalInformationResponse : BaseResponse {
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private short CutDaysField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string CutTimeField;
		
		[global::System.Runtime.Serialization.OptionalFieldAttribute()]
		private string TerminalCodeField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public short CutDays {
			get {
				return this.CutDaysField;
			}
			set {
				if ((this.CutDaysField.Equals(value) != true)) {
					this.CutDaysField = value;
					this.RaisePropertyChanged("CutDays");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string CutTime {
			get {
				return this.CutTimeField;
			}
			set {
				if ((object.ReferenceEquals(this.CutTimeField, value) != true)) {
					this.CutTimeField = value;
					this.RaisePropertyChanged("CutTime");
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string TerminalCode {
			get {
				return this.TerminalCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.TerminalCodeField, value) != true)) {
					this.TerminalCodeField = value;
					this.RaisePropertyChanged("TerminalCode");
				}
			}
		}
	}
}
