using System;
using Infrastructure.Cache;
using Infrastructure.Cache.Memory;
using Infrastructure.Common.Node;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Cache;
using Infrastructure.Workflow.Interfaces;
using Unity;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class WorkflowControllerTests
    {
        [Fact]
        public void KickUserFromAWorkflowNoLongerActiveDoesNothing()
        {
            var container = new UnityContainer();
            container.RegisterInstance<ICache>(new DefaultCache());
            container.RegisterType<IWorkflowListCache, WorkflowListCache>();
            var controller = new WorkflowController(container, new ApplicationNodeParameters(), new Tenant(1, "tenant"));
            var kicked = false;
            controller.WorkflowKickUserEvent.Event += (sender, args) => kicked = true;

            controller.KickUser(new WorkflowInstanceDataContract { InstanceId = Guid.NewGuid() }, Guid.NewGuid());

            Assert.False(kicked);
        }
    }
}
