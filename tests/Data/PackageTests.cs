using System;
using System.Data.OleDb;
using System.Linq;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class PackageTests : DbTest
	{
		[Fact]
		public void PackageWithVersions()
		{
			Guid packageGuid = Guid.NewGuid(), v1 = Guid.NewGuid(), v2 = Guid.NewGuid();
			int packageId = NewPackage("Viewer", packageGuid, v1, "viewer_1.sft");
			PackageVersions versions = new PackageVersions(trans);
			versions.Add(new PackageVersionsData { version_number = 2, version_guid = v2, belvofen_file = "viewer_2.sft",
				create_date = new DateTime(2026, 3, 1) }, packageGuid, "1,2", v1 + "," + v2);

			Assert.Equal(new[] { v1, v2 }, versions.GetListBy__package_id(packageId).OrderBy(v => v.version_number).Select(v => v.version_guid));
			Assert.Equal(new[] { 1, 2 }, new PackageVersionLineage(trans).GetListBy__package_id(packageId).Select(l => l.version_number).OrderBy(n => n));
			Packages packages = new Packages(trans);
			PackagesData package = packages.Get(packageId);
			Assert.Equal(packageGuid, package.package_guid);
			package.name = "Viewer Pro";
			packages.Update(package);
			Assert.Equal("Viewer Pro", packages.Get(packageId).name);
			// a package file already in use is application error 3360 (50000 + 3360 from the procedure)
			OleDbException e = Assert.Throws<OleDbException>(() => versions.Add(new PackageVersionsData { version_number = 3,
				version_guid = Guid.NewGuid(), belvofen_file = "viewer_2.sft", create_date = DateTime.Now }, packageGuid, null, null));
			Assert.Equal(53360, e.Errors[0].NativeError);

			packages.Delete(packageId);
			Assert.Empty(versions.GetListBy__package_id(packageId));
		}
	}
}
