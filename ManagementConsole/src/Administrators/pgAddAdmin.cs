/*
 * Provides the wizard page where the user picks the Windows group to add as an administrator.
 * After the designer setup, the constructor binds the embedded group/user selector to AdminRole,
 * telling it which properties receive the chosen name, reference, domain id and SAM name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.ManagementConsole;

namespace ManagementConsole.Administrators
{
	public class pgAddAdmin : PageControl
	{
		private ManagementConsole.cntrlSelectGroupUser objSelectGroupUser;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pgAddAdmin():base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			Type adminRoleType	= typeof(AdminRole);

			// Links the selector to AdminRole's groupRef property; each Property* setting below
			// names the PropertyInfo the selector fills for one value of the chosen group.
			AddAssociation(objSelectGroupUser, adminRoleType, "groupRef"); 		
			// Restricts the selector to browsing groups, matching the page text that asks for a
			// Windows group.
			objSelectGroupUser.BrowseGroup = true;
			objSelectGroupUser.PropertyGroupOrUserName= adminRoleType.GetProperty("displayName");
			objSelectGroupUser.PropertyGroupOrUserRef = adminRoleType.GetProperty("groupRef");
			objSelectGroupUser.PropertyDomainId = adminRoleType.GetProperty("domainId");
			objSelectGroupUser.PropertySamAccount = adminRoleType.GetProperty("samName");
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.objSelectGroupUser = new ManagementConsole.cntrlSelectGroupUser();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Add Administrator Group";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Add Administrator Group";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify the Windows group to be added to the DallaDex Administrators.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// objSelectGroupUser
			// 
			this.objSelectGroupUser.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.objSelectGroupUser.BrowseGroup = true;
			this.objSelectGroupUser.Location = new System.Drawing.Point(24, 16);
			this.objSelectGroupUser.Name = "objSelectGroupUser";
			this.objSelectGroupUser.Size = new System.Drawing.Size(280, 248);
			this.objSelectGroupUser.TabIndex = 0;
			this.objSelectGroupUser.Load += new System.EventHandler(this.cntrlSelectGroupUser1_Load);
			// 
			// pgAddAdmin
			// 
			this.Controls.Add(this.objSelectGroupUser);
			this.Name = "pgAddAdmin";
			this.Size = new System.Drawing.Size(336, 288);
			this.Load += new System.EventHandler(this.pgAddAdmin_Load);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.objSelectGroupUser, 0);
			this.ResumeLayout(false);

		}
		#endregion

		private void cntrlSelectGroupUser1_Load(object sender, System.EventArgs e)
		{

		}

		private void pgAddAdmin_Load(object sender, System.EventArgs e)
		{
		}

	}
}
