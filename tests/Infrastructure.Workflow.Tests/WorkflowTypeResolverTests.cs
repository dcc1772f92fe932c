using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Implementation.Interfaces.Patient;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class WorkflowTypeResolverTests
    {
        [Fact]
        public void AWorkflowTypeAndItsContractResolveToEachOther()
        {
            var contract = WorkflowTypeResolver.Resolve(WorkflowType.ConsultPatient);

            Assert.Equal(typeof(IConsultPatientWorkflow), contract);
            Assert.Equal(WorkflowType.ConsultPatient, WorkflowTypeResolver.Resolve(contract));
            Assert.Null(WorkflowTypeResolver.Resolve(WorkflowType.Unknown));
        }
    }
}
