using System.ComponentModel;

using ManagementConsole;

using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Packages
{
	/// <summary>
	/// Property dialog for one managed package, loaded by id when the dialog is built.
	/// </summary>
	public class fmPackProperties : PropertyDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private Container components = null;


        public fmPackProperties(ManagementSession session, int packageId)
        {
            // Required designer code
            InitializeComponent();

            m_session = session;
            // The same package object is both the business object and the page's data, so edits
            // made on the page are what SubmitChanges sends.
            ManagedPackage man = session.GetManagedPackage(packageId);
            m_busobj = man;

            pgPackProperty pgPackProp = new pgPackProperty(man);
            m_alPages.Add(pgPackProp);

            // Title is the package name followed by " Properties".
            Text = man.name1 + " Properties";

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
            this.components = new Container();
		}
		#endregion

        protected override bool SubmitChanges()
        {
            ManagedPackage man = (ManagedPackage)m_busobj;
            // The result of the session call decides whether the dialog treats the save as
            // successful.
            return m_session.ModifyManagedPackage(man);
        }
	}
}
