using System;
using Infrastructure.Workflow.Client.Interface;
using Xunit;

namespace Infrastructure.Workflow.Client.Tests
{
    public class WorkflowRequestCollectionTests
    {
        [Fact]
        public void ACollectionActivatesWithoutAContext()
        {
            var clientProxy = new WorkflowClientProxy(() => null, () => null, () => null);
            var requests = new WorkflowRequestCollection(new Lazy<IWorkflowClientProxy>(() => clientProxy));

            Assert.Null(Record.Exception(() => requests.Activate(null, null)));
            Assert.Null(Record.Exception(() => requests.ManageRequest("channel", "{}", null)));
        }
    }
}
