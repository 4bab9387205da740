/*
 * Fills the about page's version label from the assembly's informational version, once the
 * designer code has loaded the label text from resources.
 */
namespace ManagementConsole.ConnectTo
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;
    using System.Reflection;

    public class pgAbout : PageControl
    {
        private PictureBox picAbout;
        private Label lblCopyright;
        private Label lblWarning;
        private Label lblVersion;
        private GroupBox grpSeparator;
        private Label label1;
        private Label label2;
        private IContainer components;

        public pgAbout()
        {
            this.InitializeComponent();
            Assembly thisAssembly = this.GetType().Assembly;
            object[] assemblyAttributes = thisAssembly.GetCustomAttributes(true); 
            if (assemblyAttributes == null) return;

            string assemblyVersion="";
            // The first AssemblyInformationalVersionAttribute found wins; if there is none,
            // assemblyVersion stays empty and the placeholder is removed rather than kept.
            foreach (Object assemblyAttribute in assemblyAttributes)
            {
                if (assemblyAttribute is AssemblyInformationalVersionAttribute)
                {
                    AssemblyInformationalVersionAttribute ass = (AssemblyInformationalVersionAttribute) assemblyAttribute;
                    assemblyVersion = ass.InformationalVersion;
                    break;
                }
            }
            // Every "{version}" token in the resource text is replaced, so a label of "Version
            // {version}" with informational version "2.1.0" becomes "Version 2.1.0". This must
            // follow InitializeComponent, which sets that text.
            StringBuilder sb = new StringBuilder(lblVersion.Text);
            lblVersion.Text = sb.Replace("{version}",assemblyVersion).ToString();
            
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {	
	System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(pgAbout));
	this.picAbout = new System.Windows.Forms.PictureBox();
	this.lblCopyright = new System.Windows.Forms.Label();
	this.lblVersion = new System.Windows.Forms.Label();
	this.lblWarning = new System.Windows.Forms.Label();
	this.grpSeparator = new System.Windows.Forms.GroupBox();
	this.label1 = new System.Windows.Forms.Label();
	this.label2 = new System.Windows.Forms.Label();
	((System.ComponentModel.ISupportInitialize)(this.lblPageImage)).BeginInit();
	((System.ComponentModel.ISupportInitialize)(this.picAbout)).BeginInit();
	this.SuspendLayout();
	// 
	// lblPageShortTitle
	// 
	resources.ApplyResources(this.lblPageShortTitle, "lblPageShortTitle");
	// 
	// lblPageLongTitle
	// 
	resources.ApplyResources(this.lblPageLongTitle, "lblPageLongTitle");
	// 
	// lblPageDescription
	// 
	resources.ApplyResources(this.lblPageDescription, "lblPageDescription");
	// 
	// lblPageImage
	// 
	resources.ApplyResources(this.lblPageImage, "lblPageImage");
	// 
	// picAbout
	// 
	resources.ApplyResources(this.picAbout, "picAbout");
	this.picAbout.Name = "picAbout";
	this.picAbout.TabStop = false;
	// 
	// lblCopyright
	// 
	resources.ApplyResources(this.lblCopyright, "lblCopyright");
	this.lblCopyright.Name = "lblCopyright";
	// 
	// lblVersion
	// 
	resources.ApplyResources(this.lblVersion, "lblVersion");
	this.lblVersion.Name = "lblVersion";
	// 
	// lblWarning
	// 
	resources.ApplyResources(this.lblWarning, "lblWarning");
	this.lblWarning.Name = "lblWarning";
	// 
	// grpSeparator
	// 
	resources.ApplyResources(this.grpSeparator, "grpSeparator");
	this.grpSeparator.Name = "grpSeparator";
	this.grpSeparator.TabStop = false;
	// 
	// label1
	// 
	resources.ApplyResources(this.label1, "label1");
	this.label1.Name = "label1";
	this.label1.Click += new System.EventHandler(this.label1_Click);
	// 
	// label2
	// 
	resources.ApplyResources(this.label2, "label2");
	this.label2.Name = "label2";
	// 
	// pgAbout
	// 
	this.Controls.Add(this.grpSeparator);
	this.Controls.Add(this.label2);
	this.Controls.Add(this.label1);
	this.Controls.Add(this.lblWarning);
	this.Controls.Add(this.lblVersion);
	this.Controls.Add(this.lblCopyright);
	this.Controls.Add(this.picAbout);
	resources.ApplyResources(this, "$this");
	this.Name = "pgAbout";
	this.Controls.SetChildIndex(this.lblPageShortTitle, 0);
	this.Controls.SetChildIndex(this.lblPageLongTitle, 0);
	this.Controls.SetChildIndex(this.lblPageDescription, 0);
	this.Controls.SetChildIndex(this.lblPageImage, 0);
	this.Controls.SetChildIndex(this.picAbout, 0);
	this.Controls.SetChildIndex(this.lblCopyright, 0);
	this.Controls.SetChildIndex(this.lblVersion, 0);
	this.Controls.SetChildIndex(this.lblWarning, 0);
	this.Controls.SetChildIndex(this.label1, 0);
	this.Controls.SetChildIndex(this.label2, 0);
	this.Controls.SetChildIndex(this.grpSeparator, 0);
	((System.ComponentModel.ISupportInitialize)(this.lblPageImage)).EndInit();
	((System.ComponentModel.ISupportInitialize)(this.picAbout)).EndInit();
	this.ResumeLayout(false);

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
    }
}
