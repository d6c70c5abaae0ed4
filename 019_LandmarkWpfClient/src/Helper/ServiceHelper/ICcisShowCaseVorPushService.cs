namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using Landmark.Wpf.Client.Helper.ServiceHelper.ShowCase.CCIS.Model;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="IShowcaseCCISPushInterface")]
    public interface IShowcaseCCISPushInterface 
    {
        [OperationContractAttribute(Action="http://tempuri.org/IShowcaseCCISPushInterface/PushCCIS", ReplyAction="http://tempuri.org/IShowcaseCCISPushInterface/PushCCISResponse")]
        Dictionary<string, string> PushCCIS(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate);
        
        [OperationContractAttribute(Action="http://tempuri.org/IShowcaseCCISPushInterface/PushCCIS", ReplyAction="http://tempuri.org/IShowcaseCCISPushInterface/PushCCISResponse")]
        System.Threading.Tasks.Task<Dictionary<string, string>> PushCCISAsync(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="IShowcaseCCISVORInterface")]
    public interface IShowcaseCCISVORInterface 
    {
        [OperationContractAttribute(Action="http://tempuri.org/IShowcaseCCISVORInterface/VOR", ReplyAction="http://tempuri.org/IShowcaseCCISVORInterface/VORResponse")]
        VORResult VOR(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone);
        
        [OperationContractAttribute(Action="http://tempuri.org/IShowcaseCCISVORInterface/VOR", ReplyAction="http://tempuri.org/IShowcaseCCISVORInterface/VORResponse")]
        System.Threading.Tasks.Task<VORResult> VORAsync(string UCN, string DocketID, string MatrixRoleID, string AttorneyBarID, string VORRequestorName, string VORRequestorEmail, string VORRequestorPhone);
    }
}
