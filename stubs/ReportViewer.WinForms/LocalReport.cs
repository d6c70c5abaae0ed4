// Stand-in for the local-report part of Microsoft Report Viewer (Microsoft.Reporting.WinForms),
// which is not served here. LocalReport reads the data-set and parameter names from the .rdlc definition
// (an XML file) and keeps the data sources and parameter values it is given; there is no
// rendering engine, so Render throws NotSupportedException.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class Warning
    {
        public string Message { get; set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) : this(name, new[] { value }) { }

        public ReportParameter(string name, string[] values)
        {
            Name = name;
            Values = new List<string>(values);
        }

        public string Name { get; set; }
        public List<string> Values { get; }
    }

    public class ReportParameterInfo
    {
        public string Name { get; internal set; }
        public IList<string> Values { get; internal set; } = new List<string>();
    }

    public class LocalReport : IDisposable
    {
        private XDocument definition;
        private string loadedPath;
        private readonly Dictionary<string, IList<string>> parameterValues = new Dictionary<string, IList<string>>();

        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        public void LoadReportDefinition(Stream report)
        {
            definition = XDocument.Load(report);
            loadedPath = null;
            ReportPath = null;
        }

        public IList<string> GetDataSourceNames() => Declared("DataSet");

        public IList<ReportParameterInfo> GetParameters() =>
            Declared("ReportParameter").Select(name => new ReportParameterInfo
            {
                Name = name,
                Values = parameterValues.TryGetValue(name, out var values) ? values : new List<string>()
            }).ToList();

        public void SetParameters(ReportParameter parameter) => parameterValues[parameter.Name] = parameter.Values;

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters) SetParameters(parameter);
        }

        public byte[] Render(string format) => throw NoRenderer();

        public byte[] Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings) => throw NoRenderer();

        public void Dispose()
        {
            definition = null;
            DataSources.Clear();
            parameterValues.Clear();
        }

        private static NotSupportedException NoRenderer() =>
            new NotSupportedException("The Report Viewer rendering engine is not available: local reports cannot be rendered.");

        // The Name attributes of the definition's elements with this local name (any RDL schema version).
        private IList<string> Declared(string elementName)
        {
            if (ReportPath != null && ReportPath != loadedPath)
            {
                definition = XDocument.Load(ReportPath);
                loadedPath = ReportPath;
            }
            return definition == null ? new List<string>() : definition.Descendants()
                .Where(e => e.Name.LocalName == elementName && e.Attribute("Name") != null)
                .Select(e => (string)e.Attribute("Name")).ToList();
        }
    }
}
