using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ManagementConsole.Administrators
{ 
	/// <summary>
	/// First page of the reset-administrators wizard: the OLE DB connection string of the
	/// management database, typed in or read from a data link (.udl) file. Next opens the
	/// connection on the wizard's local session, which the groups page then reads and writes.
	/// </summary>
	public class pgDbConnection : PageControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtConnectionString;
		private System.Windows.Forms.Button cmdBrowse;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by the wizard before the page is shown.
		/// </summary>
		public LocalManagementSession session;

		public pgDbConnection()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		/// <summary>
		/// Opens the connection; on failure the error is shown and the wizard stays on this page.
		/// </summary>
		public override bool Validate(Object busObj)
		{
			try
			{
				session.GetConnection(txtConnectionString.Text.Trim());
			}
			catch (Exception e)
			{
				MessageManager.DisplayError(new MCException(e));
				return false;
			}
			return true;
		}

		/// <summary>
		/// A data link file keeps the connection string on its third line.
		/// </summary>
		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Data Link Files (*.udl)|*.udl|All files (*.*)|*.*";
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			try
			{
				string[] lines = File.ReadAllLines(dlg.FileName);
				if (lines.Length >= 3)
					txtConnectionString.Text = lines[2].Trim();
			}
			catch (Exception ex)
			{
				MessageManager.DisplayError(new MCException(ex));
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtConnectionString = new System.Windows.Forms.TextBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Database";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Management Database";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify the connection to the DallaDex management database. ";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Connection string (OLE DB), or browse for the data link (.udl) file the management server uses:";
			// 
			// txtConnectionString
			// 
			this.txtConnectionString.Location = new System.Drawing.Point(8, 88);
			this.txtConnectionString.Multiline = true;
			this.txtConnectionString.Name = "txtConnectionString";
			this.txtConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtConnectionString.Size = new System.Drawing.Size(328, 104);
			this.txtConnectionString.TabIndex = 1;
			this.txtConnectionString.Text = "";
			this.txtConnectionString.TextChanged += new System.EventHandler(this.OnCtrlValueChanged);
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Location = new System.Drawing.Point(261, 200);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.TabIndex = 2;
			this.cmdBrowse.Text = "&Browse...";
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// pgDbConnection
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtConnectionString);
			this.Controls.Add(this.cmdBrowse);
			this.Name = "pgDbConnection";
			this.Size = new System.Drawing.Size(344, 272);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.txtConnectionString, 0);
			this.Controls.SetChildIndex(this.cmdBrowse, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
