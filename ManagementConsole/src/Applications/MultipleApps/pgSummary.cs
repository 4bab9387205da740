/*
 * Builds a read-only rich-text summary from an array holding the selected applications and a table
 * of packages. It appends sections in a fixed order: new file extensions that clash with existing
 * associations in the session, packages marked as added, every application with its version, and
 * closing instructions followed by each application's OSD and icon paths. The hidden labels act
 * only as templates that supply each heading's text and font. Each heading is written in its
 * label's font, and the font is switched back to the page font before the body lines.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Applications.MultipleApps
{
	public class pgSummary : PageControl
	{
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label lblConflict;
		private System.Windows.Forms.Label lblCreatePackage;
		private System.Windows.Forms.Label lblCreateApplication;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblNextSteps;
		private System.Windows.Forms.Label lblEnsure;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public pgSummary()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Expects busObject to be an object[] with the ApplicationSelection at index 0 and a
		/// Hashtable of packages at index 1. Clear comes first, so each call rebuilds the whole
		/// summary rather than adding to it.
		/// </summary>
		public override void Init(ManagementSession session, object busObject, System.Windows.Forms.ErrorProvider err_provider)
		{
			object[] list = busObject as object[];

			ApplicationSelection busObj = list[0] as ApplicationSelection;
			Hashtable packageTable = list[1] as Hashtable;

			richTextBox1.Clear();

			//
			// get the list of file extensions and see if there are any conflicts
			//
			ArrayList fileAssociationList = session.GetFileAssociationList( false );
			// Only non-empty extension names from the existing associations are kept, so entries
			// with a null or blank name can never produce a conflict.
			ArrayList allFileExtensions = new ArrayList(fileAssociationList.Count);
			foreach( FileAssociation fa in fileAssociationList )
			{
				if ( ( fa.fileExtName != null ) && ( fa.fileExtName.Length > 0 ) )
					allFileExtensions.Add( fa.fileExtName );
			}

			//
			// check each app for conflicts
			//
			ArrayList conflicts = new ArrayList(fileAssociationList.Count);
			foreach( ManagedApp app in busObj.apps )
			{
				if ( app.fileTypes == null )
					continue;

				foreach( FileType fileType in app.fileTypes )
				{
					if ( fileType.fileExtensions == null )
						continue;

					// Each extension of each application is checked on its own, so one extension
					// used by two selected applications gives two lines. ArrayList.Contains uses
					// string equality, so the match is case-sensitive. For example, an existing
					// ".doc" and an application "Editor" declaring ".doc" records
					// ".doc<TAB>Editor".
					foreach( FileExtension fileExt in fileType.fileExtensions )
					{
						//
						// check if this extension is already used by somebody else
						//
						if ( allFileExtensions.Contains( fileExt.name ) )
						{
							String conflict = fileExt.name + "\t" + app.name;
							conflicts.Add( conflict );
						}
					}
				}
			}

			// The conflict section appears only when at least one clash was found. The heading is
			// followed by a line holding a single space in the page font, which separates it from
			// the list.
			if ( conflicts.Count > 0 )
			{
				//
				// there are conflicts, so present that list first, starting with the text from the header
				//
				richTextBox1.SelectionFont = this.lblConflict.Font;
				// With nothing selected, setting SelectedText inserts at the caret. The
				// SelectionFont set just before applies to the inserted text, so each font must be
				// set before the text it styles.
				richTextBox1.SelectedText = this.lblConflict.Text;
				richTextBox1.SelectedText = "\n";

				richTextBox1.SelectionFont = this.Font;
				richTextBox1.SelectedText = " \n";

				foreach( string conflict in conflicts )
				{
					richTextBox1.SelectedText = conflict + "\n";
				}

				richTextBox1.SelectedText = " \n";
			}

			//
			// Now list the packages that will be added.
			//
			conflicts.Clear();

			// The list is reused here to hold the names of packages whose isAdded() is true.
			// Hashtable enumeration order is not defined, so the printed order may differ from the
			// order in which packages were added.
			foreach( DictionaryEntry entry in packageTable )
			{
				ManagedPackage package = entry.Value as ManagedPackage;
				if ( package.isAdded() )
				{
					conflicts.Add( package.name1 );
				}
			}

			if ( conflicts.Count > 0 )
			{
				richTextBox1.SelectionFont = this.lblCreatePackage.Font;
				richTextBox1.SelectedText = this.lblCreatePackage.Text;
				richTextBox1.SelectedText = "\n";

				richTextBox1.SelectionFont = this.Font;
				richTextBox1.SelectedText = " \n";

				foreach( string conflict in conflicts )
				{
					richTextBox1.SelectedText = conflict + "\n";
				}

				richTextBox1.SelectedText = " \n";
			}

			//
			// Now list the applications that will be added.
			//
			this.richTextBox1.SelectionFont = lblCreateApplication.Font;
			// Unlike the two sections above, this heading is always written, even when there are
			// no applications to list.
			this.richTextBox1.SelectedText = lblCreateApplication.Text;
			this.richTextBox1.SelectedText = "\n";

			this.richTextBox1.SelectionFont = this.Font;

			// Each line is the name followed directly by the version in parentheses, with no
			// space: "Editor" with version "2.0" prints "Editor(2.0)".
			foreach ( ManagedApp app in busObj.apps )
				this.richTextBox1.SelectedText = app.name + "(" + app.version + ")\n";

			this.richTextBox1.SelectedText = "\n";

			//
			// now give the next steps
			//
			this.richTextBox1.SelectionFont = lblNextSteps.Font;
			this.richTextBox1.SelectedText = lblNextSteps.Text;
			this.richTextBox1.SelectedText = "\n";

			// lblEnsure is given no font of its own in the designer, so this text takes the font
			// it inherits rather than the bold heading font.
			this.richTextBox1.SelectionFont = lblEnsure.Font;
			this.richTextBox1.SelectedText = this.lblEnsure.Text;
			this.richTextBox1.SelectedText = "\n";
			this.richTextBox1.SelectionFont = this.Font;

			// Writes two lines per application, the OSD file and then the icon path, in the same
			// order as the application list above.
			foreach ( ManagedApp app in busObj.apps )
			{
				this.richTextBox1.SelectedText = app.osdFile + "\n";
				this.richTextBox1.SelectedText = app.iconPath + "\n";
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.lblConflict = new System.Windows.Forms.Label();
			this.lblCreatePackage = new System.Windows.Forms.Label();
			this.lblCreateApplication = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblNextSteps = new System.Windows.Forms.Label();
			this.lblEnsure = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "Summary";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please review the following application creation summary.";
			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox1.Location = new System.Drawing.Point(8, 8);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(376, 240);
			this.richTextBox1.TabIndex = 4;
			this.richTextBox1.Text = "";
			// 
			// lblConflict
			// 
			this.lblConflict.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConflict.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblConflict.Location = new System.Drawing.Point(16, 8);
			this.lblConflict.Name = "lblConflict";
			this.lblConflict.Size = new System.Drawing.Size(344, 56);
			this.lblConflict.TabIndex = 5;
			this.lblConflict.Text = "The following file extensions are already associated with other applications.  Pl" +
				"ease review the list and ensure that access permissions are setup so that users " +
				"do not encounter file association conflicts:";
			this.lblConflict.Visible = false;
			// 
			// lblCreatePackage
			// 
			this.lblCreatePackage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCreatePackage.Location = new System.Drawing.Point(16, 80);
			this.lblCreatePackage.Name = "lblCreatePackage";
			this.lblCreatePackage.Size = new System.Drawing.Size(280, 23);
			this.lblCreatePackage.TabIndex = 6;
			this.lblCreatePackage.Text = "Setup to create the following Packages:";
			this.lblCreatePackage.Visible = false;
			// 
			// lblCreateApplication
			// 
			this.lblCreateApplication.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCreateApplication.Location = new System.Drawing.Point(16, 120);
			this.lblCreateApplication.Name = "lblCreateApplication";
			this.lblCreateApplication.Size = new System.Drawing.Size(280, 23);
			this.lblCreateApplication.TabIndex = 6;
			this.lblCreateApplication.Text = "Setup to create the following Applications:";
			this.lblCreateApplication.Visible = false;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(280, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Setup to create the following Applications:";
			// 
			// lblNextSteps
			// 
			this.lblNextSteps.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNextSteps.Location = new System.Drawing.Point(16, 160);
			this.lblNextSteps.Name = "lblNextSteps";
			this.lblNextSteps.Size = new System.Drawing.Size(280, 23);
			this.lblNextSteps.TabIndex = 6;
			this.lblNextSteps.Text = "Next Steps:";
			this.lblNextSteps.Visible = false;
			// 
			// lblEnsure
			// 
			this.lblEnsure.Location = new System.Drawing.Point(16, 184);
			this.lblEnsure.Name = "lblEnsure";
			this.lblEnsure.Size = new System.Drawing.Size(360, 56);
			this.lblEnsure.TabIndex = 7;
			this.lblEnsure.Text = "Ensure that the belvofen files are copied to the contents directory of the Soft" +
				"Grid Virtual Application Servers.  Also ensure that permissions are setup so tha" +
				"t all DallaDex Clients can access the following OSD and Icon files: ";
			this.lblEnsure.Visible = false;
			// 
			// pgSummary
			// 
			this.Controls.Add(this.lblEnsure);
			this.Controls.Add(this.lblNextSteps);
			this.Controls.Add(this.lblCreateApplication);
			this.Controls.Add(this.lblCreatePackage);
			this.Controls.Add(this.lblConflict);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.label1);
			this.Name = "pgSummary";
			this.Size = new System.Drawing.Size(392, 256);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.richTextBox1, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblConflict, 0);
			this.Controls.SetChildIndex(this.lblCreatePackage, 0);
			this.Controls.SetChildIndex(this.lblCreateApplication, 0);
			this.Controls.SetChildIndex(this.lblNextSteps, 0);
			this.Controls.SetChildIndex(this.lblEnsure, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
