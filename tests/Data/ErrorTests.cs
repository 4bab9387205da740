using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	/// <summary>
	/// The server errors as 001's DatabaseExceptionHandler and Packages read them.
	/// </summary>
	public class ErrorTests : DbTest
	{
		[Fact]
		public void DuplicateNameIsKeyViolationNamingTheConstraint()
		{
			NewProvider("Twice");
			OleDbException e = Assert.Throws<OleDbException>(() => NewProvider("Twice"));
			Assert.Equal(2627, e.Errors[0].NativeError);
			Assert.Contains("UK_PROVIDERS_1", e.Errors[0].Message);
		}

		[Fact]
		public void DeletingProviderOfServerGroupIsForeignKeyViolation()
		{
			int providerId = NewProvider("In use");
			new ServerGroups(trans).Add(new ServerGroupsData { name = "Uses it", enabled = true, provider_id = providerId });
			OleDbException e = Assert.Throws<OleDbException>(() => new Providers(trans).Delete(providerId));
			Assert.Equal(547, e.Errors[0].NativeError);
			Assert.Contains("FK_SERVER_GROUPS_2_PROVIDERS", e.Errors[0].Message);
		}

		[Fact]
		public void ReadingWithoutRowIsBadRowHandle()
		{
			OleDbException e = Assert.Throws<OleDbException>(() => new Providers(trans).Get(-1));
			Assert.Equal(unchecked((int)0x80040E04), e.ErrorCode);
		}
	}
}
