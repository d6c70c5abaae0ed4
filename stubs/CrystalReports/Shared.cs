// Stand-in for CrystalDecisions.Shared and CrystalDecisions.ReportSource (SAP Crystal Reports
// runtime), which are not served here: only the enums, the page request context and the
// exception type that the desk client and the export service name.
using System;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        EditableRTF,
        PortableDocFormat
    }

    public enum EventLogLevel
    {
        off
    }

    public class ReportPageRequestContext
    {
    }

    public class EnterpriseException : Exception
    {
        public EnterpriseException(string message) : base(message) { }
    }
}

namespace CrystalDecisions.ReportSource
{
    // Named in a using line only.
    public interface IReportSource { }
}
