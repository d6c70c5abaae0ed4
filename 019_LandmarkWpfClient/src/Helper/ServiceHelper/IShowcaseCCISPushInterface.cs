namespace Landmark.Wpf.Client.Helper.ServiceHelper
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Landmark.Wpf.Client.Helper.ServiceHelper.IShowcaseCCISPushInterface")]
    public interface IShowcaseCCISPushInterface {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowcaseCCISPushInterface/PushCCIS", ReplyAction="http://tempuri.org/ShowcaseCCISPushInterface/PushCCISResponse")]
        Dictionary<string, string> PushCCIS(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ShowcaseCCISPushInterface/PushCCIS", ReplyAction="http://tempuri.org/ShowcaseCCISPushInterface/PushCCISResponse")]
        System.Threading.Tasks.Task<Dictionary<string, string>> PushCCISAsync(int DataExchangeTransactionLogID, int CaseID, System.DateTime dtFromDate, System.DateTime dtToDate);
    }
}
