/*
 * Lets the user pick a user or user group for a report. The selector control edits a private
 * AccountObject, m_obj, rather than the ReportInfo. Init copies the stored account name into it,
 * and Validate copies the result back, building the account object the report uses. When
 * m_selectionRequired is set, Validate also runs a check per report type that fills in the user
 * list or application list the report needs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for pgUserGroup.
	/// </summary>
	public class pgUserGroup : ManagementConsole.PageControl
	{
		private cntrlSelectGroupUser objSelectGroupUser;
		private System.Windows.Forms.RadioButton radioUser;
		private System.Windows.Forms.RadioButton radioGroup;
		/// <summary>
		/// The object the base page and the selector work on. In user mode, Validate hands this
		/// same instance to the ReportInfo.
		/// </summary>
		private DallaDex.Management.BusinessObjects.AccountObject m_obj = new DallaDex.Management.BusinessObjects.AccountObject();

		// <summary>
		//     Required designer variable.
		// </summary>
		private System.ComponentModel.IContainer components = null;
		private ManagementSession m_session;
		private System.Windows.Forms.Label lblUserGroup;
		
		/// <summary>
		/// While this stays false, Validate skips the type-specific checks below.
		/// </summary>
		internal bool m_selectionRequired = false;

		public pgUserGroup()
		{
			InitializeComponent();
			Type t = typeof(AccountObject);
			AddAssociation(objSelectGroupUser,t, "samName");
			// Overrides the BrowseGroup = true set in InitializeComponent, since radioUser starts
			// checked.
			objSelectGroupUser.BrowseGroup = radioGroup.Checked;
			objSelectGroupUser.PropertySamAccount = t.GetProperty("samName");
			objSelectGroupUser.PropertyGroupOrUserRef = t.GetProperty("location");
			objSelectGroupUser.PropertyDomainId = t.GetProperty("domainId");
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);
			
		}

		public override void Init(ManagementSession session,object busObject, ErrorProvider err_provider)
		{
			m_obj.samName = ((ReportInfo)busObject).userOrGroupLocation;
  			// Setting radioGroup fires its handler, which switches the selector between browsing
  			// groups and browsing users.
  			radioGroup.Checked = ((ReportInfo)busObject).isUserGroup;
			 m_session = session;
			base.Init (session,m_obj, err_provider);
		}

		public override bool Validate(object busObj)
		{
			
			if(m_selectionRequired) objSelectGroupUser.m_isDirty=true;
			bool retVal = base.Validate(busObj);
			// The ReportInfo fields below are written even when base validation failed; the extra
			// checks run only after it passes.
			ReportInfo ri = (ReportInfo) busObj;
			ri.isUserGroup = radioGroup.Checked;
			ri.userOrGroupLocation = m_obj.samName;
			if(ri.isUserGroup)
			{
				// In group mode a new AccountGroup copies the three selector fields. User mode
				// stores the m_obj reference itself, so later edits to m_obj show up in the
				// ReportInfo.
				ri.m_userOrGroup = new AccountGroup();
				ri.m_userOrGroup.domainId =m_obj.domainId;
				ri.m_userOrGroup.location = m_obj.location;
				ri.m_userOrGroup.samName =  m_obj.samName;
			}
			else
			{
				ri.m_userOrGroup = m_obj;
			}
			if(retVal && m_selectionRequired)
			{
				if(ri.type == ReportType.UserGroupActivity)
					return ValidateUserGroupActivityReport(ri);
				else if(ri.type == ReportType.ApplicationConfiguration)
					return ValidateApplicationConfigurationReport(ri);
			}
			return retVal;
		}

		private bool ValidateUserGroupActivityReport(ReportInfo ri)
		{
			if(ri.isUserGroup)
			{
				string[] users;
				// Reads the group from the selector's m_accountObject, not from m_obj.
				users = m_session.GetGroupUsers((AccountGroup)this.objSelectGroupUser.m_accountObject);
				if(users == null || users.Length==0)
				{
					MessageManager.DisplayError("The selected group does not have any users. \nPlease select another group.");
					return false;
				}
				try
				{
					ri.listOfUsers=null;	
					foreach(string s in users)
					{
						// Names ending in "$" are skipped, so members "u1", "host$" and "u2" give
						// "u1,u2". If every member ends in "$", the group is rejected as having
						// no users.
						if(s.EndsWith("$")) 
							continue;
						else if (ri.listOfUsers == null) 
							ri.listOfUsers = s;
						else 
							ri.listOfUsers = ri.listOfUsers + "," +s;
					}
					if(ri.listOfUsers == null)
					{
						MessageManager.DisplayError("The selected group does not have any users. \nPlease select another group.");
						return false;
					}

				}
				catch(Exception)
				{
					MessageManager.DisplayError("Report on the specified User Group cannot be generated.\n\nThe User Group has too many member users.");
					return false;
				}
			}
			return true;

		}

		private bool ValidateApplicationConfigurationReport(ReportInfo ri)
		{
			AccountObject newObj;
			// A fresh object of the matching account type, copied from m_obj, is sent to the
			// lookup.
			if(ri.isUserGroup) newObj = new AccountGroup();
			else newObj = new UserAccount(); 
			newObj.domainId =m_obj.domainId;
			newObj.location = m_obj.location;
			newObj.samName =  m_obj.samName;
			newObj.displayName = m_obj.displayName;
			int [] appIds = m_session.GetAppListForUserOrGroup(newObj);
			if(appIds == null || appIds.Length==0)
			{
				MessageManager.DisplayInformation("There are no applications granted for this account");
				return false;
			}
			ri.appIDs = "";
			// Joins the ids with commas; for example, 3 and 7 give "3,7".
			foreach(int appId in appIds)
			{
				if(ri.appIDs.Length>0) ri.appIDs+=",";
				ri.appIDs +=appId;
			}
			return true;
		}

		// <summary>
		//     Clean up any resources being used.
		// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		// <summary>
		//     Required method for Designer support - do not modify
		//     the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.objSelectGroupUser = new cntrlSelectGroupUser();
			this.radioUser = new System.Windows.Forms.RadioButton();
			this.radioGroup = new System.Windows.Forms.RadioButton();
			this.lblUserGroup = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(16, 24);
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "User";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "User";
			this.lblPageDescription.Location = new System.Drawing.Point(16, 72);
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Size = new System.Drawing.Size(184, 24);
			this.lblPageDescription.Text = "Please select a User or User Group ";
			this.lblPageImage.Name = "lblPageImage";
			// 
			// objSelectGroupUser
			// 
			objSelectGroupUser.BrowseGroup = true;
			this.objSelectGroupUser.Location = new System.Drawing.Point(40, 56);
			this.objSelectGroupUser.Name = "objSelectGroupUser";
			this.objSelectGroupUser.Size = new System.Drawing.Size(288, 240);
			this.objSelectGroupUser.TabIndex = 4;
			this.objSelectGroupUser.Load += new System.EventHandler(this.objSelectGroupUser_Load);
			// 
			// radioUser
			// 
			this.radioUser.Checked = true;
			this.radioUser.Location = new System.Drawing.Point(88, 40);
			this.radioUser.Name = "radioUser";
			this.radioUser.Size = new System.Drawing.Size(64, 16);
			this.radioUser.TabIndex = 5;
			this.radioUser.TabStop = true;
			this.radioUser.Text = "User";
			this.radioUser.CheckedChanged += new System.EventHandler(this.radioUser_CheckedChanged);
			// 
			// radioGroup
			// 
			this.radioGroup.Location = new System.Drawing.Point(160, 40);
			this.radioGroup.Name = "radioGroup";
			this.radioGroup.Size = new System.Drawing.Size(136, 16);
			this.radioGroup.TabIndex = 6;
			this.radioGroup.Text = "User Group";
			this.radioGroup.CheckedChanged += new System.EventHandler(this.radioGroup_CheckedChanged);
			// 
			// lblUserGroup
			// 
			this.lblUserGroup.Location = new System.Drawing.Point(48, 16);
			this.lblUserGroup.Name = "lblUserGroup";
			this.lblUserGroup.Size = new System.Drawing.Size(100, 16);
			this.lblUserGroup.TabIndex = 7;
			this.lblUserGroup.Text = "&Report on:";
			this.lblUserGroup.Click += new System.EventHandler(this.label1_Click);
			// 
			// pgUserGroup
			// 
			this.Controls.Add(this.lblUserGroup);
			this.Controls.Add(this.radioGroup);
			this.Controls.Add(this.radioUser);
			this.Controls.Add(this.objSelectGroupUser);
			this.Name = "pgUserGroup";
			this.Size = new System.Drawing.Size(392, 312);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(objSelectGroupUser, 0);
			this.Controls.SetChildIndex(radioUser, 0);
			this.Controls.SetChildIndex(radioGroup, 0);
			this.Controls.SetChildIndex(lblUserGroup, 0);
			this.ResumeLayout(false);
		}
		#endregion

		private void radioGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Fires on both check and clear, so it also covers switching to User, whose own
			// handler is empty.
			objSelectGroupUser.BrowseGroup = radioGroup.Checked;
		}

		private void objSelectGroupUser_Load(object sender, System.EventArgs e)
		{
		
		}

		private void radioUser_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}
	
	}
}
