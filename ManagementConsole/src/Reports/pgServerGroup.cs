/*
 * Lets the user scope a report to one server, a server group or the whole enterprise, and writes
 * the choice to a ReportInfo as isServerGroup 0, 1 or 2. Server groups are loaded into the combo
 * once, on the first Init; populateServers loads the server list for the selected group when
 * server mode is on. After each change, checkReadyState recomputes whether the page may advance
 * and raises an event only when that answer flips. updateUIState then enables the controls for the
 * chosen scope.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for pgServerGroup.
	/// </summary>
	public class pgServerGroup : ManagementConsole.PageControl
	{
		private System.Windows.Forms.ComboBox cboServerGroup;
		private System.Windows.Forms.ListBox listServer;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton radioServer;
		private System.Windows.Forms.RadioButton radioGroup;

		private System.ComponentModel.IContainer components = null;
		private ManagementSession m_sess;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.RadioButton radioEnterprise;
		/// <summary>
		/// Guards the one-time combo binding and the capture of m_sess, so later Init calls keep
		/// the first session.
		/// </summary>
		private bool m_isInitialized = false;

		public pgServerGroup()
		{
			InitializeComponent();
			AddAssociation(cboServerGroup, typeof(ReportInfo), "serverGroupId");
			AddAssociation(listServer, typeof(ReportInfo), "serverId");
			lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Report);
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

		public override void Init(ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			// only init combobox once.
			if (!m_isInitialized)
			{
				m_sess = session;
				// With no server groups the combo stays unbound and empty, and Init returns below
				// before any server is chosen.
				ArrayList serverGroups = new ArrayList(session.GetServerGroupSummaryList(false).Values);
				if (serverGroups.Count > 0)
				{
					cboServerGroup.DataSource = serverGroups; 
					cboServerGroup.ValueMember = "serverGroupId";
					cboServerGroup.DisplayMember = "name";
				}
			}
			m_isInitialized = true;
			base.Init(session, busObject, err_provider);
			try
			{
				ReportInfo reportInfo = busObject as ReportInfo;
				// Setting Group or Enterprise fires their CheckedChanged handlers, which
				// repopulate the list and update the UI. Any value other than 0 or 1 means
				// enterprise. Any exception in this block, including a busObject that is not a
				// ReportInfo, ends Init silently.
				if (reportInfo.isServerGroup == 0)
					radioServer.Checked = true;
				else if (reportInfo.isServerGroup == 1)
					radioGroup.Checked = true;
				else
					radioEnterprise.Checked = true;

				if (cboServerGroup.Items.Count == 0 )
					return;
				// select correct serverGroup
				cboServerGroup.SelectedValue = reportInfo.serverGroupId;
				populateServers();
				if (listServer.Items.Count > 0)
				{
					// If the stored serverId is not in the group, the first server is selected
					// instead.
					listServer.SelectedValue =  reportInfo.serverId;
					if (listServer.SelectedIndex < 0)
					{
						listServer.SelectedIndex = 0;
					}
				}
				checkReadyState();
			}
			catch (Exception)
			{
			}
		}

		#region Component Designer generated code
		// <summary>
		//     Required method for Designer support - do not modify
		//     the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.cboServerGroup = new System.Windows.Forms.ComboBox();
			this.listServer = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.radioServer = new System.Windows.Forms.RadioButton();
			this.radioGroup = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.radioEnterprise = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Location = new System.Drawing.Point(16, 40);
			this.lblPageShortTitle.Text = "Server";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(16, 64);
			this.lblPageLongTitle.Text = "Server";
			this.lblPageDescription.Location = new System.Drawing.Point(24, 96);
			this.lblPageDescription.Size = new System.Drawing.Size(136, 16);
			this.lblPageDescription.Text = "Please select the Server,  Server Group or Enterprise.";
			this.lblPageDescription.Click += new System.EventHandler(this.lblPageDescription_Click);
			// 
			// lblPageImage
			// 
			this.lblPageImage.Location = new System.Drawing.Point(24, 128);
			// 
			// cboServerGroup
			// 
			this.cboServerGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboServerGroup.Location = new System.Drawing.Point(24, 88);
			this.cboServerGroup.Name = "cboServerGroup";
			this.cboServerGroup.Size = new System.Drawing.Size(336, 21);
			this.cboServerGroup.TabIndex = 4;
			this.cboServerGroup.SelectionChangeCommitted += new System.EventHandler(this.cboServerGroup_SelectionChangeCommitted);
			// 
			// listServer
			// 
			this.listServer.Location = new System.Drawing.Point(24, 128);
			this.listServer.Name = "listServer";
			this.listServer.Size = new System.Drawing.Size(336, 108);
			this.listServer.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Server Group:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 24);
			this.label2.TabIndex = 6;
			this.label2.Text = "Server:";
			// 
			// radioServer
			// 
			this.radioServer.Checked = true;
			this.radioServer.Location = new System.Drawing.Point(40, 40);
			this.radioServer.Name = "radioServer";
			this.radioServer.Size = new System.Drawing.Size(64, 24);
			this.radioServer.TabIndex = 7;
			this.radioServer.TabStop = true;
			this.radioServer.Text = " &Server";
			// 
			// radioGroup
			// 
			this.radioGroup.Location = new System.Drawing.Point(128, 40);
			this.radioGroup.Name = "radioGroup";
			this.radioGroup.TabIndex = 8;
			this.radioGroup.Text = "Server &Group";
			this.radioGroup.CheckedChanged += new System.EventHandler(this.radioGroup_CheckedChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 16);
			this.label3.Name = "label3";
			this.label3.TabIndex = 9;
			this.label3.Text = "Report on:";
			// 
			// radioEnterprise
			// 
			this.radioEnterprise.Location = new System.Drawing.Point(248, 40);
			this.radioEnterprise.Name = "radioEnterprise";
			this.radioEnterprise.TabIndex = 8;
			this.radioEnterprise.Text = " &Enterprise";
			this.radioEnterprise.CheckedChanged += new System.EventHandler(this.radioEnterprise_CheckedChanged);
			// 
			// pgServerGroup
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.radioGroup,
																		  this.radioServer,
																		  this.label1,
																		  this.listServer,
																		  this.cboServerGroup,
																		  this.lblPageImage,
																		  this.lblPageLongTitle,
																		  this.lblPageShortTitle,
																		  this.label2,
																		  this.lblPageDescription,
																		  this.label3,
																		  this.radioEnterprise});
			this.Name = "pgServerGroup";
			this.Size = new System.Drawing.Size(392, 256);
			this.ResumeLayout(false);

		}
		#endregion

		private void lblPageDescription_Click(object sender, System.EventArgs e)
		{
		
		}

		private void cboServerGroup_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			populateServers();
		}

		private void populateServers()
		{

			// Falls back to the first group so there is always a selection to load servers from.
			if (cboServerGroup.Items.Count > 0 && cboServerGroup.SelectedIndex < 0)
			{
				cboServerGroup.BeginUpdate();
				cboServerGroup.SelectedIndex = 0;
				cboServerGroup.EndUpdate();
				cboServerGroup.Refresh();
			}

			// Only server mode reloads the list. A failed lookup is swallowed and leaves the
			// list empty.
			if (radioServer.Checked)
			{
				listServer.BeginUpdate();
				listServer.ClearSelected();
				try
				{
					ServerGroupSummary sgs = (ServerGroupSummary) cboServerGroup.SelectedItem;
					ServerGroup sg = m_sess.GetServerGroup(sgs.serverGroupId);
					listServer.DataSource = new ArrayList(sg.servers);
					listServer.DisplayMember = "name";
					listServer.ValueMember = "serverId";
				}
				catch (Exception)
				{
					listServer.DataSource = null;
				}
				listServer.EndUpdate();
			}
			checkReadyState();
			updateUIState();
		}

		public override bool Validate(object busObject)
		{
			// The base result is ignored, and this method always returns true. Enterprise leaves
			// serverGroupId and serverId as they were; group mode updates only serverGroupId.
			base.Validate (busObject);
			ReportInfo reportInfo = busObject as ReportInfo;
			if (radioEnterprise.Checked)
			{
				reportInfo.isServerGroup = 2;
			}
			else
			{
				if (radioGroup.Checked)
					reportInfo.isServerGroup = 1;
				else if (radioServer.Checked)
					reportInfo.isServerGroup = 0;
				reportInfo.serverGroupId = (int)cboServerGroup.SelectedValue;
				if (reportInfo.isServerGroup == 0)
					reportInfo.serverId = (int)listServer.SelectedValue;
			}
			return true;
		}

		private void radioGroup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires when the button is cleared. radioServer has no handler, so switching to
			// Server relies on this handler or the Enterprise one to reload the list.
			populateServers();
			updateUIState();
		}


		private void updateUIState()
		{
			if (radioEnterprise.Checked)
			{
				cboServerGroup.Enabled = false;
				listServer.Enabled = false;
			}
			else
			{
				cboServerGroup.Enabled = true;
				listServer.Enabled = radioServer.Checked;

				if (listServer.Enabled) 
				{
					listServer.Focus();
				}
				else 
				{
					listServer.ClearSelected();
					cboServerGroup.Focus();
				}
			}
		}

		private void checkReadyState()
		{
			bool wasReady = IsReady;

			if (radioEnterprise.Checked) 
			{
				mIsReady = true;
			}
			else
			{
				// Enterprise needs nothing selected; group mode needs a group, and server mode
				// also needs a server.
				mIsReady = cboServerGroup.Items.Count > 0 && cboServerGroup.SelectedIndex >= 0;

				if (radioServer.Checked) 
				{
					mIsReady = IsReady && listServer.Items.Count > 0 && listServer.SelectedIndex >= 0;
				}
			}

			if (wasReady != IsReady) 
			{
				FireReadyStateChangedEvent();
			}

		}

		private void radioEnterprise_CheckedChanged(object sender, System.EventArgs e)
		{
			populateServers();
			updateUIState();
		}

	}
}
