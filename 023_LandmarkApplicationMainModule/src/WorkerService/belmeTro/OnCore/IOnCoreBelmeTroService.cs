/*
 * Package calls that return a bool and pass their other results back through out parameters, plus
 * a settings read. Transaction states are expressed as enTransactionStatus values.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System.Xml;

namespace Landmark.Application.MainModule.WorkerService.belmeTro.OnCore
{
    public interface IOnCoreBelmeTroService : IInitLandmarkConnection
    {
        /// <summary>
        /// PriaPackage is passed by ref, so the implementation may replace the caller's XmlNode
        /// reference. C# requires every out parameter to be assigned before the method returns.
        /// </summary>
        bool OnCore_Submit_PRIA_Package(ref XmlNode PriaPackage, string AgentKey, string AgentPassword, out int ClerksTransactionNumber, out bool DigitallySigned, out enTransactionStatus TransactionStatus, out string Errors, bool DoNotWait);
        bool OnCore_Get_PRIA_Package(out XmlNode PriaPackage, string AgentKey, string AgentPassword, int ClerksTransactionNumber, out bool DigitallySigned, out enTransactionStatus TransactionStatus, out string Errors);
        bool OnCore_Get_Transaction_Status(string AgentKey, string AgentPassword, int piClerksTransactionNumber, out enTransactionStatus TransactionStatus, out string Errors);
        List<Setting> GetSettings();
    }

    public enum enTransactionStatus
    {
        /// <summary>
        /// Unknown is fixed at 0, which is also default(enTransactionStatus). The later members
        /// count up from it, so NotFound is 1 and RecordedImagesEndorsed is 12. Inserting a member
        /// shifts every value after it.
        /// </summary>
        Unknown = 0,
        NotFound,
        Unrecordable,
        AwaitingValidation,
        ValidatedPendingRecording,
        Recorded,
        Suspended,
        Voided,
        NotAnBelmetroing,
        BelongsToAnotherAgent,
        NotRecorded,
        RecordedPendingEndorsement,
        RecordedImagesEndorsed
    }
}
