// Stand-in for the Report Viewer control (Microsoft.Reporting.WinForms.ReportViewer), a renderer
// that is not available here. RefreshReport lays out the report plainly: its title, a grid of its
// parameters, and for each data source its name and a grid of its rows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        readonly LocalReport m_localReport = new LocalReport();
        readonly FlowLayoutPanel m_page;

        public ReportViewer()
        {
            m_page = new FlowLayoutPanel();
            m_page.Dock = DockStyle.Fill;
            m_page.AutoScroll = true;
            m_page.FlowDirection = FlowDirection.TopDown;
            m_page.WrapContents = false;
            Controls.Add(m_page);
        }

        public LocalReport LocalReport
        {
            get { return m_localReport; }
        }

        /// <summary>Whether to ask for data-source credentials; local reports need none.</summary>
        public bool ShowCredentialPrompts { get; set; }

        /// <summary>
        /// Unlike the Report Viewer, which renders the report from its .rdlc definition, this stub
        /// builds the page itself from the parameters and data sources and uses only the
        /// definition's name, as the title.
        /// </summary>
        public void RefreshReport()
        {
            m_page.SuspendLayout();
            foreach (Control c in m_page.Controls)
                c.Dispose();
            m_page.Controls.Clear();

            int width = Math.Max(ClientSize.Width - 30, 300);
            m_page.Controls.Add(Caption(ReportTitle(), width, true));

            DataGridView parameters = Grid(width);
            parameters.Columns.Add("Name", "Parameter");
            parameters.Columns.Add("Value", "Value");
            foreach (ReportParameter p in m_localReport.Parameters)
                parameters.Rows.Add(p.Name, string.Join(", ", p.Values.ToArray()));
            FitHeight(parameters);
            m_page.Controls.Add(parameters);

            foreach (ReportDataSource source in m_localReport.DataSources)
            {
                m_page.Controls.Add(Caption(source.Name, width, false));
                DataGridView rows = Grid(width);
                rows.AutoGenerateColumns = true;
                rows.DataSource = source.Value;
                m_page.Controls.Add(rows);
                FitHeight(rows);
            }
            m_page.ResumeLayout(true);
        }

        string ReportTitle()
        {
            string name = m_localReport.ReportEmbeddedResource ?? "";
            if (name.EndsWith(".rdlc", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.Length - 5);
            int dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : name;
        }

        static Label Caption(string text, int width, bool title)
        {
            Label label = new Label();
            label.Text = text;
            label.Width = width;
            label.AutoSize = false;
            label.Height = title ? 28 : 22;
            label.Font = new Font(label.Font, FontStyle.Bold);
            return label;
        }

        static DataGridView Grid(int width)
        {
            DataGridView grid = new DataGridView();
            grid.Width = width;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            return grid;
        }

        static void FitHeight(DataGridView grid)
        {
            int height = grid.ColumnHeadersHeight + 4 + SystemInformation.HorizontalScrollBarHeight;
            foreach (DataGridViewRow row in grid.Rows)
                height += row.Height;
            grid.Height = Math.Min(Math.Max(height, 40), 400);
        }
    }
}
