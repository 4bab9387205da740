using System.ComponentModel;
using System.Windows.Forms;

using Microsoft;
using Microsoft.ManagementConsole;
using Microsoft.Reporting.WinForms;

namespace ManagementConsole.Reports
{
	/// <summary>
	/// Summary description for MCReportViewer.
	/// </summary>
    public class MCReportViewer : ReportViewer, IFormViewControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MCReportViewer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Fills the MMC form view so the report uses the whole result pane.
            Dock = DockStyle.Fill;

        }

        /// <summary>
        /// Designer-composition constructor; the container takes ownership and disposes this
        /// control with itself.
        /// </summary>
        public MCReportViewer(System.ComponentModel.IContainer container)
        {
            //  Required to support the Windows.Forms Class Composition Designer

            
            container.Add(this);
            InitializeComponent();
            Dock = DockStyle.Fill;

            }


        /// <summary>
        /// Callback from MMC when the view is created.
        /// </summary>
        /// <param name="parentFormView"></param>
        void IFormViewControl.Initialize(FormView parentFormView)
        {
            // Assumes the scope node is a NodeReport; any other node gives null and the next line
            // throws.
            NodeReport nodeRoot = parentFormView.ScopeNode as NodeReport;

            // Hands this viewer to the node so the node can load and render the report into it.
            nodeRoot.OnReportViewerInit(this);
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            this.SuspendLayout();
            // 
            // MCReportViewer
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "MCReportViewer";
            this.ShowCredentialPrompts = false;
            this.Size = new System.Drawing.Size(398, 248);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
