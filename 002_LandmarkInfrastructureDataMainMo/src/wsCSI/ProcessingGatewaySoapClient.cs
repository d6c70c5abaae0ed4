namespace Landmark.Infrastructure.Data.MainModule.wsCSI {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ProcessingGatewaySoapClient : System.ServiceModel.ClientBase<ProcessingGatewaySoap>, ProcessingGatewaySoap {
        
        public ProcessingGatewaySoapClient() {
        }
        
        public ProcessingGatewaySoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProcessingGatewaySoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProcessingGatewaySoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProcessingGatewaySoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Xml.XmlNode VT_Transaction_POST(System.Xml.XmlNode xmlPost) {
            return base.Channel.VT_Transaction_POST(xmlPost);
        }
        
        public System.Xml.XmlNode VT_CreateToken_POST(System.Xml.XmlNode xmlPost) {
            return base.Channel.VT_CreateToken_POST(xmlPost);
        }
        
        public System.Xml.XmlNode VT_CreateToken_GET(System.Xml.XmlNode xmlGet) {
            return base.Channel.VT_CreateToken_GET(xmlGet);
        }
        
        public string VT_Transaction_GET_nonNET(string strXML_GET) {
            return base.Channel.VT_Transaction_GET_nonNET(strXML_GET);
        }
        
        public string VT_Transaction_POST_nonNET(string strXML_POST) {
            return base.Channel.VT_Transaction_POST_nonNET(strXML_POST);
        }
        
        public System.Xml.XmlNode VT_Transaction_GET(System.Xml.XmlNode xmlGet) {
            return base.Channel.VT_Transaction_GET(xmlGet);
        }
        
        public System.Xml.XmlNode VT_Transaction_POST_Manatron(System.Xml.XmlNode xmlPost) {
            return base.Channel.VT_Transaction_POST_Manatron(xmlPost);
        }
        
        public System.Xml.XmlNode VT_Transaction_GET_Manatron(System.Xml.XmlNode xmlGet) {
            return base.Channel.VT_Transaction_GET_Manatron(xmlGet);
        }
        
        public string SendPaymentInformation(string xmlPost) {
            return base.Channel.SendPaymentInformation(xmlPost);
        }
        
        public string SendPaymentVerificationRequest(string xmlPost) {
            return base.Channel.SendPaymentVerificationRequest(xmlPost);
        }
        
        public System.Xml.XmlNode GetPaymentCategories(System.Xml.XmlNode xmlRequest) {
            return base.Channel.GetPaymentCategories(xmlRequest);
        }
        
        public System.Xml.XmlNode GetPaymentTypes(System.Xml.XmlNode xmlRequest) {
            return base.Channel.GetPaymentTypes(xmlRequest);
        }
        
        public string test_nonNET(string strTEST) {
            return base.Channel.test_nonNET(strTEST);
        }
        
        public string calculatefee_nonNET(string strXML_Fee) {
            return base.Channel.calculatefee_nonNET(strXML_Fee);
        }
        
        public System.Xml.XmlNode calculatefee_nonNET_XMLObjectResponse(string strXML_Fee) {
            return base.Channel.calculatefee_nonNET_XMLObjectResponse(strXML_Fee);
        }
        
        public string processTransaction_nonNET(string strXML_Transaction) {
            return base.Channel.processTransaction_nonNET(strXML_Transaction);
        }
        
        public System.Xml.XmlNode processTransaction_nonNET_XMLObjectResponse(string strXML_Transaction) {
            return base.Channel.processTransaction_nonNET_XMLObjectResponse(strXML_Transaction);
        }
        
        public string processCredit_nonNET(string strXML_Credit) {
            return base.Channel.processCredit_nonNET(strXML_Credit);
        }
        
        public string export_DetailedTransactions_nonNET(string strXML_ExportRequest) {
            return base.Channel.export_DetailedTransactions_nonNET(strXML_ExportRequest);
        }
        
        public string export_DetailedTransactions_Update_nonNET(string strXML_ExportRequest) {
            return base.Channel.export_DetailedTransactions_Update_nonNET(strXML_ExportRequest);
        }
        
        public System.Data.DataSet export_FeeStructure_CreditCards(System.Xml.XmlNode strXML_CCFeeRequest) {
            return base.Channel.export_FeeStructure_CreditCards(strXML_CCFeeRequest);
        }
        
        public System.Xml.XmlNode GetDebitAccount(System.Xml.XmlNode xmlDoc) {
            return base.Channel.GetDebitAccount(xmlDoc);
        }
        
        public System.Xml.XmlNode GetDebitAccountHistory(System.Xml.XmlNode xmlDoc) {
            return base.Channel.GetDebitAccountHistory(xmlDoc);
        }
        
        public System.Xml.XmlNode calculateFee(System.Xml.XmlNode xmlFee) {
            return base.Channel.calculateFee(xmlFee);
        }
        
        public System.Xml.XmlNode export_DetailedTransactions(System.Xml.XmlNode xmlExportRequest) {
            return base.Channel.export_DetailedTransactions(xmlExportRequest);
        }
        
        public string verifyPaymentID_nonNET(string strXML_VerifyRequest) {
            return base.Channel.verifyPaymentID_nonNET(strXML_VerifyRequest);
        }
        
        public string verifyTransaction_nonNET(string strXML_VerifyRequest) {
            return base.Channel.verifyTransaction_nonNET(strXML_VerifyRequest);
        }
        
        public System.Xml.XmlNode verifyTransaction(System.Xml.XmlNode xmlVerifyRequest) {
            return base.Channel.verifyTransaction(xmlVerifyRequest);
        }
        
        public System.Xml.XmlNode export_DetailedTransactions_Update(System.Xml.XmlNode xmlExportRequest) {
            return base.Channel.export_DetailedTransactions_Update(xmlExportRequest);
        }
        
        public System.Xml.XmlNode export_checkReturns(System.Xml.XmlNode xmlExportRequest) {
            return base.Channel.export_checkReturns(xmlExportRequest);
        }
        
        public System.Xml.XmlNode export_creditCardCredits(System.Xml.XmlNode xmlExportRequest) {
            return base.Channel.export_creditCardCredits(xmlExportRequest);
        }
        
        public System.Xml.XmlNode export_checkCredits(System.Xml.XmlNode xmlExportRequest) {
            return base.Channel.export_checkCredits(xmlExportRequest);
        }
        
        public System.Xml.XmlNode verifyPaymentID(System.Xml.XmlNode xmlPaymentID) {
            return base.Channel.verifyPaymentID(xmlPaymentID);
        }
        
        public System.Xml.XmlNode processHarrisTransaction(System.Xml.XmlNode xmlTransaction) {
            return base.Channel.processHarrisTransaction(xmlTransaction);
        }
        
        public System.Xml.XmlNode processTransaction(System.Xml.XmlNode xmlTransaction) {
            return base.Channel.processTransaction(xmlTransaction);
        }
        
        public System.Xml.XmlNode processCredit(System.Xml.XmlNode xmlCredit) {
            return base.Channel.processCredit(xmlCredit);
        }
        
        public System.Xml.XmlNode insertPaymentIDLookup(System.Xml.XmlNode xmlPaymentIDLookUp) {
            return base.Channel.insertPaymentIDLookup(xmlPaymentIDLookUp);
        }
        
        public System.Xml.XmlNode deletePaymentIDLookup(System.Xml.XmlNode xmlPaymentIDLookUp) {
            return base.Channel.deletePaymentIDLookup(xmlPaymentIDLookUp);
        }
        
        public bool process_CC_Credit_Vantiv_LITE(string strClientKey, double dblAmountToBeCredited, string strTransactionID, int intCollectionMode, int intVoidCredit, int intCardType) {
            return base.Channel.process_CC_Credit_Vantiv_LITE(strClientKey, dblAmountToBeCredited, strTransactionID, intCollectionMode, intVoidCredit, intCardType);
        }
        
        public string recurringTransaction_TokenCreation_nonNet(string strTransaction) {
            return base.Channel.recurringTransaction_TokenCreation_nonNet(strTransaction);
        }
        
        public System.Xml.XmlNode recurringTransaction_TokenCreation(System.Xml.XmlNode xmlTransaction) {
            return base.Channel.recurringTransaction_TokenCreation(xmlTransaction);
        }
        
        public string updateToken_nonNet(string strTransaction) {
            return base.Channel.updateToken_nonNet(strTransaction);
        }
        
        public System.Xml.XmlNode updateToken(System.Xml.XmlNode xmlTransaction) {
            return base.Channel.updateToken(xmlTransaction);
        }
        
        public string processRecurringTransaction_ByToken_nonNet(string strTransaction) {
            return base.Channel.processRecurringTransaction_ByToken_nonNet(strTransaction);
        }
        
        public System.Xml.XmlNode processRecurringTransaction_ByToken(System.Xml.XmlNode xmlTransaction) {
            return base.Channel.processRecurringTransaction_ByToken(xmlTransaction);
        }
    }
}
