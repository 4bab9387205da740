/*
 * Binds a server group's name, host name, provider id and enabled flag to four controls through
 * AddAssociation. On the first Init only, it fills the provider drop-down from the session, and
 * then the base Init runs. The name label and box are protected so a derived page can change them,
 * as pgPropGeneral does by making the name read-only.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.ServerGroups
{
	/// <summary>
	/// General settings of a server group: name, DNS host name, the provider policy its servers
	/// apply, and whether it is enabled. Used by the New Server Group wizard; the property page
	/// (pgPropGeneral) shows the same fields.
	/// </summary>
	public class pgWizGeneral : PageControl
	{
		protected System.Windows.Forms.Label lblName;
		protected System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblDNSHostName;
		private System.Windows.Forms.TextBox txtDNSHostName;
		private System.Windows.Forms.Label lblProvider;
		private System.Windows.Forms.ComboBox cboProvider;
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set after the first Init so the provider list is filled once per page.
		/// </summary>
		private bool m_isInitialized = false;

		public pgWizGeneral()
		{
			InitializeComponent();

			Type serverGroup = typeof(ServerGroup);
			AddAssociation(txtName, serverGroup, "name");
			AddAssociation(txtDNSHostName, serverGroup, "hostname");
			// Bound through providerId, the same property Init sets as the combo's ValueMember, so
			// the value matched is a provider id while the text shown is the provider's name.
			AddAssociation(cboProvider, serverGroup, "providerId");
			AddAssociation(chkEnabled, serverGroup, "enabled");

			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.ServerGroup);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are freed only when disposing is true, that is, on an explicit
			// Dispose call.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// On later calls the combo keeps the list it was given first, so providers added since
			// then do not appear until a new page is built.
			if (!m_isInitialized)
			{
				// The provider list is bound before the base Init, so the group's provider id can
				// find its item.
				ArrayList providers = new ArrayList(session.GetProviderList(false).Values);
				// The ArrayList copies the Values collection into an IList the combo can bind to.
				this.cboProvider.DataSource = providers;
				this.cboProvider.ValueMember = "providerId";
				this.cboProvider.DisplayMember = "name";
			}
			m_isInitialized = true;

			base.Init(session, busObject, err_provider);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblDNSHostName = new System.Windows.Forms.Label();
			this.txtDNSHostName = new System.Windows.Forms.TextBox();
			this.lblProvider = new System.Windows.Forms.Label();
			this.cboProvider = new System.Windows.Forms.ComboBox();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "General";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Server Group";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Specify the name and provider policy of the server group.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(104, 20);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 16);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(240, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			// 
			// lblDNSHostName
			// 
			this.lblDNSHostName.Location = new System.Drawing.Point(8, 52);
			this.lblDNSHostName.Name = "lblDNSHostName";
			this.lblDNSHostName.Size = new System.Drawing.Size(104, 20);
			this.lblDNSHostName.TabIndex = 2;
			this.lblDNSHostName.Text = "&DNS host name:";
			// 
			// txtDNSHostName
			// 
			this.txtDNSHostName.Location = new System.Drawing.Point(112, 48);
			this.txtDNSHostName.Name = "txtDNSHostName";
			this.txtDNSHostName.Size = new System.Drawing.Size(240, 20);
			this.txtDNSHostName.TabIndex = 3;
			this.txtDNSHostName.Text = "";
			// 
			// lblProvider
			// 
			this.lblProvider.Location = new System.Drawing.Point(8, 84);
			this.lblProvider.Name = "lblProvider";
			this.lblProvider.Size = new System.Drawing.Size(104, 20);
			this.lblProvider.TabIndex = 4;
			this.lblProvider.Text = "&Provider policy:";
			// 
			// cboProvider
			// 
			this.cboProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProvider.Location = new System.Drawing.Point(112, 80);
			this.cboProvider.Name = "cboProvider";
			this.cboProvider.Size = new System.Drawing.Size(240, 21);
			this.cboProvider.TabIndex = 5;
			// 
			// chkEnabled
			// 
			this.chkEnabled.Checked = true;
			this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnabled.Location = new System.Drawing.Point(112, 112);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Size = new System.Drawing.Size(240, 20);
			this.chkEnabled.TabIndex = 6;
			this.chkEnabled.Text = "&Enabled";
			// 
			// pgWizGeneral
			// 
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDNSHostName);
			this.Controls.Add(this.txtDNSHostName);
			this.Controls.Add(this.lblProvider);
			this.Controls.Add(this.cboProvider);
			this.Controls.Add(this.chkEnabled);
			this.Name = "pgWizGeneral";
			this.Size = new System.Drawing.Size(360, 272);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblName, 0);
			this.Controls.SetChildIndex(this.txtName, 0);
			this.Controls.SetChildIndex(this.lblDNSHostName, 0);
			this.Controls.SetChildIndex(this.txtDNSHostName, 0);
			this.Controls.SetChildIndex(this.lblProvider, 0);
			this.Controls.SetChildIndex(this.cboProvider, 0);
			this.Controls.SetChildIndex(this.chkEnabled, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
