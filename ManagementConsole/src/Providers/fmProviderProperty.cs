/*
 * Property dialog for one provider: it loads the provider from the session, wraps it in a
 * CommonModules model, and shows a general page, a group page and a pipeline page. Pipeline wizard
 * pages get the CommonModules model for init and validation, and all other pages get the provider
 * itself. On submit the provider goes to the session, a disabled auto-refresh must be confirmed,
 * and a restart reminder appears if the general or pipeline page changed.
 */
using System;
using System.Data;
using System.ComponentModel;
using ManagementConsole;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	public class fmProviderProperty : ManagementConsole.PropertyDialog
	{
		private System.ComponentModel.IContainer components;
		CommonModules m_commonModules;

		public fmProviderProperty(ManagementSession session, int providerId)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Initialize declared fields
			//
			m_session = session;
			m_busobj = session.GetProvider(providerId);
			m_commonModules = new CommonModules(m_session, (Provider)m_busobj);

			System.Text.StringBuilder strChange = new System.Text.StringBuilder(this.Text);
			// The {obj} placeholder in the resource title is replaced with the provider's name.
			this.Text = strChange.Replace("{obj}", ((Provider)m_busobj).name ).ToString();

			pgPropGeneral general = new pgPropGeneral();
			general.m_DonotConfirmNoAutoDCRefresh = true;
			m_alPages.Add( general );

			PageControl group = new pgGroupAssignment();
			m_alPages.Add( group );

			PageControl pipeline = new pgPropPipeline();
			m_alPages.Add( pipeline );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Implements abstract method of PropertyDialog
		/// </summary>
		protected override bool SubmitChanges()
		{ 
			Provider provider = (Provider) m_busobj;

			// Pages are found by position, so the constructor's add order must stay: general at 0,
			// groups at 1, pipeline at 2.
			pgPropGeneral general = (pgPropGeneral)m_alPages[0];

			if(general.IsAutoRefreshDisabled()){
				bool bRes = MessageManager.Confirm(MCResourceManager.TheManager.GetString("confirm_no_auto_dc_refresh"));
				if (!bRes)
					return false;
			}

			m_session.ModifyProvider(provider);

			//
			//Notify user that they need to restart providers before change takes effect.
			//
			pgPropPipeline pipeline = (pgPropPipeline)m_alPages[2];
            if (pipeline.IsDirty || general.IsDirty)
			{
				string reminder =  MCResourceManager.TheManager.GetString("remind_provider_change");
				MessageManager.DisplayInformation(reminder);
			}
			return true;
		}

		protected override void InitPage(ManagementConsole.PageControl page)
		{
			if (page is pgWizPipeline) 
			{
				page.Init(this.m_session, m_commonModules, this.m_errorProvider);
				return;
			}
			page.Init(this.m_session, this.m_busobj, this.m_errorProvider);
		}

		protected override bool ValidatePage(ManagementConsole.PageControl page)
		{
			if (page is pgWizPipeline) 
			{
				return page.Validate(m_commonModules);
			}
			return page.Validate(m_busobj);
		}

		protected override bool ReloadBusObj()
		{
			int tmpProviderId = ((Provider)m_busobj).providerId;
			m_busobj = m_session.GetProvider(tmpProviderId);
			// The model is rebuilt from the freshly loaded provider so pipeline pages no longer
			// work on the old object.
			m_commonModules  = new CommonModules(m_session, (Provider)m_busobj);
			return true;
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
