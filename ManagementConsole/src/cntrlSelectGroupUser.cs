/*
 * A Windows Forms user control for browsing directory containers and picking one group or user
 * account, whose details it then writes back through reflection onto an edited object. The caller
 * assigns the PropertyInfo fields and then calls Init. Init stores the session and keeps the
 * object in Tag, seeds the breadcrumb list m_comboItems with a root domain, fills the list box and
 * shows the current values. Double-clicking a container extends the path, while the combo and up
 * button move back along it. Typing marks the control dirty and raises ValueChanged. Validate then
 * resolves the typed name through the session, writes the result onto Tag, or throws to stop the
 * save.
 */
using System;
using DallaDex.Management.BusinessObjects;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Collections;

namespace ManagementConsole
{
	public class cntrlSelectGroupUser : System.Windows.Forms.UserControl, ICustomControl
	{
		/// <summary>
		/// Switching modes clears the typed name, swaps the visible label and reloads the list for
		/// the selected container, so it shows groups or users to match. Setting the current value
		/// again returns early and keeps the typed text.
		/// </summary>
		public bool BrowseGroup
		{
			get { return m_browseGroup; }
			set
			{
				if (value == m_browseGroup)
				{
					return;
				}

				m_browseGroup = value;
				txtGroupRef.Text = "";
				lblGroup.Visible = m_browseGroup;
				lblUser.Visible = !m_browseGroup;

				AccountContainer domain = (cboLookIn.SelectedItem as AccountContainer);
				if (domain != null)
				{
				   PopulateListbox(domain);
				}
			}
		}

		/// <summary>
		/// Only casts the concrete session and forwards to the interface overload, which holds all
		/// the logic.
		/// </summary>
		public void Init(ManagementSession session , object busObj)
		{
			Init((IManagementSession)session, busObj);
		}

		/// <summary>
		/// Needs PropertyDomainId and at least one of PropertyGroupOrUserRef or PropertySamAccount
		/// assigned first. Any failure, including that one, is caught below and only shown in a
		/// message box. m_isDirty is cleared last in every case, because setting the text boxes
		/// here fires their TextChanged handlers, which set it.
		/// </summary>
		internal void Init(IManagementSession session, object busObj)
		{
			try
			{
                if (PropertyDomainId == null || ((PropertyGroupOrUserRef == null) && (PropertySamAccount == null)))
				{
                   throw new Exception("Must set property information for domainId, User or Group reference");
				}

				m_sess = session;
				Tag = busObj;

				// If no entry has a positive domainId, this freshly constructed container is still
				// used as the root with none of its fields set here.
				AccountContainer defaultDomain = new AccountContainer();
				Hashtable domains = m_sess.GetDomainList(false);
                if ((domains == null) || (domains.Count == 0))
                {
                    throw new Exception("No Account Authority was found for this DallaDex system.");
                }

                // Takes the first entry with a positive domainId in Hashtable enumeration order,
                // which is not a defined order.
                foreach(DictionaryEntry dde in domains)
                {
                    AccountAuthoritySummary adRes = (AccountAuthoritySummary) dde.Value;

                    // Start from Domain or Workgroup.
                    if ( adRes.domainId>0 )
                    {
                        defaultDomain.displayName = adRes.domainName;
                        defaultDomain.domainId = adRes.domainId;
                        break;
                    }
                }


				// m_comboItems is the breadcrumb path: index 0 is the root and each later entry is
				// a container below the one before it. Validate relies on index 0 being the search
				// root.
				m_comboItems.Clear();
				m_comboItems.Add(defaultDomain);
				// The list is filled before location is blanked below, so the session query gets
				// the container as the loop left it.
				PopulateListbox(defaultDomain);

				// Clear the first item location, so that we can see the full domain name
				// in the edit control.
				defaultDomain.location = "";
				txtDomain.Text = defaultDomain.displayName;

                
				// Populate the drop down combo
				cboLookIn.DataSource = m_comboItems;
				cboLookIn.ValueMember = "location";
				cboLookIn.DisplayMember = "displayName";

				// Select the last item in the drop down list.
				cboLookIn.SelectedIndex = m_comboItems.Count - 1;

				txtGroupRef.Text = "";
               
				// Display the uderlying group or user reference.
                // Always display SAM account if we have it. If GrouporUserRef is also available, 
                // it supplies the domain name.
                if (PropertySamAccount != null)
                {
                    object val = PropertySamAccount.GetValue(Tag, null);
                    if(val!=null)
                    {
                        string refValue = val.ToString();
                        txtGroupRef.Text = refValue;
                    }
                }

                if (PropertyGroupOrUserRef != null)
				{
					object val = PropertyGroupOrUserRef.GetValue(Tag, null);
					if(val!=null)
					{
						string refValue = val.ToString();
						txtDomain.Text = DomainNameFromPath(refValue);
					}
				}
            }
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}

			m_isDirty = false;
		}

