using System;
using System.Data.OleDb;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class FileTypeTests : DbTest
	{
		[Fact]
		public void FileTypeWithExtension()
		{
			FileTypes types = new FileTypes(trans);
			int id;
			types.Add(new FileTypesData { name = "Drawing", progid = "Draw.Document", icon_file = "draw.ico", edit_flags = 0 }, out id);
			FileExtensions extensions = new FileExtensions(trans);
			extensions.Add(new FileExtensionsData { file_type_id = id, name = ".drw", pub_new_menu = true });

			FileTypesData type = types.Get(id);
			Assert.Equal("Draw.Document", type.progid);
			type.edit_flags = 1;
			types.Update(type);
			Assert.Equal(1, types.Get(id).edit_flags);
			VWFILETYPEASSOCIATIONSData association = Array.Find(new VWFILETYPEASSOCIATIONS(trans).GetList(), a => a.file_type_id == id);
			Assert.Equal(".drw", association.file_ext_name);

			types.Delete(id);
			Assert.Throws<OleDbException>(() => types.Get(id));
			Assert.Empty(extensions.GetListBy__file_type_id(id));
		}
	}
}
