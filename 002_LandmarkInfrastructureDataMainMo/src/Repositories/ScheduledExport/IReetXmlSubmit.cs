/*
 * Declares a WCF contract with a single XmlSubmit operation, offered as a blocking call and as a
 * Task-returning call.
 */
#region using directives
using System.ServiceModel;
#endregion

#pragma warning disable 1591

namespace Landmark.Infrastructure.Data.MainModule.Repositories.ScheduledExport
{
    [ServiceContract]
    public interface IReetXmlSubmit
    {
        [OperationContract(Action = "XmlSubmit", ReplyAction = "http://tempuri.org/XmlSubmit_Interface/XmlSubmitResponse")]
        string XmlSubmit(string UserName, string Password, string xml, bool blnAmendS);

        /// <summary>
        /// Both methods share one Action and ReplyAction, so WCF treats XmlSubmitAsync as the
        /// task-based form of XmlSubmit, not as a second operation.
        /// </summary>
        [OperationContract(Action = "XmlSubmit", ReplyAction = "http://tempuri.org/XmlSubmit_Interface/XmlSubmitResponse")]
        System.Threading.Tasks.Task<string> XmlSubmitAsync(string UserName, string Password, string xml, bool blnAmendS);
    }
}

#pragma warning restore 1591
