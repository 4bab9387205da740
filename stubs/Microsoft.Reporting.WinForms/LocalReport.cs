// Stand-in for the Report Viewer's local report (Microsoft.Reporting.WinForms.LocalReport and
// its data-source and parameter types). No report definition (.rdlc) is rendered: the report
// only holds its named data sources and parameters, which ReportViewer.RefreshReport shows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public string Name { get; set; }

        /// <summary>The rows: a BindingSource, a DataTable or any list.</summary>
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get
            {
                foreach (ReportDataSource source in this)
                    if (string.Equals(source.Name, name, StringComparison.OrdinalIgnoreCase))
                        return source;
                return null;
            }
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }

        public List<string> Values { get; private set; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        readonly ReportDataSourceCollection m_dataSources = new ReportDataSourceCollection();
        readonly List<ReportParameter> m_parameters = new List<ReportParameter>();

        /// <summary>Name of the embedded report definition; kept as the report's title.</summary>
        public string ReportEmbeddedResource { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return m_dataSources; }
        }

        /// <summary>Raised by a report with subreports; the stand-in renders none, so it never fires.</summary>
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>Sets the given parameters, replacing any earlier value of the same name.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                m_parameters.RemoveAll(old => string.Equals(old.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                m_parameters.Add(p);
            }
        }

        internal IList<ReportParameter> Parameters
        {
            get { return m_parameters; }
        }
    }
}
