/*
 * Inserts provider modules inside a transaction the caller owns, using the visitor pattern so each
 * module subtype sets its own type code. Each Visit validates the module, sets moduleType, and
 * inserts the shared row through AddProviderModule. The authentication, licensing and metering
 * overloads then store the new id on the module and add their own rows on the same transaction.
 * Nothing here commits or rolls back.
 */
namespace DallaDex.Management
{
	using System;
	using DallaDex.Management.DataAccess;
	using DallaDex.Management.BusinessObjects;
	using System.Data.OleDb;

	/// <summary>
	///		Summary description for AddProviderModuleVisitor.
	/// </summary>
	public class AddProviderModuleVisitor : IProviderModuleVisitor
	{
		private OleDbTransaction m_trans;

		public AddProviderModuleVisitor(OleDbTransaction trans)
		{
			m_trans = trans;
		}

		/// <summary>
		/// Only concrete subtypes have a type code, so a call with the base type fails at once.
		/// </summary>
		public void Visit(ProviderModule module)
		{
			throw new Exception("AddModuleVisitor::Visit(ProviderModule module) should not be called directly.");
		}

		public void Visit(AuthenticationModule module)
		{
			module.Validate();
			module.moduleType = "AUTHENTIC";
			int moduleId = AddProviderModule(module);

			AuthenticationModules authModules = new AuthenticationModules(m_trans);

			module.moduleId = moduleId;
			AuthenticationModuleHelper.Add(module, m_trans);

			// Skips methods marked as deleted; each remaining method is tagged with the new module
			// id before it is inserted.
			foreach (AuthenticationMethod method in module.authMethods)
			{
				if (method.isDeleted() == false)
				{
					method.moduleId = moduleId;
					AuthenticationMethodHelper.Add(method, m_trans);
				}
			}
		}

		public void Visit(AuthorizationModule module)
		{
			module.Validate();
			module.moduleType = "AUTHORIZE";
			AddProviderModule(module);
		}

		public void Visit(LicensingModule module)
		{
			module.Validate();
			module.moduleType = "LICENSE";
			int moduleId = AddProviderModule(module);
			module.moduleId = moduleId;
			LicensingModuleHelper.Add(module, m_trans);
		}

		public void Visit(MeteringModule module)
		{
			module.Validate();
			module.moduleType = "METER";
			int moduleId = AddProviderModule(module);
			module.moduleId = moduleId;
			MeteringModuleHelper.Add(module, m_trans);
		}

		public void Visit(RtspHandlerModule module)
		{
			module.Validate();
			module.moduleType = "RTSPHND";
			AddProviderModule(module);
		}

		public void Visit(HttpHandlerModule module)
		{
			module.Validate();
			module.moduleType = "HTTPHND";
			AddProviderModule(module);
		}

		public void Visit(CustomProviderModule module)
		{
			module.Validate();
			module.moduleType = "CUSTOM";
			AddProviderModule(module);
		}

		/// <summary>
		/// The insert does not return the new id, so it is read back by pipelineId and sortOrder.
		/// That pair must therefore match exactly one module row.
		/// </summary>
		protected int AddProviderModule(ProviderModule module)
		{
			module.Validate();
			DataAccess.Modules modules = new DataAccess.Modules(m_trans);
			ProviderModuleHelper.Add(module, m_trans);

			int moduleId;
			modules.GetPrimaryKey(module.pipelineId, module.sortOrder, out moduleId);
			return moduleId;
		}
	}
}
