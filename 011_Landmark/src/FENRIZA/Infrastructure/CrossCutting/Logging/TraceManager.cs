using Landmark.Infrastructure.CrossCutting.Utility.Logging;

namespace FENRIZA.Infrastructure.CrossCutting.Logging
{
    /// <summary>
    /// The trace manager the container hands to repositories and the WCF error handler: each trace
    /// goes to the application trace log with its level.
    /// </summary>
    public sealed class TraceManager : ITraceManager
    {
        public void TraceStartLogicalOperation(string operationName) { TraceLogging.LogInfo("START " + operationName); }
        public void TraceStopLogicalOperation() { TraceLogging.LogInfo("STOP"); }
        public void TraceStart() { TraceLogging.LogInfo("START"); }
        public void TraceStop() { TraceLogging.LogInfo("STOP"); }
        public void TraceInfo(string message) { TraceLogging.LogInfo("INFO " + message); }
        public void TraceWarning(string message) { TraceLogging.LogInfo("WARNING " + message); }
        public void TraceError(string message) { TraceLogging.LogInfo("ERROR " + message); }
        public void TraceCritical(string message) { TraceLogging.LogInfo("CRITICAL " + message); }
    }
}
