using System.Linq;
using DallaDex.Management.DataAccess;
using Xunit;

namespace DallaDex.Tests.Data
{
	public class ProviderTests : DbTest
	{
		[Fact]
		public void ProviderWithPipelineAndModules()
		{
			int providerId = NewProvider("Policy A");
			Pipelines pipelines = new Pipelines(trans);
			pipelines.Add(new PipelinesData { pipeline_type = "RTSP", provider_id = providerId, server_id = int.MinValue });
			int pipelineId;
			pipelines.GetPrimaryKey("RTSP", providerId, out pipelineId);
			Modules modules = new Modules(trans);
			modules.Add(new ModulesData { pipeline_id = pipelineId, module_type = "AUTHORIZE", sort_order = 2 });
			modules.Add(new ModulesData { pipeline_id = pipelineId, module_type = "AUTHENTIC", sort_order = 1, library_file = "ddauthn.dll" });
			int moduleId;
			modules.GetPrimaryKey(pipelineId, 1, out moduleId);
			AuthenticationModules authModules = new AuthenticationModules(trans);
			authModules.Add(new AuthenticationModulesData { module_id = moduleId, auth_timeout = 10, domain_id = 1 });

			Providers providers = new Providers(trans);
			ProvidersData provider = providers.Get(providerId);
			provider.expiration = 30;
			providers.Update(provider);
			Assert.Equal((short)30, providers.Get(providerId).expiration);
			Assert.Equal(int.MinValue, pipelines.GetListBy__provider_id(providerId).Single().server_id);
			Assert.Equal(new[] { "AUTHENTIC", "AUTHORIZE" }, modules.GetListBy__pipeline_id(pipelineId).Select(m => m.module_type));
			Assert.Equal((short)10, authModules.Get(moduleId).auth_timeout);

			// the pipelines, modules and module settings go with the provider
			providers.Delete(providerId);
			Assert.Empty(pipelines.GetListBy__provider_id(providerId));
			Assert.Empty(modules.GetListBy__pipeline_id(pipelineId));
			Assert.Empty(authModules.GetListBy__module_id(moduleId));
		}
	}
}
