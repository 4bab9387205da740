using System;
using ManagementConsole;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.FileTypes
{
	/// <summary>
	/// Wizard page for a new file extension and its file type.
	/// </summary>
	public class pgNewAssociation : PageControl, IComparer
	{
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textExt;
        private System.Windows.Forms.RadioButton radioNew;
        private System.Windows.Forms.TextBox textFileTypeName;
        private System.Windows.Forms.RadioButton radioLink;
        private System.Windows.Forms.ComboBox comboFileType;
        /// <summary>
        /// Kept from Init because the file type list and the lookup in Validate both query the
        /// server after the page is built.
        /// </summary>
        private ManagementSession m_session;

		public pgNewAssociation()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            AddAssociation(textExt, typeof(FileAssociationNewWrap), "name");
            lblPageImage.Image = ManagementSnapIn.GetDallaDexImage(DallaDexImageSize.Large, DallaDexImageIndex.FileType);
		}

		public override void Init (ManagementSession session, object busObject, ErrorProvider err_provider)
		{
			m_session = session;
			base.Init (session, busObject, err_provider);

            // Check if already ready (must be done after fields are initialized).
            CheckReadyState();
		}


		/// <summary>
		/// Two modes: a new file type built from the typed name, or a link to an existing file type
		/// that must not already carry this extension.
		/// </summary>
		public override bool Validate(object busObj)
		{
			bool valid = base.Validate (busObj);

			if (!valid)
			{
				//Check for illegal characters in the file extension.
				if (mErrProvider.GetError(textExt).Length > 0)
					mErrProvider.SetError(textExt, "The value cannot contain any of the following characters: . \\ / : * ? \" < > |");


				return false;
			}

			// Link the file type with the file extension.
			FileAssociationNewWrap wrap = busObj as FileAssociationNewWrap;

			DallaDex.Management.BusinessObjects.FileType selFileType = null;
			if (this.radioNew.Checked)
			{
				selFileType = new DallaDex.Management.BusinessObjects.FileType();

				string ftName = this.textFileTypeName.Text;
				// A blank description defaults to the extension plus " Files", e.g. "abc" becomes
				// "abc Files".
				if ((ftName == null) || (ftName.Length == 0))	//If the FileType's name field is empty, default it to the file extension name with " Files".
					ftName = this.textExt.Text + " Files";
				
				selFileType.name = ftName;
				// The ProgID follows the form DallaDex.<ext>.File, e.g. "DallaDex.abc.File".
				selFileType.progId = @"DallaDex." + textExt.Text + @".File";
				wrap.fileType = selFileType;
			}
			else
			{
				// SelectedValue is a fileTypeId, since ValueMember is set to "fileTypeId" in
				// PopulateFileTypes.
				wrap.fileTypeId = (int)this.comboFileType.SelectedValue;

				//If the file type property has not be set (nor has the file type id been retrieved based on the file name), set it.
				if ((wrap.fileType == null) || (wrap.fileType.id != wrap.fileTypeId))
				{
					selFileType = m_session.GetFileType(wrap.fileTypeId);

					DallaDex.Management.BusinessObjects.FileExtension[] exts = selFileType.fileExtensions;
					if (exts != null)
					{
						foreach (DallaDex.Management.BusinessObjects.FileExtension fileExt in exts)
						{
							// Names are compared case-insensitively, so "DOC" and "doc" count as
							// the same extension.
							if (fileExt.name.ToLower().Equals(wrap.name.ToLower()))
							{
								ManagementConsole.MessageManager.DisplayError(@"An extension with the same name is already linked with the specified File type.");

								return false;
							}
						}
					}

					wrap.fileType = selFileType;
				}
			}

			return valid;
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
			this.label1 = new System.Windows.Forms.Label();
			this.textExt = new System.Windows.Forms.TextBox();
			this.radioNew = new System.Windows.Forms.RadioButton();
			this.textFileTypeName = new System.Windows.Forms.TextBox();
			this.radioLink = new System.Windows.Forms.RadioButton();
			this.comboFileType = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPageShortTitle
			// 
			this.lblPageShortTitle.Name = "lblPageShortTitle";
			this.lblPageShortTitle.Text = "New File Type Association";
			// 
			// lblPageLongTitle
			// 
			this.lblPageLongTitle.Name = "lblPageLongTitle";
			this.lblPageLongTitle.Text = "General";
			// 
			// lblPageDescription
			// 
			this.lblPageDescription.Name = "lblPageDescription";
			this.lblPageDescription.Text = "Please specify the new extension name and file type information.";

			// 
			// lblPageImage
			// 
			this.lblPageImage.Name = "lblPageImage";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Text = "&Extension:";
			// 
			// textExt
			// 
			this.textExt.Location = new System.Drawing.Point(16, 32);
			this.textExt.Name = "textExt";
			this.textExt.Size = new System.Drawing.Size(176, 20);
			this.textExt.TabIndex = 5;
			this.textExt.Text = "";
			this.textExt.TextChanged += new System.EventHandler(this.textExt_TextChanged);
			// 
			// radioNew
			// 
			this.radioNew.Checked = true;
			this.radioNew.Location = new System.Drawing.Point(16, 24);
			this.radioNew.Name = "radioNew";
			this.radioNew.Size = new System.Drawing.Size(256, 24);
			this.radioNew.TabIndex = 6;
			this.radioNew.TabStop = true;
			this.radioNew.Text = "&Create a new file type with this description:";
			// 
			// textFileTypeName
			// 
			this.textFileTypeName.Location = new System.Drawing.Point(32, 48);
			this.textFileTypeName.MaxLength = 64;
			this.textFileTypeName.Name = "textFileTypeName";
			this.textFileTypeName.Size = new System.Drawing.Size(280, 20);
			this.textFileTypeName.TabIndex = 7;
			this.textFileTypeName.Text = "";
			this.textFileTypeName.TextChanged += new System.EventHandler(this.textFileTypeName_TextChanged);
			// 
			// radioLink
			// 
			this.radioLink.Location = new System.Drawing.Point(16, 72);
			this.radioLink.Name = "radioLink";
			this.radioLink.Size = new System.Drawing.Size(256, 24);
			this.radioLink.TabIndex = 8;
			this.radioLink.Text = "&Link this extension with an existing file type:";
			this.radioLink.CheckedChanged += new System.EventHandler(this.radioLink_CheckedChanged);
			// 
			// comboFileType
			// 
			this.comboFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFileType.Enabled = false;
			this.comboFileType.Location = new System.Drawing.Point(32, 96);
			this.comboFileType.Name = "comboFileType";
			this.comboFileType.Size = new System.Drawing.Size(280, 22);
			this.comboFileType.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioNew);
			this.groupBox1.Controls.Add(this.textFileTypeName);
			this.groupBox1.Controls.Add(this.radioLink);
			this.groupBox1.Controls.Add(this.comboFileType);
			this.groupBox1.Location = new System.Drawing.Point(16, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 136);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "File Type";
			// 
			// pgNewAssociation
			// 
			this.Controls.Add(this.textExt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Name = "pgNewAssociation";
			this.Size = new System.Drawing.Size(392, 232);
			this.Load += new System.EventHandler(this.pgNewAssociation_Load);
			this.Controls.SetChildIndex(this.lblPageImage, 0);
			this.Controls.SetChildIndex(this.lblPageDescription, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
			this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.textExt, 0);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void pgNewAssociation_Load(object sender, System.EventArgs e)
        {
       
        }

		private void radioLink_CheckedChanged(object sender, System.EventArgs e)
		{
			//If the user chooses to link with an existing file type, populate the file types in the options list.
			if (this.radioLink.Checked && this.comboFileType.DataSource == null)
			{
				try
				{
					PopulateFileTypes();	//Populate the object array with file extension information.

					// Picks the first entry so the ready check sees a choice. With an empty list
					// SelectedIndex stays -1, so the page stays not ready.
					if (this.comboFileType.Items.Count > 0)
						this.comboFileType.SelectedIndex = 0;
				}
				catch(Exception ex)
				{
					ManagementConsole.MessageManager.DisplayError(@"Unable to retrieve the list of file types: " + ex.Message);
				}	
			}

			this.textFileTypeName.Enabled = this.radioNew.Checked;
			this.comboFileType.Enabled = this.radioLink.Checked;

			CheckReadyState();
		}

		private void PopulateFileTypes()
		{
			// The list holds one row per association, so one file type can show up many times; the
			// loop below keeps the first row for each fileTypeId.
			ArrayList fileAssociations = m_session.GetFileAssociationList(false);	//Get the list of standard and built-in file types.

			ArrayList fileTypeIds = new ArrayList(fileAssociations.Count);
			ArrayList sortedFltypes = new ArrayList(fileAssociations.Count);	//Create a new array empty for now.

			//Get a list of all file types.
			foreach (DallaDex.Management.BusinessObjects.FileAssociation fileAssoc in fileAssociations)
			{
				//Avoid duplicate file types.
				if (!fileTypeIds.Contains(fileAssoc.fileTypeId))
				{
					fileTypeIds.Add(fileAssoc.fileTypeId);
					sortedFltypes.Add(fileAssoc);
				}
			}

			//Sort the list.
			sortedFltypes.Sort(0, sortedFltypes.Count, this);

			// DataSource is set before ValueMember and DisplayMember, and radioLink_CheckedChanged
			// relies on a non-null DataSource to know the list is already filled.
			this.comboFileType.DataSource = sortedFltypes;
			this.comboFileType.ValueMember = "fileTypeId";
			this.comboFileType.DisplayMember = "fileTypeName";	//Default to file name or extension.
		}

		/// <summary>
		/// Orders associations by fileTypeName, ignoring case. Any pair that is not two
		/// FileAssociation objects counts as equal.
		/// </summary>
		public int Compare(object x, object y)
		{
			if ((x is DallaDex.Management.BusinessObjects.FileAssociation) && (y is DallaDex.Management.BusinessObjects.FileAssociation))
			{
				DallaDex.Management.BusinessObjects.FileAssociation assoc1 = x as DallaDex.Management.BusinessObjects.FileAssociation;
				DallaDex.Management.BusinessObjects.FileAssociation assoc2 = y as DallaDex.Management.BusinessObjects.FileAssociation;

				return CaseInsensitiveComparer.Default.Compare(assoc1.fileTypeName, assoc2.fileTypeName);
			}

			return 0;
		}

		private void textFileTypeName_TextChanged(object sender, System.EventArgs e)
		{
			CheckReadyState();
		}

        /// <summary>
        /// Ready needs an extension, plus either a description in new mode or a selected file type
        /// in link mode. The event fires only when the state actually changes.
        /// </summary>
        private void CheckReadyState()
        {
            bool currentReadyState = IsReady;

			if ((this.textExt.Text == null) || (this.textExt.Text.Length == 0) ||
				(this.radioNew.Checked && (this.textFileTypeName.Text.Length == 0)) ||
				(radioLink.Checked && (this.comboFileType.SelectedIndex == -1)))
				mIsReady = false;
			else
				mIsReady = true;

            if (currentReadyState != IsReady)
            {
                FireReadyStateChangedEvent();
            }
        }

		private void textExt_TextChanged(object sender, System.EventArgs e)
		{
			//Prepopulate the new file type name to match the extension.
			if (this.radioNew.Checked)
			{
				// Keeps the description in step with the extension, e.g. typing "abc" gives "abc
				// Files"; an empty extension leaves it empty.
				this.textFileTypeName.Text = this.textExt.Text;

				if (textExt.Text.Length > 0)
					textFileTypeName.Text += " Files";
			}

			CheckReadyState();
		}
    }
}
