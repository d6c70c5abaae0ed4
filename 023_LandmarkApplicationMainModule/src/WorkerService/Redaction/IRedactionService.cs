/*
 * GetRedactionSettings returns the RedactionRepositorySetting that every other method here takes,
 * and each work method reports its outcome as a bool. Send and receive each have a Test variant
 * with the same signature, including the transferForm flag.
 */
using Landmark.Domain.MainModule.Entities.Business.Services.Redaction;

namespace Landmark.Application.MainModule.WorkerService.Redaction
{
    public interface IRedactionService : IInitLandmarkConnection
    {
        bool DoSendWork(RedactionRepositorySetting settings, bool transferForm);
        bool DoSendWorkTest(RedactionRepositorySetting settings, bool transferForm);
        bool DoReceiveWorkTest(RedactionRepositorySetting settings, bool transferForm);
        bool DoReceiveWork(RedactionRepositorySetting settings, bool transferForm);
        RedactionRepositorySetting GetRedactionSettings();
        bool DoSkipWork(RedactionRepositorySetting settings);
        bool DoSendTruthDataWork(RedactionRepositorySetting settings);
    }
}
