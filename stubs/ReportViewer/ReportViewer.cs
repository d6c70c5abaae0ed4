// Stand-in for the Microsoft Report Viewer web-forms control (Microsoft.Reporting.WebForms), which
// is not served here. It holds only the members the project calls. The report definition (.rdlc)
// is read for its data set and parameter names; rendering the report needs the Report Viewer
// runtime, so Render refuses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer : System.Web.UI.WebControls.WebControl
    {
        public LocalReport LocalReport { get; } = new LocalReport();
    }

    public class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> _values = new Dictionary<string, ReportParameter>();

        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        private IEnumerable<XElement> Definition(string element)
        {
            return XDocument.Load(ReportPath).Descendants().Where(e => e.Name.LocalName == element);
        }

        /// <summary>The names of the data sets the definition declares, in order.</summary>
        public IList<string> GetDataSourceNames()
        {
            return Definition("DataSet").Select(e => (string)e.Attribute("Name")).ToList();
        }

        /// <summary>The parameters the definition declares, with the values set so far.</summary>
        public IList<ReportParameterInfo> GetParameters()
        {
            return Definition("ReportParameter").Select(e => (string)e.Attribute("Name"))
                .Select(n => new ReportParameterInfo(n, _values.ContainsKey(n) ? _values[n].Values : new List<string>())).ToList();
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var declared = new HashSet<string>(GetParameters().Select(p => p.Name));
            foreach (var p in parameters)
            {
                if (!declared.Contains(p.Name))
                    throw new ArgumentException("The report has no parameter " + p.Name + ".");
                _values[p.Name] = p;
            }
        }

        public byte[] Render(string format)
        {
            throw new NotSupportedException("Rendering a report to " + format + " needs the Report Viewer runtime, which is not installed.");
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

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
        internal ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; }
        public IList<string> Values { get; }
    }
}
