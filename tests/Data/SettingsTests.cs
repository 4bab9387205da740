using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class SettingsTests : DbTest
	{
		[Fact]
		public void DataSource()
		{
			DataSources dataSources = new DataSources(trans);
			int id;
			dataSources.Add(new DataSourcesData { data_source_type = "SQL", odbc_driver = "SQL Server", username = "logger",
				password = AccountQueries.EncryptPassword("secret"), hostname = "db.test", port = int.MinValue }, out id);

			DataSourcesData dataSource = dataSources.Get(id);
			Assert.Equal("SQL Server", dataSource.odbc_driver);
			Assert.Equal(int.MinValue, dataSource.port);
			dataSource.port = 1433;
			dataSources.Update(dataSource);
			Assert.Equal(1433, dataSources.Get(id).port);
			dataSources.Delete(id);
			Assert.Throws<OleDbException>(() => dataSources.Get(id));
		}

		[Fact]
		public void SystemOptions()
		{
			SystemOptions options = new SystemOptions(trans);
			SystemOptionsData data = options.Get();
			data.max_db_size = 500;
			data.usage_history = 90;
			data.default_content_path = "/srv/content";
			options.Update(data);

			Assert.Equal(500, options.Get().max_db_size);
			Assert.Equal((short)90, options.Get().usage_history);
			Assert.Single(options.GetList());
		}

		[Fact]
		public void Code()
		{
			Codes codes = new Codes(trans);
			codes.Add(new CodesData { lang_id = 1, code_type = "auth_method", code = "BASIC", short_desc = "Basic" });
			CodesData code = codes.Get(1, "auth_method", "BASIC");
			code.short_desc = "Basic sign-in";
			codes.Update(code);
			Assert.Equal("Basic sign-in", codes.Get(1, "auth_method", "BASIC").short_desc);
			codes.Delete(1, "auth_method", "BASIC");
			Assert.Throws<OleDbException>(() => codes.Get(1, "auth_method", "BASIC"));
		}

		[Fact]
		public void PasswordsAreStoredDesEncrypted()
		{
			string stored = new DataSources(trans).Get(new AccountAuthorities(trans).Get(1).data_source_id).password;

			Assert.Equal(stored, AccountQueries.EncryptPassword("Passw0rd!"));
			Assert.Equal("Passw0rd!", AccountQueries.DecryptPassword(stored));
		}
	}
}
