/*
 * Builds an editable model of a provider's RTSP pipeline out of four optional modules
 * (authentication, authorization, metering, licensing) plus the RTSP handler. The constructor
 * first creates a default, unattached module of each kind from the session's code lists. It then
 * swaps in the matching modules found in the provider's first RTSP pipeline and sets the enabled
 * and added flags from what it found. Pages change those flags and the module settings through the
 * properties, and Validate writes the result back. Validate creates the pipeline if needed,
 * deletes modules that were switched off, adds new ones and renumbers sortOrder with the RTSP
 * handler highest.
 */
using System;
using System.Collections;
using Common.Constraints;
using DallaDex.Management.BusinessObjects;

namespace ManagementConsole.Providers
{
	public class CommonModules 
	{
		private ManagementSession m_session;
		private AuthenticationModule m_authenticationModule;
		private AuthorizationModule  m_authorizationModule;
		private MeteringModule m_meteringModule;
		private LicensingModule m_licensingModule;
		private Provider m_provider;
		private ProviderPipeline m_rtspPipeline;
		/// <summary>
		/// The Enabled flags hold what the pages ask for and the Added flags hold what is already
		/// in the pipeline; Validate compares each pair to decide what to delete and what to add.
		/// </summary>
		private bool m_authenticationEnabled;
		private bool m_authorizationEnabled;
		private bool m_meteringEnabled;
		private bool m_licensingEnabled;
		private bool m_authenticationAdded;
		private bool m_authorizationAdded;
		private bool m_meteringAdded;
		private bool m_licensingAdded;
		private bool m_rtspAdded;
		private string m_authenType;
		private string m_authenAnonymPassword;
		/// <summary>
		/// This field is never assigned; the authenAnonymUserName setter passes its name and this
		/// type to CheckFieldValue along with the new value.
		/// </summary>
		[RequiredConstraint]
		private string m_authenAnonymUserName;
		private int m_authenDomainId;
		private string m_licMethod;

		public bool authenticationEnabled { get {return m_authenticationEnabled;} set {m_authenticationEnabled = value; }}
		public bool authorizationEnabled { get {return m_authorizationEnabled;} set {m_authorizationEnabled = value; }}
		public bool meteringEnabled { get {return m_meteringEnabled;} set {m_meteringEnabled = value; }}
		public bool licensingEnabled { get {return m_licensingEnabled;} set {m_licensingEnabled = value; }}
		/// <summary>
		/// These properties, up to licMethod and apart from authenType, read and write the module
		/// objects directly, so they act on whichever module the constructor settled on, whether
		/// existing or newly created.
		/// </summary>
		public string authenAnonymPassword { get {return m_authenticationModule.anonymPassword;} set {m_authenticationModule.anonymPassword = value; }}
		public string authenAnonymUserName { get {return m_authenticationModule.anonymUsername;} 
			set { ConstraintAttribute.CheckFieldValue(this.GetType(), "m_authenAnonymUserName", value);
				  m_authenticationModule.anonymUsername = value; }}
		public int authenDomainId { get {return m_authenticationModule.domainId;} set {m_authenticationModule.domainId = value; }}
		public string authenType { get { return m_authenType;} set {m_authenType = value; }}
		public string licMethod { get { return m_licensingModule.licMethod;} set {m_licensingModule.licMethod = value; }}
		/// <summary>
		/// The setter keeps the assigned pipeline and calls Clone on it with the provider's first
		/// RTSP pipeline; if the provider has no RTSP pipeline, the value is kept as assigned.
		/// </summary>
		public ProviderPipeline rtspPipeline { get { return m_rtspPipeline;} 
			set { m_rtspPipeline = value;
				        //Clone the rtsp pipeline.
						if (m_provider.pipelines != null) 
						{
							foreach (ProviderPipeline pipe in m_provider.pipelines)
							{
								if (pipe.pipelineType == "RTSP")
								{
									m_rtspPipeline.Clone(pipe);
									return;
								}
							}
						}
			}
		}
		private void CreateAuthenticationModule() 
		{
			m_authenticationModule = new AuthenticationModule();
			// Each Create method takes libraryFile from the first entry of its code list (the
			// lowest key of the SortedList). It throws when the list is missing or empty, so the
			// constructor fails if any of the four lists is absent.
			SortedList codeList = m_session.GetCodeList("library_file_AUTHENTIC");
			if (codeList == null || codeList.Count < 1) {
				throw new Exception("Unexpected Error: Missing code values for library_file_AUTHENTIC.");
			}
			else m_authenticationModule.libraryFile = ((Code)(codeList.GetByIndex(0))).code;
			m_authenticationModule.authTimeout = 10;
			m_authenticationModule.moduleType = "AUTHENTIC";
			authenType = "SSPI";
		}

