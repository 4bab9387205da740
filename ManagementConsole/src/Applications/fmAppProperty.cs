/*
 * Builds the property dialog for one managed application. The parameterless constructor adds four
 * pages in a fixed order. The other two constructors chain to it, store the session and the app,
 * and put the app name into the title. Saving and reloading both go through the session.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications
{
	/// <summary>
	/// Summary description for AppProperty.
	/// </summary>
	public class fmAppProperty : PropertyDialog	{
		private System.ComponentModel.IContainer components;

		public fmAppProperty() {
			InitializeComponent();

			PageControl pg = new pgPropGeneral();
			m_alPages.Add(pg);
		 
			pg = new pgShortcuts();
			m_alPages.Add(pg);

            pg = new pgFileAssociations();
            m_alPages.Add(pg);

			pg = new pgAccessPermissions();
			m_alPages.Add(pg);
		}

		public fmAppProperty(ManagementSession session, ManagedApp app): this() {
			m_session = session;
			m_busobj = app;

			// Replace swaps every {obj} in the current title for the app name; a title without it
			// stays as it is.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.Text);
			Text = sb.Replace("{obj}", app.name).ToString();
		}

		/// <summary>
		/// The app is fetched before any state is set, so the title uses the stored name.
		/// </summary>
		public fmAppProperty(ManagementSession session, int app_id): this() {
			ManagedApp app = session.GetManagedApp(app_id);

			m_session = session;
			m_busobj = app;

			System.Text.StringBuilder sb = new System.Text.StringBuilder(this.Text);
			Text = sb.Replace("{obj}", app.name).ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fmAppProperty));
			this.mBottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mBottomPanel
			// 
			this.mBottomPanel.Location = new System.Drawing.Point(4, 135);
			this.mBottomPanel.Size = new System.Drawing.Size(258, 36);
			this.mBottomPanel.Visible = true;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Location = new System.Drawing.Point(2, 12);
			this.m_btnOK.Visible = true;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Location = new System.Drawing.Point(90, 12);
			this.m_btnCancel.Visible = true;
			// 
			// m_btnApply
			// 
			this.m_btnApply.Location = new System.Drawing.Point(178, 12);
			this.m_btnApply.Visible = true;
			// 
			// m_tabControl
			// 
			this.m_tabControl.ItemSize = new System.Drawing.Size(0, 18);
			this.m_tabControl.Size = new System.Drawing.Size(258, 131);
			this.m_tabControl.Visible = true;
			// 
			// m_imageList
			// 
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			// 
			// fmAppProperty
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(266, 175);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_tabControl,
																		  this.mBottomPanel});
			this.DockPadding.All = 4;
			this.Name = "fmAppProperty";
			this.mBottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override bool SubmitChanges() {
			ManagedApp mc = (ManagedApp)m_busobj;
			// Whatever ModifyManagedApp returns is passed straight back.
			return m_session.ModifyManagedApp(mc);
		}

		protected override bool ReloadBusObj() {
			// m_busobj is replaced by a fresh copy fetched by the current app's id, and the method
			// always returns true.
			int id = ((ManagedApp)m_busobj).appId;
			m_busobj = m_session.GetManagedApp(id);
			return true;
		}
	}
}
