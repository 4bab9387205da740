using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ManagementConsole;
using ManagementConsole.Reports;
using Xunit;

namespace DallaDex.Tests.Console
{
    // The report wizards' pages: New Report (fmReportWizard) and a node's Run Report
    // (fmRunReportWizard) ask for the application of an application utilization report, the one
    // kind whose data is per application; and the period page refuses the mistakes it checks
    // with their messages.
    public class ReportWizardTests
    {
        public ReportWizardTests()
        {
            // the images the pages take from the snap-in the host starts
            if (ManagementSnapIn.TheSnapIn == null)
            {
                ManagementSnapIn.TheSnapIn = new ManagementSnapIn();
                for (int i = 0; i < 35; i++)
                    ManagementSnapIn.TheSnapIn.m_Images.Add(new System.Drawing.Bitmap(16, 16));
            }
        }

        class NewReport : fmReportWizard
        {
            public NewReport(ReportInfo report) : base(null, report) { }
            public int Next(int index) { return GetNextPageIndex(index); }
        }

        class RunReport : fmRunReportWizard
        {
            public RunReport(NodeReport node) : base(null, node) { }
            public Type[] Pages { get { return m_alPages.Cast<object>().Select(p => p.GetType()).ToArray(); } }
        }

        static ReportInfo Report(ReportType type)
        {
            ReportInfo report = new ReportInfo();
            report.name = "report";
            report.type = type;
            return report;
        }

        [Fact]
        public void ApplicationUtilization_AsksForTheApplication_SoftwareAuditDoesNot()
        {
            // page 1 is the period, 2 the application; 6 (the page count) ends the wizard
            Assert.Equal(2, new NewReport(Report(ReportType.ApplicationUtilization)).Next(1));
            Assert.Equal(6, new NewReport(Report(ReportType.SoftwareAudit)).Next(1));
            Assert.Equal(new[] { typeof(pgPeriod), typeof(PgApplication) },
                new RunReport(Report(ReportType.ApplicationUtilization).NewReportNode).Pages);
            Assert.Equal(new[] { typeof(pgPeriod) }, new RunReport(Report(ReportType.SoftwareAudit).NewReportNode).Pages);
        }

        [Fact]
        public void Period_EndBeforeStartOrOverAYear_IsRefusedWithItsMessage()
        {
            pgPeriod page = new pgPeriod();
            ErrorProvider errors = new ErrorProvider();
            ReportInfo report = Report(ReportType.SystemError);
            page.Init(null, report, errors);
            FieldInfo field = typeof(pgPeriod).GetField("dateEndTime", BindingFlags.NonPublic | BindingFlags.Instance);
            DateTimePicker end = (DateTimePicker)field.GetValue(page);
            DateTime start = end.Value.AddDays(-1);

            end.Value = start.AddDays(-1);
            Assert.False(page.Validate(report));
            Assert.Equal("End Date must be after the Start Date", errors.GetError(end));

            end.Value = start.AddYears(1).AddDays(1);
            Assert.False(page.Validate(report));
            Assert.Equal("The maximum report period is one year", errors.GetError(end));
        }
    }
}