		private void CreateAuthorizationModule() 
		{
			m_authorizationModule = new AuthorizationModule();
			SortedList codeList = m_session.GetCodeList("library_file_AUTHORIZE");
			if (codeList == null || codeList.Count < 1) {
				throw new Exception("Unexpected Error: Missing code values for library_file_AUTHORIZE.");
			}
			else m_authorizationModule.libraryFile = ((Code)(codeList.GetByIndex(0))).code;
			m_authorizationModule.moduleType = "AUTHORIZE";
		}

		private void CreateMeteringModule() 
		{
			m_meteringModule = new MeteringModule();
			SortedList codeList = m_session.GetCodeList("library_file_METER");
			if (codeList == null || codeList.Count < 1) {
				throw new Exception("Unexpected Error: Missing code values for library_file_METER.");
			}
			else m_meteringModule.libraryFile = ((Code)(codeList.GetByIndex(0))).code;
			m_meteringModule.moduleType = "METER";
		}

		private void CreateLicensingModule() 
		{
			m_licensingModule = new LicensingModule();
			SortedList codeList = m_session.GetCodeList("library_file_LICENSE");
			if (codeList == null || codeList.Count < 1) {
				throw new Exception("Unexpected Error: Missing code values for library_file_LICENSE.");
			}
			else m_licensingModule.libraryFile = ((Code)(codeList.GetByIndex(0))).code;
			m_licensingModule.moduleType = "LICENSE";
			m_licensingModule.licMethod = "AUDIT";
		}

		public CommonModules(ManagementSession session, Provider provider) 
		{
			m_session = session;
			m_rtspPipeline = null;
			m_provider = provider;
			// Defaults are built before the search, so every module field is non-null even when
			// the pipeline lacks that module, and Validate can add it from there.
			CreateAuthenticationModule();
			CreateAuthorizationModule();
			CreateMeteringModule();
			CreateLicensingModule();

			if (m_provider.pipelines != null)
			{
				foreach (ProviderPipeline pipe in m_provider.pipelines) {
					if (pipe.pipelineType == "RTSP") {
						m_rtspPipeline = pipe;
						break;
					}
				}
			}
			if (m_rtspPipeline != null) 
			{
				foreach (ProviderModule module in m_rtspPipeline.modules) 
				{
					// The !Added guards keep the first module of each type; later duplicates of a
					// type are ignored here.
					if (module is AuthenticationModule && !m_authenticationAdded) 
					{
						m_authenticationModule = module as AuthenticationModule;
						m_authenticationAdded = true; 
						authenticationEnabled = true;
						// The first method sets authenType: a module with methods [X, Y] gives X,
						// and Validate later deletes Y.
						if (m_authenticationModule.authMethods != null &&
							m_authenticationModule.authMethods.Length > 0)
							m_authenType = m_authenticationModule.authMethods[0].authMethod;
						else 
							m_authenType = "SSPI";
					}
					if (module is AuthorizationModule && !m_authorizationAdded) 
					{
						m_authorizationModule = module as AuthorizationModule;
						m_authorizationAdded = true; 
						authorizationEnabled = true;
					}
					if (module is MeteringModule && !m_meteringAdded) 
					{
						m_meteringModule = module as MeteringModule;  
						m_meteringAdded = true;
						meteringEnabled = true;
					}
					if (module is LicensingModule && !m_licensingAdded) 
					{
						m_licensingModule = module as LicensingModule;  
						m_licensingAdded = true;
						licensingEnabled = true;
					}
					if (module is RtspHandlerModule && !m_rtspAdded) 
					{
						m_rtspAdded = true; 
					}
				}
			}
			else
			{
				// Without an RTSP pipeline, authentication, authorization and metering start on
				// and licensing off, so saving unchanged creates those three plus a handler.
				authenticationEnabled = true;
				authorizationEnabled = true;
				meteringEnabled = true;
				licensingEnabled = false;
			}
		}

