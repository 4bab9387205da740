/*
 * Hands out OLE DB connections built from a connection string read from a file in the
 * application's base directory. The single instance is created lazily under a lock with a second
 * null check, and creation loads the string first. Each GetConnection or BeginTransaction call
 * opens a new connection the caller must close.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace DallaDex.Management.DataAccess
{
	public class TransactionManager
	{
		private static TransactionManager m_connectionMgr;   // singleton object
		private static string m_connectionString = null;
		
		public static TransactionManager Instance
		{
			get
			{
				if ( m_connectionMgr == null )
				{
					lock ( typeof ( TransactionManager ) )
					{
						if ( m_connectionMgr == null )
						{
							try
							{
								string udlFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyrevanMgmt.udl");
								
								StreamReader reader = new StreamReader(File.OpenRead(udlFilePath), Encoding.ASCII);
								reader.BaseStream.Seek(0,SeekOrigin.Begin);
								reader.ReadLine(); // skip first line
								reader.ReadLine(); // skip seconde line
								// The third line is the string; a file with fewer lines yields
								// null.
								m_connectionString = reader.ReadLine();
								reader.Close();
							}
							catch( Exception e )
							{
								throw e;
							}
							
							m_connectionMgr = new TransactionManager();
						}
					}
				}
				
				return m_connectionMgr;
			}
		}

		private TransactionManager()
		{
		}

		public OleDbTransaction BeginTransaction()
		{
			// open connection
			OleDbConnection conn = new OleDbConnection( m_connectionString );
			conn.Open();
			return conn.BeginTransaction();
		}

		public OleDbConnection GetConnection()
		{
			OleDbConnection conn = new OleDbConnection( m_connectionString );
			conn.Open();
			return conn;
		}

	}
}
