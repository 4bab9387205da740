namespace DallaDex.Management.BusinessObjects.Constraints {
    using System;
    using Common;
    using Common.Constraints;

    /// <summary>
    /// Constraint attribute that verifies that a "SQL" data source type has an odbc driver as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true, Inherited=true)]
    public class SqlDataSourcesRequireOdbcDriverAttribute : ConstraintAttribute
    {
        public SqlDataSourcesRequireOdbcDriverAttribute() : base() {}

        /// <summary>
        /// Validate that a data source object that is of "SQL" type has also specified and ODBC driver.
        /// </summary>
        /// <param name="theValue">The value to validate.</param>
        public override void Validate(Object theValue)
        {
            DataSource val = theValue as DataSource;
            if (val == null)
                return;

            // The match is exact and case-sensitive, so "sql" is not subject to this check.
            if (val.dataSourceType == "SQL") {
                if (val.odbcDriver == null || val.odbcDriver.Length == 0) {
                    throw new SqlDataSourcesRequireOdbcDriverException();
                }
            }
        }

        /// <summary>
        /// Return a detailed description of the attribute that should appear in the documentation.
        /// </summary>
        public override string Description {
            get { return "An ODBC driver has to be specified for SQL data sources.  Throws " + typeof(SqlDataSourcesRequireOdbcDriverException).FullName + " if validation fails."; }
        }
    }
}
