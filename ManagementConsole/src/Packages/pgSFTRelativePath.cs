/*
 * Turns the full file path chosen on the package wizard page into a path relative to one of the
 * servers' content roots, and stores it as the package's first version file. The constructor
 * collects the distinct content roots of every server in every server group once. Init then strips
 * the first root that prefixes m_mcSFTPath. The m_bCalcRelPath flag is set by the wizard page and
 * cleared by any edit here, and it decides whether Init recomputes the path or shows the stored
 * value.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Packages
{
	public class pgSFTRelativePath : PageControl
	{
		private ArrayList contentRootList = new ArrayList();
		private System.Windows.Forms.Label lblSFTRelPath;
		private System.Windows.Forms.TextBox textBox1;
		private ManagedPackage m_package;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Full path written by the wizard page; it stays null until that page's box first gets
		/// text.
		/// </summary>
		public string m_mcSFTPath;
		public bool m_bCalcRelPath;


		public pgSFTRelativePath(ManagementSession session)
		{
			InitializeComponent();
			m_bCalcRelPath = false;
			this.lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.Package);

            this.mRequiredCtrols.Add(textBox1);
			textBox1.TextChanged += new EventHandler(OnTextChanged);

			// Gather ServerGroupSummary information from the ServerGroupSummaryList.
			Hashtable summaryList = session.GetServerGroupSummaryList(false);
			ArrayList summaries = new ArrayList(summaryList.Values);
			foreach (ServerGroupSummary sgSummary in summaries)
			{
				// Verify the ServerGroupSummary is not null.
				if (sgSummary != null)
				{
					// Retrieve the ServerGroup object representing this ServerGroupSummary.
					ServerGroup serverGroup = session.GetServerGroup(sgSummary.serverGroupId);
					if (serverGroup != null)
					{
						// Iterate through each server in this ServerGroup.
						foreach (ServerSummary s in serverGroup.servers)
						{
							// Verify the ServerSummary is not null.
							if (s != null)
							{
								// Check to see if the ServerSummary ContentRoot has already been added to the list.
								if (!contentRootList.Contains(s.rootPath))
								{
									// Add the server ContentRoot to the list.
									contentRootList.Add(s.rootPath);
								}
							}
						} // end for each server in this serverGroup
					} // end if serverGroup is not null
				} // end if serverGroupSummary is not null
			} // end for each serverGroupSummary
		}

		public override void Init(ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			// m_package must be set before textBox1.Text is assigned, because each assignment
			// raises OnTextChanged, which writes into m_package.
			m_package = (ManagedPackage)busObject;

			if (!m_bCalcRelPath)
			{
				textBox1.Text = m_package.versions[0].belvofenFile;
				EnableAssociation(textBox1);
			}
			else
			{
				if (m_mcSFTPath == null)
				{
					return;
				}

				textBox1.Text = "";
				foreach(string contentRoot in contentRootList)
				{
					// Roots are tried in collection order, and the first one the path starts with
					// (ignoring case) and that ends at a separator wins. Example: for path D:\Content\apps\a.sft and root D:\Content,
					// startToCut is 10, the backslash at index 10 moves it to 11, and the result
					// is apps\a.sft. If no root matches, the box stays empty.
					int comparedIndex = m_mcSFTPath.IndexOf(contentRoot, 0, StringComparison.OrdinalIgnoreCase);
					if( comparedIndex == 0 && m_mcSFTPath.Length > contentRoot.Length &&
						(contentRoot.EndsWith("\\") || contentRoot.EndsWith("/") ||
						 m_mcSFTPath[contentRoot.Length] == '\\' || m_mcSFTPath[contentRoot.Length] == '/') )
					{
						int startToCut = contentRoot.Length;
						if (m_mcSFTPath[startToCut] == '\\')
						{
							++startToCut;
						}

						ManagedPackage packageCopy = (ManagedPackage)busObject;
						packageCopy.versions[0].belvofenFile = m_mcSFTPath.Substring(startToCut);

						textBox1.Text = packageCopy.versions[0].belvofenFile;
						EnableAssociation(textBox1);
						break;
					}
				}
				
				base.Init(session, busObject, err_provider);
			}

			
		}

		private void OnTextChanged(Object sender, EventArgs e)
		{
			if(this.textBox1.Text != null && this.textBox1.Text.Trim().Length != 0)
			{
				DisableAssociation(textBox1);
				m_package.versions[0].belvofenFile = textBox1.Text;
			}
			else
			{
				EnableAssociation(textBox1);
			}

			// The flag is cleared after every edit, including Init's own assignments, so a later
			// Init keeps the stored value until the wizard page changes the path again.
			m_bCalcRelPath = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region	Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblSFTRelPath = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblPageShortTitle (from base class PageControl)
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Size = new System.Drawing.Size(192, 16);
			this.lblPageShortTitle.Text = "Belvofen File Relative Path";
			// 
			// lblPageLongTitle (from base class PageControl)
			// 
			this.lblPageLongTitle.Location = new System.Drawing.Point(24, 40);
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Size = new System.Drawing.Size(152, 16);
			this.lblPageLongTitle.Text = "Enter Relative Path for Belvofen File";
			// 
			// lblPageDescription (from base class PageControl)
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Size = new System.Drawing.Size(464, 24);
			this.lblPageDescription.Text = "To ensure access to the file provide a path relative to the Server Content Root.";
			// 
			// lblPageImage (from base class PageControl)
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// lblSFTRelPath
			// 
			this.lblSFTRelPath.Location = new System.Drawing.Point(0, 40);
			this.lblSFTRelPath.Name = "lblSFTRelPath";
			this.lblSFTRelPath.Size = new System.Drawing.Size(192, 16);
			this.lblSFTRelPath.TabIndex = 4;
			this.lblSFTRelPath.Text = "Relative path for Belvofen File:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(0, 56);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(352, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "";
			// 
			// pgSFTRelativePath
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.textBox1,
																		  this.lblSFTRelPath});
			this.Name = "pgSFTRelativePath";
			this.Size = new System.Drawing.Size(480, 128);
			this.Controls.SetChildIndex(this.lblSFTRelPath, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.textBox1, 0);
			this.ResumeLayout(false);

		}
		#endregion
		
	}
}
