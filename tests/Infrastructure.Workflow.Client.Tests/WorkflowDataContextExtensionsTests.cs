using Infrastructure.Workflow.Client.Interface;
using Xunit;

namespace Infrastructure.Workflow.Client.Tests
{
    public class WorkflowDataContextExtensionsTests
    {
        [Fact]
        public void NoContextGivesNoPrescription()
        {
            IWorkflowDataContext none = null;

            Assert.Null(none.ExtractPrescriptionFromStash());
        }
    }
}