		/// <summary>
		/// Asks the session for parent's child containers plus either groups or users, depending on
		/// BrowseGroup. It then rebinds the list box to the same reused m_listItems. Errors go to
		/// MessageManager rather than propagating.
		/// </summary>
		private void PopulateListbox(AccountContainer parent)
		{
			try
			{
				lstLookIn.BeginUpdate();

				lstLookIn.ClearSelected();

				AccountContainer[] childContainers;
				System.Collections.ICollection accounts;

				if (BrowseGroup)
				{
					AccountGroup[] groups;
					m_sess.GetGroups(parent, out childContainers, out groups);
					accounts = groups;
				}
				else
				{
					UserAccount[] users;
					m_sess.GetUsers(parent, out childContainers, out users);
					accounts = users;
				}

                m_listItems.Clear();

				// Containers are added before accounts, so they appear above them.
				// lstLookIn_DrawItem reads m_listItems by index, so the bound list and this field
				// must stay the same object.
				if((childContainers!=null) && (childContainers.Length > 0))
					m_listItems.AddRange(childContainers);
				if ((accounts != null) && (accounts.Count > 0))
					m_listItems.AddRange(accounts as ICollection);
				
				// Must reset the datasource first.
				lstLookIn.DataSource = null;
                lstLookIn.DataSource = m_listItems;
				lstLookIn.ValueMember = "location";
				lstLookIn.DisplayMember = "displayName";

			}
			catch(Exception e)
			{
				MessageManager.DisplayError(e.Message);
			}
			finally
			{
				lstLookIn.EndUpdate();
			}
		}

		/// <summary>
		/// Resolves the typed name to an account and writes it onto Tag. Failure is signalled by
		/// throwing a plain Exception, after any lookup message has been placed on the error
		/// provider, so the caller must catch it to cancel the save. Returns at once if neither
		/// text box changed since Init.
		/// </summary>
		public void Validate()
		{
			// Didn't change the value, we're done.
			if (m_isDirty == false)
			{
				return;
			}

			// Starting domain is the domain that we're loading from, make sure
            // that domain stayed the same, otherwise to search for the group we need
            // to search the entire tree.
			string oldDomain = ((AccountContainer)m_comboItems[0]).displayName;
			if (!txtDomain.Text.Equals(oldDomain))
			{
                // Lookup the new group
    			string lookupGroup = txtGroupRef.Text;
				string userPath = "WinNT://" + txtDomain.Text + "/" + lookupGroup;

				try
				{
					if (BrowseGroup)
					{
                        m_accountObject = m_sess.SearchGroup((AccountContainer)m_comboItems[0],userPath);
					}
					else
					{
                        m_accountObject = m_sess.SearchUser((AccountContainer) m_comboItems[0],userPath);
					}

					if (m_accountObject == null)
					{
						// Not-found is raised as MCException so the catch below shows it on the
						// name box like any other lookup error.
						throw new MCException(MCErrorCodes.ADObjectNotFound);
					}

                    // Verify that dom_name is in the trusted domain list.
                    string dom_name = txtDomain.Text;
                    // The trust check runs only after the account was found. If the user declines
                    // the prompt, the domain box is refocused and the save is stopped. That
                    // exception is not an MCException, so it leaves this method without touching
                    // the error provider.
                    bool trusted = VerifyDomainTrust(dom_name);
                    if (!trusted && !MessageManager.Confirm(MCResourceManager.TheManager.GetString("warn_untrusted_domain")))
                    {
                        txtDomain.Focus();
                        throw new Exception("");
                    }
				}
				catch (MCException e)
				{
					m_errorProvider.SetError(txtGroupRef,e.localizedMessage);
					throw new Exception("");
				}
			}
            else
			{
				// Search within the same domain, check if it has changed from
				// the last saved state.
				if (m_accountObject == null || (!m_accountObject.displayName.Equals(txtGroupRef.Text)))
				{
					// Reached when nothing was picked from the list, or the name box no longer
					// equals the picked account's displayName. List selection fills the box with
					// samName, so when samName and displayName differ, a search runs here as well.
					string userPath = txtGroupRef.Text;

                    try
					{
						if (BrowseGroup)
						{
                            m_accountObject = m_sess.SearchGroup((AccountContainer)m_comboItems[0], userPath);
						}
						else
						{
                            m_accountObject = m_sess.SearchUser( (AccountContainer)m_comboItems[0], userPath);
						}

						if (m_accountObject == null)
						{
							throw new MCException(MCErrorCodes.ADObjectNotFound);
						}
					}
					catch (MCException e)
					{
						m_errorProvider.SetError(txtGroupRef, e.localizedMessage);
						throw new Exception("");
					}
				}
			}

			// domainId is always written. The other three values are written only when their
			// PropertyInfo was supplied.
			PropertyDomainId.SetValue(Tag,m_accountObject.domainId,null);

            if (PropertyGroupOrUserRef != null)
            {
                PropertyGroupOrUserRef.SetValue(Tag,m_accountObject.location,null);
            }

            if (PropertyGroupOrUserName !=null)
            {
                PropertyGroupOrUserName.SetValue(Tag,m_accountObject.displayName,null);
            }

            if (PropertySamAccount != null)
            {
                PropertySamAccount.SetValue(Tag,m_accountObject.samName,null);
            }
		}


		/// <summary>
		/// Only the name box counts; an empty domain box alongside a typed name still reports a
		/// value.
		/// </summary>
		public bool IsNull()
		{
			return txtGroupRef.Text.Length < 1;
		}

		/// <summary>
		/// Raised on every change to either text box, including changes made by Init and by list
		/// selection.
		/// </summary>
		public event System.EventHandler ValueChanged;

		private System.Windows.Forms.Button cmdUpLevel;
		private System.Windows.Forms.ComboBox cboLookIn;
		private System.Windows.Forms.Label lblLookIn;
		private System.Windows.Forms.ListBox lstLookIn;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.TextBox txtGroupRef;
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.ImageList m_imageList;
		private System.Windows.Forms.ErrorProvider m_errorProvider;
		private System.Windows.Forms.ErrorProvider m_warningProvider;
		private System.ComponentModel.IContainer components;

		private IManagementSession m_sess;
		internal AccountObject m_accountObject = null;

