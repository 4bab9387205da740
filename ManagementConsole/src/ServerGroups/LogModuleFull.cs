/*
 * Pairs a logging module with the database data source it writes to, so an edit dialog can read
 * and write both through one object. Every public property forwards straight to one of the two
 * wrapped objects, and some of the private m_ fields beside them carry the constraint attributes
 * for their values. While the port is to be found dynamically, the data source stores
 * int.MinValue, and findPortDynamically and port translate that sentinel for the dialog.
 */
using System;
using Common.Constraints;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// LogModuleFull is wrapper class for LoggingModule and DataSource. It provides
	/// better accessor functions for the dialog text elements. Also, data validation
	/// rules can be applied easier.
	/// </summary>
	public class LogModuleFull
	{
		private LoggingModule m_loggingModule;
		private DataSource m_dataSource;

		#region Accessor Methods

		public DallaDex.Management.BusinessObjects.LoggingModule loggingModule
		{
			get { return m_loggingModule; }
		}

		public DataSource dataSource
		{
			get { return m_dataSource; }
		}
		
		public String logMethod
		{
			get { return m_loggingModule.logMethod; }
			set { m_loggingModule.logMethod = value; }
		}

		public bool consume
		{
			get { return m_loggingModule.consume; }
			set { m_loggingModule.consume = value; }
		}

		public Byte logLevel
		{
			get { return m_loggingModule.logLevel; }
			set { m_loggingModule.logLevel = value; }
		}

		public String logFile
		{
			get { return m_loggingModule.logFile; }
			set { m_loggingModule.logFile = value; }
		}
		
		private String m_logMethod;
		private bool m_consume;
		private Byte m_logLevel;

		[RequiredConstraint]
		private String m_logFile;

		public String odbcDriver
		{
			get { return m_dataSource.odbcDriver; }
			set { m_dataSource.odbcDriver = value; }
		}

		private String m_odbcDriver;

		public String username
		{
			get { return m_dataSource.username; }
			set { m_dataSource.username = value; }
		}

		[RequiredConstraint]
		private String m_username;

		public String password
		{
			get { return m_dataSource.password; }
			set { m_dataSource.password = value; }
		}

		[RequiredConstraint]
		private String m_password;

		public String hostname
		{
			get { return m_dataSource.hostname; }
			set { m_dataSource.hostname = value; }
		}

		[RequiredConstraint]
		private String m_hostname;

		public bool findPortDynamically
		{
			// True only while the stored port equals the int.MinValue sentinel, so any real port
			// reads as false.
			get { return (m_dataSource.port == int.MinValue); }
			set 
			{ 
				// Clearing the flag changes the port only when it still holds the sentinel: a
				// stored port of 5000 stays 5000, while int.MinValue becomes 1433.
				if (value == true)
				{
					m_dataSource.port = int.MinValue;
				}
				else
				{
					// If we keep findPortDynamically set to false before
					// typing anything, m_dataSource.port will remain at int.MinValue,
					// contradicting the check constraints.
					if (m_dataSource.port == int.MinValue)
					{
						m_dataSource.port = 1433; // SQL Server is the default driver
					}
				}
			}
		}
		private bool m_findPortDynamically;

		public int port
		{
			// Reports 0 instead of int.MinValue while the port is dynamic, so the dialog never
			// shows the sentinel.
			get { return (findPortDynamically ? 0 : m_dataSource.port); }
			set 
			{
				// The check names the field by the string "m_port", so renaming that field must be
				// matched here; it runs before the store.
				ConstraintAttribute.CheckFieldValue(typeof(LogModuleFull), "m_port", value);
				m_dataSource.port = value; 
			}
		}

		[IntegerRangeConstraint(1, 49151)]
		private int m_port;

		public String serviceName
		{
			get { return m_dataSource.serviceName; }
			set { m_dataSource.serviceName = value; }
		}
		
		private String m_serviceName;

		#endregion

		/// <summary>
		/// Defaults to the SQL driver and type and to the dynamic-port sentinel, so
		/// findPortDynamically starts out true.
		/// </summary>
		private void CreateNewDataSource()
		{
			m_dataSource = new DataSource();
			m_dataSource.odbcDriver = "SQL Server"; // Pre-select most common odbcDriver
			m_dataSource.port = int.MinValue; // Sentinel value for dynamic port
			m_dataSource.dataSourceType = "SQL";
		}

		#region Constructors

		public LogModuleFull()
		{
			m_loggingModule = new LoggingModule();
			CreateNewDataSource();
		}

		public LogModuleFull(LoggingModule loggingModule)
		{
			m_loggingModule = loggingModule;
			CreateNewDataSource();
		}

		/// <summary>
		/// Links the two objects by copying the data source id into the logging module, and a null
		/// dataSource throws at that line.
		/// </summary>
		public LogModuleFull(LoggingModule loggingModule, DataSource dataSource)
		{
			m_loggingModule = loggingModule;
			m_dataSource = dataSource;
			m_loggingModule.dataSourceId = dataSource.dataSourceId;
		}

		#endregion
	}
}
