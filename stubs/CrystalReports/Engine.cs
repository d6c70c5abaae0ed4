// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports runtime), which is not
// served here. There is no report engine: Load only records the .rpt path (its formula fields
// and subreports are not read, so both lists stay empty), SetDataSource keeps the table, and
// everything that would lay out pages (page count, printing, exporting) throws
// NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        internal static NotSupportedException NoEngine() =>
            new NotSupportedException("The Crystal Reports engine is not available: reports cannot be laid out, printed or exported.");

        public static void EnableEventLog(EventLogLevel level) { }

        public string FileName { get; private set; }
        public bool IsLoaded { get; private set; }
        public object DataSource { get; private set; }
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public IList<ReportDocument> Subreports { get; } = new List<ReportDocument>();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public FormatEngine FormatEngine { get; } = new FormatEngine();

        public void Load(string filename)
        {
            FileName = filename;
            IsLoaded = true;
        }

        public void SetDataSource(DataTable dataTable) => DataSource = dataTable;

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN) => throw NoEngine();

        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings) => throw NoEngine();

        public void ExportToDisk(ExportFormatType formatType, string fileName) => throw NoEngine();

        public Stream ExportToStream(ExportFormatType formatType) => throw NoEngine();

        public void Close()
        {
            IsLoaded = false;
            DataSource = null;
        }

        public void Dispose() => Close();
    }

    public class DataDefinition
    {
        public FormulaFieldDefinitions FormulaFields { get; } = new FormulaFieldDefinitions();
    }

    public class FormulaFieldDefinitions : IEnumerable<FormulaFieldDefinition>
    {
        private readonly List<FormulaFieldDefinition> fields = new List<FormulaFieldDefinition>();

        public FormulaFieldDefinition this[string name] => fields.First(f => f.Name == name);

        public IEnumerator<FormulaFieldDefinition> GetEnumerator() => fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string FormulaName { get; set; }
        public string Text { get; set; }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class FormatEngine
    {
        public int GetLastPageNumber(ReportPageRequestContext reqContext) => throw ReportDocument.NoEngine();
    }
}
