using System;
using System.Windows.Forms;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// General property page of a server group: the wizard page's fields, with the name shown
	/// read-only (a group is renamed in place in the tree).
	/// </summary>
	public class pgPropGeneral : pgWizGeneral
	{
		public pgPropGeneral()
		{
			txtName.ReadOnly = true;
			lblPageLongTitle.Text = "General";
			lblPageDescription.Text = "Server group properties";
		}
	}
}
