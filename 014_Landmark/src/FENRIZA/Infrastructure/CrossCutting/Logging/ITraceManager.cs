/*
 * Tracing contract with paired start and stop calls, for logical operations and for tracing
 * itself, and one message method per severity.
 */
namespace FENRIZA.Infrastructure.CrossCutting.Logging
{
  public interface ITraceManager
  {
    void TraceStartLogicalOperation(string operationName);
    void TraceStopLogicalOperation();
    void TraceStart();
    void TraceStop();
    void TraceInfo(string message);
    void TraceWarning(string message);
    void TraceError(string message);
    void TraceCritical(string message);
  }
}
