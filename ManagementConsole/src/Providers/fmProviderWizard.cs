/*
 * Collects a new Provider policy through wizard pages and, on finish, adds it to the management
 * session and shows a reminder message. The constructor builds one CommonModules from the session
 * and provider. The pipeline page works on that CommonModules, while every other page works on the
 * Provider itself, and InitPage and ValidatePage route each page to the right object.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using DallaDex.Management.BusinessObjects;


namespace ManagementConsole.Providers
{
	public class fmProviderWizard : ManagementConsole.Wizard
	{
		private System.ComponentModel.IContainer components;
		private CommonModules m_commonModules;

		public fmProviderWizard(ManagementSession session, object busobj)
		{
			InitializeComponent();
			m_session = session;
			m_busobj = busobj;

			// Built before any page exists so that InitPage and ValidatePage hand the same
			// instance to pgWizPipeline every time.
			m_commonModules = new CommonModules(m_session, (Provider) busobj);

			PageControl page = new pgWizGeneral();
			AddPage(page);
			
			// This page goes straight into m_alPages instead of through AddPage like the other
			// two.
			page = new pgGroupAssignment();
			m_alPages.Add(page);
			
			page = new pgWizPipeline();
			AddPage(page);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		protected override bool SubmitChanges()
		{
			Provider provider = (Provider) m_busobj;
			m_session.AddProvider(provider);

			String provider_new = MCResourceManager.TheManager.GetString("remind_provider_new");
			MessageManager.DisplayInformation(provider_new);
			return true;
		}


		protected override void InitPage(PageControl page)
		{
			if (page is pgWizPipeline)
			{
				page.Init(m_session, m_commonModules, this.m_errorProvider);
			}
			else
			{
				page.Init(m_session, m_busobj, this.m_errorProvider);
			}
		}

		protected override bool ValidatePage(PageControl page)
		{
			if (page is pgWizPipeline)
			{
				return page.Validate(m_commonModules);
			}
			else
			{
				return page.Validate(m_busobj);
			}

		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// fmProviderWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 361);
			this.Name = "fmProviderWizard";
			this.Text = "New Provider Policy Wizard";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
