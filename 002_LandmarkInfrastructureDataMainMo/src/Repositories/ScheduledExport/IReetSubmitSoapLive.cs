/*
 * Declares the WCF SOAP contract for the live service: three parameterless lookups each return a
 * string array, while ValidateXml and XmlSubmit send a user id, password, XML payload and a flag
 * and get back a single string.
 */
#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport
{
    /// <summary>
    /// Name fixes the contract name to ReetSubmitSoap, the same name IReetSubmitSoapTest uses, so
    /// the two contracts differ only in namespace and actions.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/", Name = "ReetSubmitSoap")]
    public interface IReetSubmitSoapLive
    {
        /// <summary>
        /// Each Action is the contract namespace followed by the operation Name, and it is sent as
        /// the SOAP action of the request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "ValidUseCategories", Action = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/ValidUseCategories")]
        string[] ValidUseCategories();

        [System.ServiceModel.OperationContractAttribute(Name = "ValidWacList", Action = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/ValidWacList")]
        string[] ValidWacList();

        [System.ServiceModel.OperationContractAttribute(Name = "ValidSourceDoc", Action = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/ValidSourceDoc")]
        string[] ValidSourceDoc();

        [System.ServiceModel.OperationContractAttribute(Name = "ValidateXml", Action = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/ValidateXml")]
        string ValidateXml(string userId, string password, string xml, bool blnAmendV);

        [System.ServiceModel.OperationContractAttribute(Name = "XmlSubmit", Action = "https://fortress.wa.gov/dor/efile/MyAccount/Reeta/XmlSubmit")]
        string XmlSubmit(string userId, string password, string xml, bool blnAmendS);
    }
}
#pragma warning restore 1591
