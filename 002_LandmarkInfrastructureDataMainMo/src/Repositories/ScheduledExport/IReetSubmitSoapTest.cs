/*
 * Mirrors IReetSubmitSoapLive operation for operation, with the same parameter lists and return
 * types, but binds every call to the test namespace and test actions.
 */
#region using directives
using System.ServiceModel;
#endregion

#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport
{
    /// <summary>
    /// Because it shares the contract Name ReetSubmitSoap with the live interface, only this
    /// namespace and the per-operation actions tell the two contracts apart.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/", Name = "ReetSubmitSoap")]
    public interface IReetSubmitSoapTest
    {
        [System.ServiceModel.OperationContractAttribute(Name = "ValidUseCategories", Action = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/ValidUseCategories")]
        string[] ValidUseCategories();

        [System.ServiceModel.OperationContractAttribute(Name = "ValidWacList", Action = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/ValidWacList")]
        string[] ValidWacList();

        [System.ServiceModel.OperationContractAttribute(Name = "ValidSourceDoc", Action = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/ValidSourceDoc")]
        string[] ValidSourceDoc();

        /// <summary>
        /// ValidateXml takes the same arguments as XmlSubmit, with blnAmendV in place of blnAmendS,
        /// and both return one string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name = "ValidateXml", Action = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/ValidateXml")]
        string ValidateXml(string userId, string password, string xml, bool blnAmendV);

        [System.ServiceModel.OperationContractAttribute(Name = "XmlSubmit", Action = "https://test-fortress.wa.gov/dor/demo/MyAccount/Reeta/XmlSubmit")]
        string XmlSubmit(string userId, string password, string xml, bool blnAmendS);
    }
}

#pragma warning restore 1591
