#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.wsCSI {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway", ConfigurationName="wsCSI.ProcessingGatewaySoap")]
    public interface ProcessingGatewaySoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_POST", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_Transaction_POST(System.Xml.XmlNode xmlPost);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_CreateT" +
            "oken_POST", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_CreateToken_POST(System.Xml.XmlNode xmlPost);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_CreateT" +
            "oken_GET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_CreateToken_GET(System.Xml.XmlNode xmlGet);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_GET_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string VT_Transaction_GET_nonNET(string strXML_GET);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_POST_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string VT_Transaction_POST_nonNET(string strXML_POST);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_GET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_Transaction_GET(System.Xml.XmlNode xmlGet);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_POST_Manatron", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_Transaction_POST_Manatron(System.Xml.XmlNode xmlPost);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/VT_Transac" +
            "tion_GET_Manatron", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode VT_Transaction_GET_Manatron(System.Xml.XmlNode xmlGet);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/SendPaym" +
            "entInformation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendPaymentInformation(string xmlPost);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/SendPaym" +
            "entVerificationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendPaymentVerificationRequest(string xmlPost);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/GetPaymen" +
            "tCategories", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetPaymentCategories(System.Xml.XmlNode xmlRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/GetPaymen" +
            "tTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetPaymentTypes(System.Xml.XmlNode xmlRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/test_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string test_nonNET(string strTEST);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/calculatef" +
            "ee_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string calculatefee_nonNET(string strXML_Fee);

        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/calculatef" +
            "ee_nonNET_XMLObjectResponse", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode calculatefee_nonNET_XMLObjectResponse(string strXML_Fee);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processTr" +
            "ansaction_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string processTransaction_nonNET(string strXML_Transaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processTr" +
            "ansaction_nonNET_XMLObjectResponse", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode processTransaction_nonNET_XMLObjectResponse(string strXML_Transaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processCr" +
            "edit_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string processCredit_nonNET(string strXML_Credit);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "DetailedTransactions_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string export_DetailedTransactions_nonNET(string strXML_ExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "DetailedTransactions_Update_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string export_DetailedTransactions_Update_nonNET(string strXML_ExportRequest);

        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "FeeStructure_CreditCards", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet export_FeeStructure_CreditCards(System.Xml.XmlNode strXML_CCFeeRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/GetDebitA" +
            "ccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetDebitAccount(System.Xml.XmlNode xmlDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/GetDebitA" +
            "ccountHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode GetDebitAccountHistory(System.Xml.XmlNode xmlDoc);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/calculateF" +
            "ee", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode calculateFee(System.Xml.XmlNode xmlFee);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "DetailedTransactions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode export_DetailedTransactions(System.Xml.XmlNode xmlExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/verifyPa" +
            "ymentID_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string verifyPaymentID_nonNET(string strXML_VerifyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/verifyTr" +
            "ansaction_nonNET", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string verifyTransaction_nonNET(string strXML_VerifyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/verifyTr" +
            "ansaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode verifyTransaction(System.Xml.XmlNode xmlVerifyRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "DetailedTransactions_Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode export_DetailedTransactions_Update(System.Xml.XmlNode xmlExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "checkReturns", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode export_checkReturns(System.Xml.XmlNode xmlExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "creditCardCredits", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode export_creditCardCredits(System.Xml.XmlNode xmlExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/export_" +
            "checkCredits", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode export_checkCredits(System.Xml.XmlNode xmlExportRequest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/verifyPa" +
            "ymentID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode verifyPaymentID(System.Xml.XmlNode xmlPaymentID);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processH" +
            "arrisTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode processHarrisTransaction(System.Xml.XmlNode xmlTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processT" +
            "ransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode processTransaction(System.Xml.XmlNode xmlTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processC" +
            "redit", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode processCredit(System.Xml.XmlNode xmlCredit);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/insertPay" +
            "mentIDLookup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode insertPaymentIDLookup(System.Xml.XmlNode xmlPaymentIDLookUp);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/deletePay" +
            "mentIDLookup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode deletePaymentIDLookup(System.Xml.XmlNode xmlPaymentIDLookUp);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/process_" +
            "CC_Credit_Vantiv_LITE", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool process_CC_Credit_Vantiv_LITE(string strClientKey, double dblAmountToBeCredited, string strTransactionID, int intCollectionMode, int intVoidCredit, int intCardType);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/recurringT" +
            "ransaction_TokenCreation_nonNet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string recurringTransaction_TokenCreation_nonNet(string strTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/recurringT" +
            "ransaction_TokenCreation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode recurringTransaction_TokenCreation(System.Xml.XmlNode xmlTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/updateToke" +
            "n_nonNet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string updateToken_nonNet(string strTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/updateToke" +
            "n", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode updateToken(System.Xml.XmlNode xmlTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processR" +
            "ecurringTransaction_ByToken_nonNet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string processRecurringTransaction_ByToken_nonNet(string strTransaction);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://secure.collectorsolutions.com/CSI_eCollections_Portal/ProcessingGateway/processR" +
            "ecurringTransaction_ByToken", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Xml.XmlNode processRecurringTransaction_ByToken(System.Xml.XmlNode xmlTransaction);
    }
}

#pragma warning restore 1591
