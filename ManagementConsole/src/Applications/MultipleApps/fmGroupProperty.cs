/*
 * Edits one set of properties for a group of selected applications and saves the result to each
 * application in turn. The constructor puts the selection's name into the window title and
 * registers three pages (general, shortcuts, access permissions) in m_alPages. SubmitChanges first
 * pushes the edited values into the member applications, then saves them one by one through the
 * session, asking the user after any failure whether to go on. ReloadBusObj fetches the same
 * applications again by id and replaces the business object with the fresh copies.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;


using DallaDex.Management.BusinessObjects;
using ManagementConsole.Applications;

namespace ManagementConsole.Applications.MultipleApps
{
	public class fmGroupProperty : PropertyDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set to true once at least one application has been saved; it stays false if every save
		/// fails or the user stops before any save succeeds.
		/// </summary>
		public bool PropertyChanged;

		public fmGroupProperty(ManagementSession session, ApplicationSelection appSelection)
		{
			InitializeComponent();
			m_session = session;
			m_busobj = appSelection;

			StringBuilder b = new StringBuilder(this.Text);
			// Replaces the "{obj}" placeholder in the designer title with the selection's name.
			this.Text = b.Replace("{obj}", appSelection.name).ToString();

			// General
			PageControl pg = new pgPropGeneral();
			m_alPages.Add(pg);

			// Shortcuts
			pg = new pgShortcuts();
			m_alPages.Add(pg);

			// Permission
			pg = new pgAccessPermissions();
			m_alPages.Add(pg);
		}

		#region Override methods
		protected override bool SubmitChanges()
		{
			ApplicationSelection aSel = (ApplicationSelection)m_busobj;
			// Runs before the loop, so any change it makes to the member applications is part of
			// what each ModifyManagedApp call sends.
			aSel.UpdateAppProperties();

			string errMsg = null;
			foreach(DallaDex.Management.BusinessObjects.ManagedApp app in aSel.apps)
			{
				try
				{
					this.Cursor = Cursors.WaitCursor;
					// Rebuilt on every pass so that an error message names only the application
					// that failed.
					errMsg = "An error happened when modifying Application "+app.name+"("+app.version+"): \n\n";
					m_session.ModifyManagedApp(app);

					PropertyChanged = true;
				}
				catch(MCException me)
				{
					// Answering no ends the loop; applications saved earlier stay saved and the
					// rest are not sent.
					errMsg += me.localizedMessage + "\n\nContinue modifying the remaining Applications?";
					bool confirm = MessageManager.Confirm(errMsg);
					if (!confirm)
						break;
				}
				catch(Exception e) 
				{
					// Wrapping the exception gives it a localizedMessage, so both catch paths show
					// the same prompt.
					MCException me = new MCException(e); 
					errMsg += me.localizedMessage + "\n\nContinue modifying the remaining Applications?";
					bool confirm = MessageManager.Confirm(errMsg);
					if (!confirm)
						break;
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}

			// Returns true whether every save worked, some failed, or the user stopped early.
			return true;
		}

		// Recall m_session.GetAppSelection to get the selected applications again.
		protected override bool ReloadBusObj()
		{
			try
			{
				ApplicationSelection aGroup = (ApplicationSelection)this.m_busobj;
				// The ids are collected in the same order as the current apps array.
				int[] keys = new int[aGroup.apps.Length];
				for (int i = 0; i < aGroup.apps.Length; i++)
					keys[i] = aGroup.apps[i].appId;
				DallaDex.Management.BusinessObjects.ManagedApp[] apps = 
												m_session.GetAppSelection(null, keys, true);

				// Only reached when the fetch succeeds; after an error the old selection stays in
				// place and the method still returns true.
				this.m_busobj = new ApplicationSelection(apps);
			}
			catch(MCException me)
			{
				MessageManager.DisplayError(me);
			}
			catch(Exception e) 
			{
				MessageManager.DisplayError(new MCException(e)); 
			}
			return true;
		}

		#endregion Override methods

		#region Overloads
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
		#endregion Overloads

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion Component Designer generated code
	}
}
