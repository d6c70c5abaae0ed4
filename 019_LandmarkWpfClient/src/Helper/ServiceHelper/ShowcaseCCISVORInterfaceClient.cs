namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Landmark.Wpf.Client.Helper.ServiceHelper.ShowCase.CCIS.Model;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ShowcaseCCISVORInterfaceClient : System.ServiceModel.ClientBase<IShowcaseCCISVORInterface>, IShowcaseCCISVORInterface {
        
        public ShowcaseCCISVORInterfaceClient() {
        }
        
        public ShowcaseCCISVORInterfaceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ShowcaseCCISVORInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShowcaseCCISVORInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ShowcaseCCISVORInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public VORResult VOR(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone) {
            return base.Channel.VOR(UCN, DocketID, MatrixRoleID, AttorneyBarID, VORRequestorName, VORRequestorEmail, VORRequestorPhone);
        }
        
        public System.Threading.Tasks.Task<VORResult> VORAsync(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone) {
            return base.Channel.VORAsync(UCN, DocketID, MatrixRoleID, AttorneyBarID, VORRequestorName, VORRequestorEmail, VORRequestorPhone);
        }
    }
}
