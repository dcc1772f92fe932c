using System.Linq;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Group;
using Unity;
using Xunit;

namespace Infrastructure.Workflow.Client.Tests
{
    public class WorkflowClientModuleTests
    {
        [Fact]
        public void ConfiguredRegistryLetsTheManagerFindTheGroupProxies()
        {
            var container = new UnityContainer();
            new WorkflowClientModule().Configure(container);

            // WorkflowClientManager.Initialize loads as modules the proxies ResolveAll returns.
            var proxies = container.ResolveAll<IWorkflowProxyBase>().ToList();

            Assert.Contains(container.Resolve<IConsultPatientGroupWorkflowProxy>(), proxies);
            Assert.Contains(container.Resolve<IConsultTransactionGroupWorkflowProxy>(), proxies);
        }
    }
}
