/*
 * Round-trips a console's custom data. A connection with two reports is built, and one report is
 * deleted and the other renamed through the scope node's non-public verbs. The console is then
 * saved from one snap-in and loaded into a fresh one, and the loaded connection is checked field
 * by field.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using ManagementConsole;
using Microsoft.ManagementConsole;
using Xunit;

namespace DallaDex.Tests.Console
{
    // A saved console keeps its connections (without passwords) and each connection's report
    // definitions: OnSaveCustomData writes them, OnLoadCustomData reads them back through
    // MCDeserializationBinder. A report renamed or deleted (as the host does it: OnRename /
    // OnDelete) is saved under its new name or not at all.
    public class SavedConsoleTests
    {
        static void Verb(ScopeNode node, string name, params object[] args)
        {
            // Calls a non-public instance method of ScopeNode by name, as the host would run the
            // verb, passing the arguments through unchanged.
            typeof(ScopeNode).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(node, args);
        }

        class Console : ManagementSnapIn
        {
            /// <summary>
            /// Exposes the snap-in's protected save and load hooks, passing null for their first
            /// argument, with a NodeRoot as the root so connections can be added under it.
            /// </summary>
            public Console() { RootNode = new NodeRoot(); }
            public byte[] Save() { return OnSaveCustomData(null); }
            public void Load(byte[] data) { OnLoadCustomData(null, data); }
        }

        [Fact]
        public void SaveThenLoad_KeepsConnectionsAndReportDefinitions()
        {
            ConnectionInfo cinfo = new ConnectionInfo();
            cinfo.server = "127.0.0.1";
            cinfo.port = 18080;
            cinfo.useLocalAccount = false;
            cinfo.user = @"CORP\Administrator";
            cinfo.password = "Passw0rd!";
            NodeConnection connection = new NodeConnection(new ManagementSession(), cinfo);
            ReportInfo report = new ReportInfo();
            report.name = "Weekly sessions";
            report.type = ReportType.SystemUtilization;
            report.period = ReportPeriod.Weekly;
            ReportInfo errors = new ReportInfo();
            errors.name = "Errors";
            errors.type = ReportType.SystemError;
            Hashtable reports = new Hashtable();
            reports.Add(report.name, report);
            reports.Add(errors.name, errors);
            connection.reportsNode.Reports = reports;
            // ToArray copies the children first, so deleting a node inside the loop does not
            // change the collection being walked.
            foreach (ScopeNode n in connection.reportsNode.Children.Cast<ScopeNode>().ToArray())
            {
                if (n.DisplayName == "Errors") Verb(n, "DoDelete", new object[] { null });
                else Verb(n, "DoRename", "Sessions by week", null);
            }
            Console saved = new Console();
            saved.RootNode.Children.Add(connection);

            Console loaded = new Console();
            loaded.Load(saved.Save());

            Assert.Single(loaded.RootNode.Children);
            NodeConnection node = (NodeConnection)loaded.RootNode.Children[0];
            // The URL prefix is rebuilt from the saved server and port. requirePassword is true
            // because the password was not saved, so the user must give it again.
            Assert.Equal("http://127.0.0.1:18080/", node.m_cinfo.urlPrefix);
            Assert.Equal(@"CORP\Administrator", node.m_cinfo.user);
            Assert.True(node.m_cinfo.requirePassword);
            // Only the renamed report is left, under its new key; the deleted one was not saved.
            Assert.Equal(new object[] { "Sessions by week" }, node.reportsNode.Reports.Keys.Cast<object>());
            ReportInfo back = (ReportInfo)node.reportsNode.Reports["Sessions by week"];
            Assert.Equal("Sessions by week", back.name);
            Assert.Equal(ReportType.SystemUtilization, back.type);
            Assert.Equal(ReportPeriod.Weekly, back.period);
        }
    }
}
