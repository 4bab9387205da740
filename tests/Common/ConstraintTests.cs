/*
 * Checks the business-object rules directly on the objects: field setters refuse null, over-long
 * and out-of-range values with distinct exception types, and class-level rules raise their own
 * typed exceptions from Validate or ConstraintAttribute.CheckClass.
 */
using System;
using Common.Constraints;
using DallaDex.Management;
using DallaDex.Management.BusinessObjects;
using Xunit;

namespace DallaDex.Tests.Common
{
    // The business-object rules every add and update on the server runs through
    // (setters call CheckFieldValue, Validate calls CheckClass).
    public class ConstraintTests
    {
        [Fact]
        public void FieldConstraints_RejectMissingTooLongAndOutOfRangeValues()
        {
            ServerGroup group = new ServerGroup();
            Assert.Throws<ArgumentNullException>(() => group.name = null);
            // The name limit is 64 characters: 65 is refused, 64 is accepted and kept in full.
            Assert.Throws<ArgumentOutOfRangeException>(() => group.name = new string('x', 65));
            group.name = new string('x', 64);
            Assert.Equal(64, group.name.Length);

            Server server = new Server();
            // The range check throws a plain Exception whose message names the bounds 1 and 32;
            // the upper bound itself is accepted.
            Exception range = Assert.Throws<Exception>(() => server.coreProcs = 33);
            Assert.Contains("between 1 and 32", range.Message);
            server.coreProcs = 32;
        }

        [Fact]
        public void ClassConstraints_RaiseTheirOwnTypedException()
        {
            Server server = new Server();
            server.Validate();
            // A new Server passes; a chunk size one above the block size breaks the class rule.
            server.fcMaxChunkSize = server.fcMaxBlockSize + 1;
            Assert.Throws<MaxChunkGreaterThanMaxBlockException>(() => server.Validate());

            DataSource source = new DataSource();
            source.dataSourceType = "SQL";
            SqlDataSourcesRequireOdbcDriverException e =
                Assert.Throws<SqlDataSourcesRequireOdbcDriverException>(() => ConstraintAttribute.CheckClass(source));
            // Each typed exception carries its own shortError, so this one differs from the
            // duplicate-shortcut one.
            Assert.NotEqual(new DuplicateShortcutException().shortError, e.shortError);
            // Naming an ODBC driver satisfies the rule for SQL data sources.
            source.odbcDriver = "SQL Server";
            ConstraintAttribute.CheckClass(source);
        }
    }
}
