/*
 * Saves changes to a provider module by dispatching on its concrete type: each Visit overload
 * validates the module, sets its moduleType code and writes it with the matching helper, all
 * inside the transaction passed to the constructor. The caller owns that transaction and must
 * commit or roll it back; the visitor does neither.
 */
namespace DallaDex.Management
{
  using System;
  using System.Data.SqlClient;
  using System.Data.OleDb;


  using DallaDex.Management.BusinessObjects;
  using DallaDex.Management.DataAccess;
  using SDK = DallaDex.Management;


  public class UpdateProviderModuleVisitor : IProviderModuleVisitor
  {
    private OleDbTransaction m_trans;

    public UpdateProviderModuleVisitor(OleDbTransaction trans)
    {
      m_trans = trans;
    }

    public void Visit(ProviderModule module)
    {
      // A module passed with the static type ProviderModule resolves to this overload and is
      // rejected.
      throw new Exception("UpdateModuleVisitor::Visit(ProviderModule module) should not be called directly.");
    }

    public void Visit(AuthenticationModule module)
    {
      module.Validate();

      module.moduleType = "AUTHENTIC";
      // Authentication modules are written through their own helper instead of
      // UpdateProviderModule.
      AuthenticationModuleHelper.HandleUpdate(
          module,
          m_trans
          );

      // Methods are handled only while the module is kept; modified methods that are not deleted
      // are tied to this module's id first, and every method is then passed to HandleUpdate.
      if (!module.isDeleted())
      {
        foreach (AuthenticationMethod authMethod in module.authMethods)
        {
          if (!authMethod.isDeleted() && !authMethod.isUnmodified())
          {
            authMethod.moduleId = module.moduleId;
          }
          AuthenticationMethodHelper.HandleUpdate(authMethod, m_trans);
        }
      }
    }

    public void Visit(AuthorizationModule module)
    {
      module.Validate();

      module.moduleType = "AUTHORIZE";
      UpdateProviderModule(module);
    }

    public void Visit(LicensingModule module)
    {
      module.Validate();

      module.moduleType = "LICENSE";
      // The shared provider-module row is written before the licensing-specific data.
      UpdateProviderModule(module);
      LicensingModuleHelper.HandleUpdate(module, m_trans);
    }

    public void Visit(MeteringModule module)
    {
      module.Validate();

      module.moduleType = "METER";
      UpdateProviderModule(module);
      MeteringModuleHelper.HandleUpdate(module, m_trans);
    }

    public void Visit(RtspHandlerModule module)
    {
      module.Validate();

      module.moduleType = "RTSPHND";
      UpdateProviderModule(module);
    }

    public void Visit(HttpHandlerModule module)
    {
      module.Validate();

      module.moduleType = "HTTPHND";
      UpdateProviderModule(module);
    }

    public void Visit(CustomProviderModule module)
    {
      module.Validate();

      module.moduleType = "CUSTOM";
      UpdateProviderModule(module);
    }

    protected void UpdateProviderModule(ProviderModule module) {
      module.Validate();

      ProviderModuleHelper.HandleUpdate(module, m_trans);
    }
  }
}
