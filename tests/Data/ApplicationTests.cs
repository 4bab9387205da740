using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class ApplicationTests : DbTest
	{
		[Fact]
		public void ApplicationInNestedGroup()
		{
			int packageId = NewPackage("Editor", Guid.NewGuid(), Guid.NewGuid(), "editor_1.sft");
			ApplicationGroups groups = new ApplicationGroups(trans);
			groups.Add(new ApplicationGroupsData { name = "Office", parent_id = int.MinValue });
			int officeId = Array.Find(groups.GetListBy__parent_id(int.MinValue), g => g.name == "Office").app_group_id;
			groups.Add(new ApplicationGroupsData { name = "Tools", parent_id = officeId });
			int toolsId;
			groups.GetPrimaryKey("Tools", officeId, out toolsId);
			Applications apps = new Applications(trans);
			apps.Add(new ApplicationsData { name = "Editor", enabled = true, version = "1.0", lic_group_id = int.MinValue,
				server_group_id = int.MinValue, app_group_id = toolsId, package_id = packageId });
			int appId;
			apps.GetPrimaryKey("Editor", "1.0", out appId);
			int fileTypeId;
			new FileTypes(trans).Add(new FileTypesData { name = "Text", progid = "Editor.Text", edit_flags = 0 }, out fileTypeId);
			new FileTypeActions(trans).Add(new FileTypeActionsData { app_id = appId, file_type_id = fileTypeId, display_name = "Open",
				hidden_name = "open", is_default = true });

			ApplicationsData app = apps.Get(appId);
			app.description = "Plain text";
			apps.Update(app);
			Assert.Equal("Plain text", apps.Get(appId).description);
			Assert.Equal("Editor", apps.GetList()[0].package_name);
			// selecting the outer group reaches the application in the group inside it
			Assert.Equal(appId, apps.GetListBy__selection(new[] { officeId }, null)[0].app_id);

			// deleting the group deletes its subgroups, their applications and the file types only
			// those applications used
			groups.Delete(officeId);
			Assert.Throws<OleDbException>(() => groups.Get(toolsId));
			Assert.Throws<OleDbException>(() => apps.Get(appId));
			Assert.Throws<OleDbException>(() => new FileTypes(trans).Get(fileTypeId));
		}
	}
}