		public void Validate() 
		{
			if (m_rtspPipeline == null) {
				m_rtspPipeline = new ProviderPipeline();
				m_rtspPipeline.providerId = m_provider.providerId;
				m_rtspPipeline.pipelineType = "RTSP";
				m_provider.AddProviderPipeline(m_rtspPipeline);
			}

			// Exactly one method is kept: the first whose authMethod equals authenType survives,
			// and every other one, duplicates included, is deleted. If none matched, a new method
			// is added.
			if (m_authenticationEnabled) {
				bool methodAdded = false;
				if (m_authenticationModule.authMethods != null) {
					foreach (AuthenticationMethod method in m_authenticationModule.authMethods) {
						if (method.authMethod == m_authenType && !methodAdded) {
							methodAdded = true;
						}
						else method.Delete();
					}
				}
				if (!methodAdded) {
					AuthenticationMethod method = new AuthenticationMethod();
					method.authMethod = m_authenType;
					m_authenticationModule.AddAuthenticationMethod(method);
				}
			}
			if (m_authenticationAdded && !m_authenticationEnabled) {
				m_authenticationModule.Delete();
				m_authenticationAdded = false;
			}
			if (m_authorizationAdded && !m_authorizationEnabled) {
				m_authorizationModule.Delete();
				m_authorizationAdded = false;
			}
			if (m_meteringAdded && !m_meteringEnabled) {
				m_meteringModule.Delete();
				m_meteringAdded = false;
			}
			if (m_licensingAdded && !m_licensingEnabled) {
				m_licensingModule.Delete();
				m_licensingAdded = false;
			}

			//assign sortorder to more them existing
			short sortorder = 0;
			// sortorder ends as the module count after this call: the live modules plus one for
			// each module about to be added. Numbers are then handed out downward from that total.
			SortedList list = new SortedList();
			if (m_rtspPipeline.modules != null)
			{
				foreach(ProviderModule module in m_rtspPipeline.modules) 
				{
					if (!module.isDeleted()) 
					{
						// SortedList orders live modules by their current sortOrder and throws on
						// a duplicate key, so live modules need distinct sortOrder values.
						list.Add(module.sortOrder, module);
						sortorder ++;
					}
				}
			}
			if (!m_rtspAdded) 
			{
				sortorder++;
			}
			if (!m_licensingAdded && m_licensingEnabled) 
			{
				sortorder++;
			}
			if (!m_meteringAdded && m_meteringEnabled) 
			{
				sortorder++;
			}
			if (!m_authorizationAdded && m_authorizationEnabled) 
			{
				sortorder++;
			}
			if (!m_authenticationAdded && m_authenticationEnabled) 
			{
				sortorder++;
			}
			if (!m_rtspAdded) 
			{
				RtspHandlerModule rtspHandler = new RtspHandlerModule();
				rtspHandler.moduleType = "RTSPHND";
				rtspHandler.sortOrder = sortorder;
				rtspHandler.pipelineId = m_rtspPipeline.pipelineId;
				sortorder--;
				m_rtspPipeline.AddProviderModule(rtspHandler);
				m_rtspAdded = true;
			}
			else if (list != null)
			{
				for (int i = 0; i < list.Count; i++) 
				{
					if (list.GetByIndex(i) is RtspHandlerModule) 
					{
						(list.GetByIndex(i) as ProviderModule).sortOrder = sortorder;
						sortorder--;
					}
				}
			}
			if (!m_licensingAdded && m_licensingEnabled) 
			{
				m_licensingModule.sortOrder = sortorder;
				m_licensingModule.pipelineId = m_rtspPipeline.pipelineId;
				sortorder--;
				m_rtspPipeline.AddProviderModule(m_licensingModule);
				m_licensingAdded = true;
			}
			if (!m_meteringAdded && m_meteringEnabled) 
			{
				m_meteringModule.sortOrder = sortorder;
				m_meteringModule.pipelineId = m_rtspPipeline.pipelineId;
				m_meteringModule.meterMethod = "LOG";
				sortorder--;
				m_rtspPipeline.AddProviderModule(m_meteringModule);
				m_meteringAdded = true;
			}
			// This walks existing modules from the highest old sortOrder down, renumbering all but
			// the handler until it reaches an authentication module. The break leaves index on
			// that module, so the second loop renumbers it and everything below it after a new
			// authorization module is placed.
			short index = Convert.ToInt16(list.Count - 1);
			for (; index >= 0; index --) 
			{
				ProviderModule module = list.GetByIndex(index) as ProviderModule;
				if (module is AuthenticationModule) 
				{
					break;
				}
				else if (!(module is RtspHandlerModule)) 
				{
					module.sortOrder = sortorder;
					sortorder--;
				}
			}
			// Example: live authentication at 1 and handler at 2, with authorization and metering
			// switched on. The total is 4, the handler gets 4 and metering 3. The walk stops at
			// authentication, authorization gets 2, and the second loop gives authentication 1.
			if (!m_authorizationAdded && m_authorizationEnabled) 
			{
				m_authorizationModule.sortOrder = sortorder;
				m_authorizationModule.pipelineId = m_rtspPipeline.pipelineId;
				sortorder--;
				m_rtspPipeline.AddProviderModule(m_authorizationModule);
				m_authorizationAdded = true;
			}
			for (; index >= 0; index --) 
			{
				ProviderModule module = list.GetByIndex(index) as ProviderModule;
				if (!(module is RtspHandlerModule))
				{
					module.sortOrder = sortorder;
					sortorder--;
				}
			}
			// A new authentication module takes the lowest number. With no modules yet and all
			// four enabled, the numbers run from 5 (handler) down to 1.
			if (!m_authenticationAdded && m_authenticationEnabled) 
			{
				m_authenticationModule.sortOrder = sortorder;
				m_authenticationModule.pipelineId = m_rtspPipeline.pipelineId;
				sortorder--;
				m_rtspPipeline.AddProviderModule(m_authenticationModule);
				m_authenticationAdded = true;
			}
		}
	}
}
