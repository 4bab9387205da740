/*
 * Declares a visitor with one Visit overload for ProviderModule and for each of seven other module
 * types, chosen by argument type.
 */
namespace DallaDex.Management.BusinessObjects
{
	public interface IProviderModuleVisitor
	{
		void Visit(ProviderModule module);
		void Visit(AuthenticationModule module);
		void Visit(AuthorizationModule module);
		void Visit(LicensingModule module);
		void Visit(MeteringModule module);
		void Visit(RtspHandlerModule module);
		void Visit(HttpHandlerModule module);
		void Visit(CustomProviderModule module);
	}
}
