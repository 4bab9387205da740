/*
 * Fills a read-only text box with copy instructions for a package's file, one entry per server in
 * each server group the session returns. Init does all the work and replaces the designer's sample
 * text in InitializeComponent.
 */
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using DallaDex.Management.BusinessObjects;
using Microsoft.ManagementConsole;

namespace ManagementConsole.Packages
{
	public class pgPckSummary: PageControl
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.ComponentModel.IContainer components = null;

		public pgPckSummary()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// The cast throws InvalidCastException if busObject is not a ManagedPackage.
			ManagedPackage package = (ManagedPackage) busObject;

			// Assigning here resets the text; every later line appends to it.
			textBox1.Text = "Next Step:\r\n\r\nEnsure the Belvofen File is copied to following locations:\r\n\r\n";

			Hashtable servergroups = session.GetServerGroupSummaryList(false);
			// The groups come from a Hashtable's values, so their order is not fixed.
			ArrayList list = new ArrayList(servergroups.Values);
			foreach (ServerGroupSummary grp in list)
			{
				if (grp == null)
					continue;

				// Summaries whose full group cannot be loaded are skipped.
				ServerGroup sg = session.GetServerGroup(grp.serverGroupId);
				if (sg == null)
					continue;
				
				foreach (ServerSummary server in sg.servers)
				{
					if (server == null)
						continue;

					// Each server adds "host:", then an indented line with the root path and file
					// name, then a blank line, e.g. "SRV1:\r\n  D:\pkgs\a.dat\r\n\r\n".
					textBox1.Text += server.hostname;
					textBox1.Text += ":\r\n"; 
					textBox1.Text += "  ";
					textBox1.Text += server.rootPath;
					// An empty rootPath gets no separator. A backslash is added
					// only when the path lacks a trailing separator, so "D:\pkgs" becomes
					// "D:\pkgs\" while "D:\pkgs/" is kept.
					if ((server.rootPath.Length > 0) &&
						(server.rootPath[server.rootPath.Length - 1] != '\\') &&
						(server.rootPath[server.rootPath.Length - 1] != '/'))
					{
						textBox1.Text += "\\";
					}
					// Only the first version's file is listed; an empty versions list throws here.
					textBox1.Text += package.versions[0].belvofenFile;
					textBox1.Text += "\r\n\r\n";
				}
			}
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

		#region Required Method
		
		/// <summary> 
		/// Designer support - do not modify.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "Summary";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Summary";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please review the following package creation summary.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textBox1.Location = new System.Drawing.Point(8, 16);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(372, 224);
			this.textBox1.TabIndex = 5;
			this.textBox1.TabStop = false;
			this.textBox1.Text = "Next Step:Ensure that Belvofen File is copied to following locations:\\n\\n  DEVB" +
				"OX : \\\\devbox.example\\content\\Office\\Excel0623-3.syrevan\\n  SG-SERVER-1   : \\\\devb" +
				"ox.example\\content\\Office\\Excel0623-3.syrevan\\n  SG-SERVER-2   : \\\\devbox.example\\cont" +
				"ent\\Office\\Excel0623-3.syrevan";
			// 
			// pgPckSummary
			// 
			this.Controls.Add(this.textBox1);
			this.Name = "pgPckSummary";
			this.Size = new System.Drawing.Size(388, 256);
			this.Controls.SetChildIndex(this.textBox1, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
