/*
 * Shows a dialog in which the administrator picks one directory group through a
 * cntrlSelectGroupUser control and confirms it with OK. Init must run after construction. It tells
 * the control which AccountGroup properties hold the name, reference, domain id and account name,
 * starts the control on the given group and listens for its changes. OK stays disabled until the
 * control holds a value. On click the selection is validated and any OnValidate subscriber may
 * veto it; the dialog stays open on any failure.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ManagementConsole.Administrators
{
	public class fmAddAdminLocal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private cntrlSelectGroupUser cntrlSelectGroupUser1;

		private System.ComponentModel.Container components = null;
		private IManagementSession m_sess = null;
		private DallaDex.Management.BusinessObjects.AccountGroup m_group = null;

		public fmAddAdminLocal()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Each GetProperty call returns null when AccountGroup has no public property of exactly
		/// that name, so a mismatched name hands the control a null PropertyInfo rather than
		/// failing here.
		/// </summary>
		internal void Init(IManagementSession sess, DallaDex.Management.BusinessObjects.AccountGroup group)
		{
			m_group              = group;
			m_sess               = sess;
			Type myType          = typeof(DallaDex.Management.BusinessObjects.AccountGroup);
			cntrlSelectGroupUser1.BrowseGroup = true;
			cntrlSelectGroupUser1.PropertyGroupOrUserName = myType.GetProperty("displayName");
			cntrlSelectGroupUser1.PropertyGroupOrUserRef  = myType.GetProperty("location");
			cntrlSelectGroupUser1.PropertyDomainId        = myType.GetProperty("domainId");
			cntrlSelectGroupUser1.PropertySamAccount      = myType.GetProperty("samName");
			cntrlSelectGroupUser1.Init(sess, group);
			cntrlSelectGroupUser1.ValueChanged += new System.EventHandler(this.SelectGroupUser1_ValueChanged);

			// OK starts disabled; only SelectGroupUser1_ValueChanged turns it on, once the control
			// reports a non-null value.
			btnOK.Enabled        = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cntrlSelectGroupUser1 = new ManagementConsole.cntrlSelectGroupUser();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(40, 264);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(176, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// cntrlSelectGroupUser1
			// 
			this.cntrlSelectGroupUser1.BrowseGroup = true;
			this.cntrlSelectGroupUser1.Location = new System.Drawing.Point(8, 0);
			this.cntrlSelectGroupUser1.Name = "cntrlSelectGroupUser1";
			this.cntrlSelectGroupUser1.Size = new System.Drawing.Size(288, 248);
			this.cntrlSelectGroupUser1.TabIndex = 0;
			// 
			// fmAddAdminLocal
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(296, 302);
			this.Controls.Add(this.cntrlSelectGroupUser1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "fmAddAdminLocal";
			this.ShowInTaskbar = false;
			this.Text = "Add Administrator Group";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fmAddAdminLocal_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Raised from btnOK_Click with m_group as sender; a handler that sets Cancel to true keeps
		/// the dialog open.
		/// </summary>
		public event CancelEventHandler OnValidate;
		
		private void fmAddAdminLocal_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// Because btnOK's DialogResult is OK, the form closes after this handler
					// unless DialogResult is reset to None; any exception from this validation is
					// swallowed, leaving the dialog open with no message.
					cntrlSelectGroupUser1.Validate();
				}
				catch(Exception)
				{
					DialogResult = DialogResult.None;
					return;
				}
				if (OnValidate != null) 
				{
					CancelEventArgs args = new CancelEventArgs(false);
					OnValidate(m_group, args);
					if (args.Cancel == true)
					{
						DialogResult = DialogResult.None;
					}
				}
			}
			catch (MCException mce)
			{
				MessageManager.DisplayError(mce);
				DialogResult = DialogResult.None;
			}
			catch (Exception ex)
			{
				MessageManager.DisplayError(new MCException(ex));
				DialogResult = DialogResult.None;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void SelectGroupUser1_ValueChanged(object sender, EventArgs e)
		{
			if (cntrlSelectGroupUser1.IsNull() == false)
			{
				this.btnOK.Enabled = true;
			}
			else
			{
				this.btnOK.Enabled = false;
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// See if we are valid to access the parent
			if ( (m.Msg == (int)0x1C /* WM_ACTIVATEAPP */) &&                                          // The parent is being activated
				 (m.WParam != (IntPtr)0) &&                                                           // We are not being deactivated
				 (this.OwnedForms.Length == 0) )                                                      // We don't have child windows
			{
				this.Activate();                                                                      // So take focus
			}
			base.WndProc (ref m);
		}

	}
}
