namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Landmark.Wpf.Client.Helper.ServiceHelper.ShowCase.CCIS.Model;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Landmark.Wpf.Client.Helper.ServiceHelper.IShowcaseCCISVORInterface")]
    public interface IShowcaseCCISVORInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowcaseCCISVORInterface/VOR", ReplyAction="http://tempuri.org/ShowcaseCCISVORInterface/VORResponse")]
        VORResult VOR(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowcaseCCISVORInterface/VOR", ReplyAction="http://tempuri.org/ShowcaseCCISVORInterface/VORResponse")]
        System.Threading.Tasks.Task<VORResult> VORAsync(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone);
    }
}