		/// <summary>
		/// Capacities are starting sizes only; ArrayList grows past them.
		/// </summary>
		ArrayList m_comboItems = new ArrayList(8);
		ArrayList m_listItems = new ArrayList(64);
		/// <summary>
		/// Set by either text box changing and cleared only at the end of Init.
		/// </summary>
		internal bool m_isDirty = false;
		bool m_browseGroup = true;
		/// <summary>
		/// Reflection handles to properties of the object held in Tag. Init checks them, so they
		/// must be assigned before it is called.
		/// </summary>
		public System.Reflection.PropertyInfo PropertyDomainId = null;
		public System.Reflection.PropertyInfo PropertyGroupOrUserRef = null;
		public System.Reflection.PropertyInfo PropertyGroupOrUserName = null;
 		public System.Reflection.PropertyInfo PropertySamAccount = null;


		public cntrlSelectGroupUser()
		{

			InitializeComponent();
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		//Required method for Designer support - do not modify 
		//the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(cntrlSelectGroupUser));
			this.cmdUpLevel = new System.Windows.Forms.Button();
			this.cboLookIn = new System.Windows.Forms.ComboBox();
			this.lblLookIn = new System.Windows.Forms.Label();
			this.lstLookIn = new System.Windows.Forms.ListBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblGroup = new System.Windows.Forms.Label();
			this.txtGroupRef = new System.Windows.Forms.TextBox();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.lblUser = new System.Windows.Forms.Label();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_errorProvider = new System.Windows.Forms.ErrorProvider();
			this.m_warningProvider = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// cmdUpLevel
			// 
			this.cmdUpLevel.AccessibleDescription = resources.GetString("cmdUpLevel.AccessibleDescription");
			this.cmdUpLevel.AccessibleName = resources.GetString("cmdUpLevel.AccessibleName");
			this.cmdUpLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdUpLevel.Anchor")));
			this.cmdUpLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdUpLevel.BackgroundImage")));
			this.cmdUpLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdUpLevel.Dock")));
			this.cmdUpLevel.Enabled = ((bool)(resources.GetObject("cmdUpLevel.Enabled")));
			this.m_errorProvider.SetError(this.cmdUpLevel, resources.GetString("cmdUpLevel.Error"));
			this.m_warningProvider.SetError(this.cmdUpLevel, resources.GetString("cmdUpLevel.Error1"));
			this.cmdUpLevel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdUpLevel.FlatStyle")));
			this.cmdUpLevel.Font = ((System.Drawing.Font)(resources.GetObject("cmdUpLevel.Font")));
			this.m_warningProvider.SetIconAlignment(this.cmdUpLevel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdUpLevel.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.cmdUpLevel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdUpLevel.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.cmdUpLevel, ((int)(resources.GetObject("cmdUpLevel.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.cmdUpLevel, ((int)(resources.GetObject("cmdUpLevel.IconPadding1"))));
			this.cmdUpLevel.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpLevel.Image")));
			this.cmdUpLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdUpLevel.ImageAlign")));
			this.cmdUpLevel.ImageIndex = ((int)(resources.GetObject("cmdUpLevel.ImageIndex")));
			this.cmdUpLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdUpLevel.ImeMode")));
			this.cmdUpLevel.Location = ((System.Drawing.Point)(resources.GetObject("cmdUpLevel.Location")));
			this.cmdUpLevel.Name = "cmdUpLevel";
			this.cmdUpLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdUpLevel.RightToLeft")));
			this.cmdUpLevel.Size = ((System.Drawing.Size)(resources.GetObject("cmdUpLevel.Size")));
			this.cmdUpLevel.TabIndex = ((int)(resources.GetObject("cmdUpLevel.TabIndex")));
			this.cmdUpLevel.Text = resources.GetString("cmdUpLevel.Text");
			this.cmdUpLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdUpLevel.TextAlign")));
			this.cmdUpLevel.Visible = ((bool)(resources.GetObject("cmdUpLevel.Visible")));
			this.cmdUpLevel.Click += new System.EventHandler(this.cmdUpLevel_Click);
			// 
			// cboLookIn
			// 
			this.cboLookIn.AccessibleDescription = resources.GetString("cboLookIn.AccessibleDescription");
			this.cboLookIn.AccessibleName = resources.GetString("cboLookIn.AccessibleName");
			this.cboLookIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboLookIn.Anchor")));
			this.cboLookIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboLookIn.BackgroundImage")));
			this.cboLookIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboLookIn.Dock")));
			this.cboLookIn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboLookIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLookIn.Enabled = ((bool)(resources.GetObject("cboLookIn.Enabled")));
			this.m_errorProvider.SetError(this.cboLookIn, resources.GetString("cboLookIn.Error"));
			this.m_warningProvider.SetError(this.cboLookIn, resources.GetString("cboLookIn.Error1"));
			this.cboLookIn.Font = ((System.Drawing.Font)(resources.GetObject("cboLookIn.Font")));
			this.m_warningProvider.SetIconAlignment(this.cboLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboLookIn.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.cboLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboLookIn.IconAlignment1"))));
			this.m_errorProvider.SetIconPadding(this.cboLookIn, ((int)(resources.GetObject("cboLookIn.IconPadding"))));
			this.m_warningProvider.SetIconPadding(this.cboLookIn, ((int)(resources.GetObject("cboLookIn.IconPadding1"))));
			this.cboLookIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboLookIn.ImeMode")));
			this.cboLookIn.IntegralHeight = ((bool)(resources.GetObject("cboLookIn.IntegralHeight")));
			this.cboLookIn.ItemHeight = ((int)(resources.GetObject("cboLookIn.ItemHeight")));
			this.cboLookIn.Location = ((System.Drawing.Point)(resources.GetObject("cboLookIn.Location")));
			this.cboLookIn.MaxDropDownItems = ((int)(resources.GetObject("cboLookIn.MaxDropDownItems")));
			this.cboLookIn.MaxLength = ((int)(resources.GetObject("cboLookIn.MaxLength")));
			this.cboLookIn.Name = "cboLookIn";
			this.cboLookIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboLookIn.RightToLeft")));
			this.cboLookIn.Size = ((System.Drawing.Size)(resources.GetObject("cboLookIn.Size")));
			this.cboLookIn.TabIndex = ((int)(resources.GetObject("cboLookIn.TabIndex")));
			this.cboLookIn.Text = resources.GetString("cboLookIn.Text");
			this.cboLookIn.Visible = ((bool)(resources.GetObject("cboLookIn.Visible")));
			this.cboLookIn.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboLookIn_DrawItem);
			this.cboLookIn.SelectionChangeCommitted += new System.EventHandler(this.cboLookIn_SelectionChangeCommitted);
			// 
			// lblLookIn
			// 
			this.lblLookIn.AccessibleDescription = resources.GetString("lblLookIn.AccessibleDescription");
			this.lblLookIn.AccessibleName = resources.GetString("lblLookIn.AccessibleName");
			this.lblLookIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLookIn.Anchor")));
			this.lblLookIn.AutoSize = ((bool)(resources.GetObject("lblLookIn.AutoSize")));
			this.lblLookIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLookIn.Dock")));
			this.lblLookIn.Enabled = ((bool)(resources.GetObject("lblLookIn.Enabled")));
			this.m_errorProvider.SetError(this.lblLookIn, resources.GetString("lblLookIn.Error"));
			this.m_warningProvider.SetError(this.lblLookIn, resources.GetString("lblLookIn.Error1"));
			this.lblLookIn.Font = ((System.Drawing.Font)(resources.GetObject("lblLookIn.Font")));
			this.m_warningProvider.SetIconAlignment(this.lblLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLookIn.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.lblLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblLookIn.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.lblLookIn, ((int)(resources.GetObject("lblLookIn.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.lblLookIn, ((int)(resources.GetObject("lblLookIn.IconPadding1"))));
			this.lblLookIn.Image = ((System.Drawing.Image)(resources.GetObject("lblLookIn.Image")));
			this.lblLookIn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLookIn.ImageAlign")));
			this.lblLookIn.ImageIndex = ((int)(resources.GetObject("lblLookIn.ImageIndex")));
			this.lblLookIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLookIn.ImeMode")));
			this.lblLookIn.Location = ((System.Drawing.Point)(resources.GetObject("lblLookIn.Location")));
			this.lblLookIn.Name = "lblLookIn";
			this.lblLookIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLookIn.RightToLeft")));
			this.lblLookIn.Size = ((System.Drawing.Size)(resources.GetObject("lblLookIn.Size")));
			this.lblLookIn.TabIndex = ((int)(resources.GetObject("lblLookIn.TabIndex")));
			this.lblLookIn.Text = resources.GetString("lblLookIn.Text");
			this.lblLookIn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLookIn.TextAlign")));
			this.lblLookIn.Visible = ((bool)(resources.GetObject("lblLookIn.Visible")));
			// 
			// lstLookIn
			// 
			this.lstLookIn.AccessibleDescription = resources.GetString("lstLookIn.AccessibleDescription");
			this.lstLookIn.AccessibleName = resources.GetString("lstLookIn.AccessibleName");
			this.lstLookIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstLookIn.Anchor")));
			this.lstLookIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstLookIn.BackgroundImage")));
			this.lstLookIn.ColumnWidth = ((int)(resources.GetObject("lstLookIn.ColumnWidth")));
			this.lstLookIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstLookIn.Dock")));
			this.lstLookIn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstLookIn.Enabled = ((bool)(resources.GetObject("lstLookIn.Enabled")));
			this.m_warningProvider.SetError(this.lstLookIn, resources.GetString("lstLookIn.Error"));
			this.m_errorProvider.SetError(this.lstLookIn, resources.GetString("lstLookIn.Error1"));
			this.lstLookIn.Font = ((System.Drawing.Font)(resources.GetObject("lstLookIn.Font")));
			this.lstLookIn.HorizontalExtent = ((int)(resources.GetObject("lstLookIn.HorizontalExtent")));
			this.lstLookIn.HorizontalScrollbar = ((bool)(resources.GetObject("lstLookIn.HorizontalScrollbar")));
			this.m_warningProvider.SetIconAlignment(this.lstLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstLookIn.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.lstLookIn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstLookIn.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.lstLookIn, ((int)(resources.GetObject("lstLookIn.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.lstLookIn, ((int)(resources.GetObject("lstLookIn.IconPadding1"))));
			this.lstLookIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstLookIn.ImeMode")));
			this.lstLookIn.IntegralHeight = ((bool)(resources.GetObject("lstLookIn.IntegralHeight")));
			this.lstLookIn.ItemHeight = ((int)(resources.GetObject("lstLookIn.ItemHeight")));
			this.lstLookIn.Location = ((System.Drawing.Point)(resources.GetObject("lstLookIn.Location")));
			this.lstLookIn.Name = "lstLookIn";
			this.lstLookIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstLookIn.RightToLeft")));
			this.lstLookIn.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstLookIn.ScrollAlwaysVisible")));
			this.lstLookIn.Size = ((System.Drawing.Size)(resources.GetObject("lstLookIn.Size")));
			this.lstLookIn.TabIndex = ((int)(resources.GetObject("lstLookIn.TabIndex")));
			this.lstLookIn.Visible = ((bool)(resources.GetObject("lstLookIn.Visible")));
			this.lstLookIn.DoubleClick += new System.EventHandler(this.lstLookIn_DoubleClick);
			this.lstLookIn.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstLookIn_DrawItem);
			this.lstLookIn.SelectedIndexChanged += new System.EventHandler(this.lstLookIn_SelectedIndexChanged);
			// 
			// lblDomain
			// 
			this.lblDomain.AccessibleDescription = resources.GetString("lblDomain.AccessibleDescription");
			this.lblDomain.AccessibleName = resources.GetString("lblDomain.AccessibleName");
			this.lblDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomain.Anchor")));
			this.lblDomain.AutoSize = ((bool)(resources.GetObject("lblDomain.AutoSize")));
			this.lblDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomain.Dock")));
			this.lblDomain.Enabled = ((bool)(resources.GetObject("lblDomain.Enabled")));
			this.m_errorProvider.SetError(this.lblDomain, resources.GetString("lblDomain.Error"));
			this.m_warningProvider.SetError(this.lblDomain, resources.GetString("lblDomain.Error1"));
			this.lblDomain.Font = ((System.Drawing.Font)(resources.GetObject("lblDomain.Font")));
			this.m_errorProvider.SetIconAlignment(this.lblDomain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDomain.IconAlignment"))));
			this.m_warningProvider.SetIconAlignment(this.lblDomain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDomain.IconAlignment1"))));
			this.m_errorProvider.SetIconPadding(this.lblDomain, ((int)(resources.GetObject("lblDomain.IconPadding"))));
			this.m_warningProvider.SetIconPadding(this.lblDomain, ((int)(resources.GetObject("lblDomain.IconPadding1"))));
			this.lblDomain.Image = ((System.Drawing.Image)(resources.GetObject("lblDomain.Image")));
			this.lblDomain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.ImageAlign")));
			this.lblDomain.ImageIndex = ((int)(resources.GetObject("lblDomain.ImageIndex")));
			this.lblDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomain.ImeMode")));
			this.lblDomain.Location = ((System.Drawing.Point)(resources.GetObject("lblDomain.Location")));
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomain.RightToLeft")));
			this.lblDomain.Size = ((System.Drawing.Size)(resources.GetObject("lblDomain.Size")));
			this.lblDomain.TabIndex = ((int)(resources.GetObject("lblDomain.TabIndex")));
			this.lblDomain.Text = resources.GetString("lblDomain.Text");
			this.lblDomain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.TextAlign")));
			this.lblDomain.Visible = ((bool)(resources.GetObject("lblDomain.Visible")));
			// 
			// lblGroup
			// 
			this.lblGroup.AccessibleDescription = resources.GetString("lblGroup.AccessibleDescription");
			this.lblGroup.AccessibleName = resources.GetString("lblGroup.AccessibleName");
			this.lblGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblGroup.Anchor")));
			this.lblGroup.AutoSize = ((bool)(resources.GetObject("lblGroup.AutoSize")));
			this.lblGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblGroup.Dock")));
			this.lblGroup.Enabled = ((bool)(resources.GetObject("lblGroup.Enabled")));
			this.m_errorProvider.SetError(this.lblGroup, resources.GetString("lblGroup.Error"));
			this.m_warningProvider.SetError(this.lblGroup, resources.GetString("lblGroup.Error1"));
			this.lblGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblGroup.Font")));
			this.m_warningProvider.SetIconAlignment(this.lblGroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblGroup.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.lblGroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblGroup.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.lblGroup, ((int)(resources.GetObject("lblGroup.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.lblGroup, ((int)(resources.GetObject("lblGroup.IconPadding1"))));
			this.lblGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblGroup.Image")));
			this.lblGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.ImageAlign")));
			this.lblGroup.ImageIndex = ((int)(resources.GetObject("lblGroup.ImageIndex")));
			this.lblGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblGroup.ImeMode")));
			this.lblGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblGroup.Location")));
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblGroup.RightToLeft")));
			this.lblGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblGroup.Size")));
			this.lblGroup.TabIndex = ((int)(resources.GetObject("lblGroup.TabIndex")));
			this.lblGroup.Text = resources.GetString("lblGroup.Text");
			this.lblGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblGroup.TextAlign")));
			this.lblGroup.Visible = ((bool)(resources.GetObject("lblGroup.Visible")));
			// 
			// txtGroupRef
			// 
			this.txtGroupRef.AccessibleDescription = resources.GetString("txtGroupRef.AccessibleDescription");
			this.txtGroupRef.AccessibleName = resources.GetString("txtGroupRef.AccessibleName");
			this.txtGroupRef.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtGroupRef.Anchor")));
			this.txtGroupRef.AutoSize = ((bool)(resources.GetObject("txtGroupRef.AutoSize")));
			this.txtGroupRef.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtGroupRef.BackgroundImage")));
			this.txtGroupRef.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtGroupRef.Dock")));
			this.txtGroupRef.Enabled = ((bool)(resources.GetObject("txtGroupRef.Enabled")));
			this.m_warningProvider.SetError(this.txtGroupRef, resources.GetString("txtGroupRef.Error"));
			this.m_errorProvider.SetError(this.txtGroupRef, resources.GetString("txtGroupRef.Error1"));
			this.txtGroupRef.Font = ((System.Drawing.Font)(resources.GetObject("txtGroupRef.Font")));
			this.m_errorProvider.SetIconAlignment(this.txtGroupRef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGroupRef.IconAlignment"))));
			this.m_warningProvider.SetIconAlignment(this.txtGroupRef, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtGroupRef.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.txtGroupRef, ((int)(resources.GetObject("txtGroupRef.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.txtGroupRef, ((int)(resources.GetObject("txtGroupRef.IconPadding1"))));
			this.txtGroupRef.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtGroupRef.ImeMode")));
			this.txtGroupRef.Location = ((System.Drawing.Point)(resources.GetObject("txtGroupRef.Location")));
			this.txtGroupRef.MaxLength = ((int)(resources.GetObject("txtGroupRef.MaxLength")));
			this.txtGroupRef.Multiline = ((bool)(resources.GetObject("txtGroupRef.Multiline")));
			this.txtGroupRef.Name = "txtGroupRef";
			this.txtGroupRef.PasswordChar = ((char)(resources.GetObject("txtGroupRef.PasswordChar")));
			this.txtGroupRef.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtGroupRef.RightToLeft")));
			this.txtGroupRef.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtGroupRef.ScrollBars")));
			this.txtGroupRef.Size = ((System.Drawing.Size)(resources.GetObject("txtGroupRef.Size")));
			this.txtGroupRef.TabIndex = ((int)(resources.GetObject("txtGroupRef.TabIndex")));
			this.txtGroupRef.Text = resources.GetString("txtGroupRef.Text");
			this.txtGroupRef.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtGroupRef.TextAlign")));
			this.txtGroupRef.Visible = ((bool)(resources.GetObject("txtGroupRef.Visible")));
			this.txtGroupRef.WordWrap = ((bool)(resources.GetObject("txtGroupRef.WordWrap")));
			this.txtGroupRef.TextChanged += new System.EventHandler(this.txtGroupRef_TextChanged);
			// 
			// txtDomain
			// 
			this.txtDomain.AccessibleDescription = resources.GetString("txtDomain.AccessibleDescription");
			this.txtDomain.AccessibleName = resources.GetString("txtDomain.AccessibleName");
			this.txtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDomain.Anchor")));
			this.txtDomain.AutoSize = ((bool)(resources.GetObject("txtDomain.AutoSize")));
			this.txtDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDomain.BackgroundImage")));
			this.txtDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDomain.Dock")));
			this.txtDomain.Enabled = ((bool)(resources.GetObject("txtDomain.Enabled")));
			this.m_warningProvider.SetError(this.txtDomain, resources.GetString("txtDomain.Error"));
			this.m_errorProvider.SetError(this.txtDomain, resources.GetString("txtDomain.Error1"));
			this.txtDomain.Font = ((System.Drawing.Font)(resources.GetObject("txtDomain.Font")));
			this.m_errorProvider.SetIconAlignment(this.txtDomain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDomain.IconAlignment"))));
			this.m_warningProvider.SetIconAlignment(this.txtDomain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDomain.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.txtDomain, ((int)(resources.GetObject("txtDomain.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.txtDomain, ((int)(resources.GetObject("txtDomain.IconPadding1"))));
			this.txtDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDomain.ImeMode")));
			this.txtDomain.Location = ((System.Drawing.Point)(resources.GetObject("txtDomain.Location")));
			this.txtDomain.MaxLength = ((int)(resources.GetObject("txtDomain.MaxLength")));
			this.txtDomain.Multiline = ((bool)(resources.GetObject("txtDomain.Multiline")));
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.PasswordChar = ((char)(resources.GetObject("txtDomain.PasswordChar")));
			this.txtDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDomain.RightToLeft")));
			this.txtDomain.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDomain.ScrollBars")));
			this.txtDomain.Size = ((System.Drawing.Size)(resources.GetObject("txtDomain.Size")));
			this.txtDomain.TabIndex = ((int)(resources.GetObject("txtDomain.TabIndex")));
			this.txtDomain.Text = resources.GetString("txtDomain.Text");
			this.txtDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDomain.TextAlign")));
			this.txtDomain.Visible = ((bool)(resources.GetObject("txtDomain.Visible")));
			this.txtDomain.WordWrap = ((bool)(resources.GetObject("txtDomain.WordWrap")));
			this.txtDomain.Validating += new System.ComponentModel.CancelEventHandler(this.txtDomain_Validating);
			this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
			// 
			// lblUser
			// 
			this.lblUser.AccessibleDescription = resources.GetString("lblUser.AccessibleDescription");
			this.lblUser.AccessibleName = resources.GetString("lblUser.AccessibleName");
			this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUser.Anchor")));
			this.lblUser.AutoSize = ((bool)(resources.GetObject("lblUser.AutoSize")));
			this.lblUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUser.Dock")));
			this.lblUser.Enabled = ((bool)(resources.GetObject("lblUser.Enabled")));
			this.m_errorProvider.SetError(this.lblUser, resources.GetString("lblUser.Error"));
			this.m_warningProvider.SetError(this.lblUser, resources.GetString("lblUser.Error1"));
			this.lblUser.Font = ((System.Drawing.Font)(resources.GetObject("lblUser.Font")));
			this.m_warningProvider.SetIconAlignment(this.lblUser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUser.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this.lblUser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblUser.IconAlignment1"))));
			this.m_warningProvider.SetIconPadding(this.lblUser, ((int)(resources.GetObject("lblUser.IconPadding"))));
			this.m_errorProvider.SetIconPadding(this.lblUser, ((int)(resources.GetObject("lblUser.IconPadding1"))));
			this.lblUser.Image = ((System.Drawing.Image)(resources.GetObject("lblUser.Image")));
			this.lblUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUser.ImageAlign")));
			this.lblUser.ImageIndex = ((int)(resources.GetObject("lblUser.ImageIndex")));
			this.lblUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUser.ImeMode")));
			this.lblUser.Location = ((System.Drawing.Point)(resources.GetObject("lblUser.Location")));
			this.lblUser.Name = "lblUser";
			this.lblUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUser.RightToLeft")));
			this.lblUser.Size = ((System.Drawing.Size)(resources.GetObject("lblUser.Size")));
			this.lblUser.TabIndex = ((int)(resources.GetObject("lblUser.TabIndex")));
			this.lblUser.Text = resources.GetString("lblUser.Text");
			this.lblUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUser.TextAlign")));
			this.lblUser.Visible = ((bool)(resources.GetObject("lblUser.Visible")));
			// 
			// m_imageList
			// 
			this.m_imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("m_imageList.ImageSize")));
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			this.m_errorProvider.DataMember = "";
			this.m_errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_errorProvider.Icon")));
			// 
			// m_warningProvider
			// 
			this.m_warningProvider.ContainerControl = this;
			this.m_warningProvider.DataMember = "";
			this.m_warningProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_warningProvider.Icon")));
			// 
			// cntrlSelectGroupUser
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.txtGroupRef);
			this.Controls.Add(this.txtDomain);
			this.Controls.Add(this.lstLookIn);
			this.Controls.Add(this.lblLookIn);
			this.Controls.Add(this.cboLookIn);
			this.Controls.Add(this.cmdUpLevel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.m_warningProvider.SetError(this, resources.GetString("$this.Error"));
			this.m_errorProvider.SetError(this, resources.GetString("$this.Error1"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.m_warningProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.m_errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
			this.m_errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.m_warningProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "cntrlSelectGroupUser";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.cntrlSelectGroupUser_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void cntrlSelectGroupUser_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Draws the breadcrumb combo, indenting each entry 16 pixels per level. Index 2 puts its
		/// icon at x 32 and its text at 16 + 32 = 48, while the edit portion draws at 0. Entries
		/// after the selected one are skipped, so deeper entries still held in m_comboItems stay
		/// blank in the drop-down.
		/// </summary>
		private void cboLookIn_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			int iLeftMargin1 = 0;
			int indent_width = 16;

			Rectangle rect = e.Bounds;
			using (Bitmap bmo = new Bitmap(rect.Width, e.Bounds.Height, e.Graphics))
			using (Graphics g = Graphics.FromImage(bmo))
			{
			int xText = indent_width * e.Index;

			// Edit should not be indented.
			if( (e.State & DrawItemState.ComboBoxEdit) !=0 )
			{
				xText = 0;
			}


			if (e.Index == -1)
			{
				return;
			}

			// Nothing is drawn past the selected item.
			if (e.Index > cboLookIn.SelectedIndex)
			{
				return;
			}

			// Retrieve the item.
			AccountContainer item = (AccountContainer) m_comboItems[e.Index];
			string name = item.displayName;

			using (SolidBrush backBrush = new SolidBrush(e.BackColor))
			{
				g.FillRectangle(backBrush, new Rectangle(0,0,bmo.Width,bmo.Height));
			}

			// Domain and computer both use the site icon.
			Image image = m_imageList.Images[3];

			// The root item uses the domain icon.
			if (e.Index == 0)
			{
				image = m_imageList.Images[2];
			}

			g.DrawImage(image, new Rectangle(new Point(xText, 0), new Size(16,16)));
			// Text is centred vertically with integer division: a 20-pixel row and a 13-pixel font
			// give y = (20 - 13) / 2 = 3.
			using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
			{
				g.DrawString(name, e.Font, textBrush, new Point(16 + iLeftMargin1 + xText, (bmo.Height - e.Font.Height) / 2));
			}

			// The row is drawn into an offscreen bitmap and then copied to the item bounds in one
			// call.
			e.Graphics.DrawImage(bmo, e.Bounds.X, e.Bounds.Y);
			}
		}

		// Listing what's under a given container. an entry can be group/user/container.
		private void lstLookIn_DoubleClick(object sender, System.EventArgs e)
		{
			// Only a container extends the path; double-clicking an account does nothing here.
			// Everything after the current selection is dropped before the container is appended.
			// Example: with path [root, A, B] and A selected, nextItem is 2, which equals Count -
			// 1, so B is removed and the new container takes index 2.
			try
			{
				object entry= lstLookIn.SelectedItem;

				if (entry==null)
				{
					return;
				}

				if (entry is AccountContainer)
				{
					int nextItem = cboLookIn.SelectedIndex + 1;

					// Remove the entire structure if there is something below this one
					if (nextItem == m_comboItems.Count - 1)
					{
						m_comboItems.RemoveAt(nextItem);
					}
					else if (nextItem < m_comboItems.Count - 1)
					{
						m_comboItems.RemoveRange(nextItem, m_comboItems.Count - nextItem);
					}

					m_comboItems.Add(entry);
					RefreshComboAndListbox();
				}
			}
			catch (Exception err)
			{
				MessageManager.DisplayError(err.ToString());
			}
		}


		/// <summary>
		/// Rebinding through null makes the combo pick up the changed m_comboItems. Selecting the
		/// last entry makes the new container current and fills the list from it.
		/// </summary>
		private void RefreshComboAndListbox()
		{
			cboLookIn.DataSource = null;
			cboLookIn.DataSource = m_comboItems;

			cboLookIn.DisplayMember = "displayName";
			cboLookIn.ValueMember = "location";
			cboLookIn.SelectedIndex = m_comboItems.Count - 1;
			cmdUpLevel.Enabled = cboLookIn.SelectedIndex > 0;

			PopulateListbox( cboLookIn.SelectedItem as AccountContainer );
		}

		/// <summary>
		/// Picking an account copies its SAM name and its path's domain into the text boxes, which
		/// also marks the control dirty. Both markers are cleared whatever was selected, container
		/// or account.
		/// </summary>
		private void lstLookIn_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (BrowseGroup)
			{
				AccountGroup group = (lstLookIn.SelectedItem as AccountGroup);
				if (group != null)
				{
					m_accountObject = group;
					// The text field shows the SAM account name as the Reference.
					txtGroupRef.Text = group.samName;
					txtDomain.Text = DomainNameFromPath( group.location );
				}
			}
			else
			{
				UserAccount user = lstLookIn.SelectedItem as UserAccount;
				if (user != null)
				{
					m_accountObject = user;
					txtGroupRef.Text = user.samName;
					txtDomain.Text = DomainNameFromPath( user.location );
				}
			}
			m_warningProvider.SetError(txtDomain, "");
			m_errorProvider.SetError(txtGroupRef, "");
		}

		/// <summary>
		/// SelectionChangeCommitted fires only on a user choice, not when code sets SelectedIndex,
		/// so RefreshComboAndListbox and cmdUpLevel_Click call PopulateListbox themselves. The up
		/// button is disabled only at the root.
		/// </summary>
		private void cboLookIn_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			PopulateListbox( cboLookIn.SelectedItem as AccountContainer );

			if (cboLookIn.SelectedIndex == 0 )
			{
				cmdUpLevel.Enabled = false;
				return;
			}
		
			cmdUpLevel.Enabled = true;
		}

		/// <summary>
		/// The icon is chosen by the runtime type of the bound item; any other AccountObject keeps
		/// the group icon. The text starts at x 16, just after the 16-pixel icon.
		/// </summary>
		private void lstLookIn_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			Rectangle rect = e.Bounds;
			using (Bitmap bmo = new Bitmap(rect.Width, e.Bounds.Height, e.Graphics))
			using (Graphics g = Graphics.FromImage(bmo))
			{
			
			if (e.Index == -1)
			{
				return;
			}


			// Retrieve the item information from the binded item list.
			AccountObject item = (AccountObject) m_listItems[e.Index];
			string name = item.displayName;

			using (SolidBrush backBrush = new SolidBrush(e.BackColor))
			{
				g.FillRectangle(backBrush, new Rectangle(0,0,bmo.Width,bmo.Height));
			}

			// Default to the group icon.
			Image image = m_imageList.Images[1];

			if (item is AccountGroup)
			{
				image = m_imageList.Images[1];
			}
			else if (item is UserAccount)
			{
				image = m_imageList.Images[0];
			}
			else if (item is AccountContainer)
			{
				image = m_imageList.Images[3];
			}
			
			g.DrawImage(image, new Rectangle(new Point(0, 0), new Size(16,16)));
			using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
			{
				g.DrawString(name, e.Font, textBrush, new Point(16, (bmo.Height - e.Font.Height) / 2));
			}

			e.Graphics.DrawImage(bmo, e.Bounds.X, e.Bounds.Y);
			}
		}

		/// <summary>
		/// Moves one level up without trimming m_comboItems. Deeper entries stay until a
		/// double-click replaces them, and cboLookIn_DrawItem leaves them blank meanwhile.
		/// </summary>
		private void cmdUpLevel_Click(object sender, System.EventArgs e)
		{
			if (this.cboLookIn.SelectedIndex == 0 )
			{
				return;
			}

			this.cboLookIn.SelectedIndex--;
			cmdUpLevel.Enabled = cboLookIn.SelectedIndex > 0;
			PopulateListbox( cboLookIn.SelectedItem as AccountContainer );
		}

		/// <summary>
		/// Any change, typed or set by code, makes Validate resolve the account again.
		/// </summary>
		private void txtGroupRef_TextChanged(object sender, System.EventArgs e)
		{
			m_isDirty = true;

			if (ValueChanged!=null)
			{
				ValueChanged(this,e);
			}
		}

		private void txtDomain_TextChanged(object sender, System.EventArgs e)
		{
			m_isDirty = true;

			if (ValueChanged!=null)
			{
				ValueChanged(this,e);
			}
		}

 
        /// <summary>
        /// A domain counts as trusted when the session can map it to a short name; a null result
        /// means untrusted. Validate asks the user on this result, and txtDomain_Validating only
        /// shows a warning icon.
        /// </summary>
        private bool VerifyDomainTrust(string dom_name)
        {
            string shortName = m_sess.toShortDomainName(dom_name);
            return (shortName != null);
        }


		public static string DomainNameFromPath(string path)
		{
			// WinNT:\\domain\groupname
			// Prefix "WinNT://"
			int ipos = path.IndexOf("://");
			if (ipos<0)
			{
				return "";
			}

			int startpos = ipos + 3;
			int endpos = path.IndexOf("/", startpos);
			int len = path.Length - startpos;

			if (endpos>0)
			{
				len = endpos - startpos;
			}

			return path.Substring(startpos, len);
		}

        // Note: This is advisory only. Does not prevent a user from entering/saving a domain_id that is NOT trusted.
        private void txtDomain_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Verify that dom_name is in the trusted domain list.
            string dom_name = txtDomain.Text;
            // e.Cancel is never set, so focus always moves on and the warning icon is the only
            // effect.
            bool trusted = VerifyDomainTrust(dom_name);
            if (!trusted)
            {
                m_warningProvider.SetError(txtDomain, "Warning: this domain may not be trusted by the DallaDex system.");
                return;
            }

            m_warningProvider.SetError(txtDomain, "");
        }
	}
}
