using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class LicenseTests : DbTest
	{
		[Fact]
		public void LicenseGroupWithNamedLicense()
		{
			LicenseGroups groups = new LicenseGroups(trans);
			groups.Add(new LicenseGroupsData { name = "Office", client_warn_time = 15 });
			int groupId;
			groups.GetPrimaryKey("Office", out groupId);
			Licenses licenses = new Licenses(trans);
			licenses.Add(new LicensesData { lic_group_id = groupId, description = "Staff", lic_type = "NAMED", enabled = true,
				expiry_date = DateTime.MinValue, days_valid = short.MinValue, total_qty = 5, avail_qty = int.MinValue,
				min_time = short.MinValue, max_time = int.MinValue });
			int licId;
			licenses.GetPrimaryKey(groupId, "Staff", out licId);
			UserLicenseKeys keys = new UserLicenseKeys(trans);
			keys.Add(new UserLicenseKeysData { lic_id = licId, user_ref = "alice", domain_id = 1, enabled = true, expiry_date = new DateTime(2030, 1, 31) });

			LicensesData license = licenses.Get(licId);
			Assert.Equal(DateTime.MinValue, license.expiry_date);
			Assert.Equal(short.MinValue, license.days_valid);
			license.total_qty = 10;
			licenses.Update(license);
			Assert.Equal(10, licenses.GetListBy__lic_group_id(groupId)[0].total_qty);
			LicenseGroupsData group = groups.Get(groupId);
			group.client_warn_time = 30;
			groups.Update(group);
			Assert.Equal((short)30, groups.Get(groupId).client_warn_time);
			Assert.Equal(new DateTime(2030, 1, 31), keys.GetListBy__lic_id(licId)[0].expiry_date);

			// the user keys go with the license
			licenses.Delete(licId);
			Assert.Empty(keys.GetListBy__lic_id(licId));
			groups.Delete(groupId);
			Assert.Throws<OleDbException>(() => groups.Get(groupId));
		}
	}
}
