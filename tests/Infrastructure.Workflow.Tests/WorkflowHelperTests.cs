using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Workflow.Helper;
using Pharmacy.DataContract.Workflow;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class WorkflowHelperTests
    {
        private class ProgressService : IWorkflowProgressService
        {
            public List<WorkflowProgressDataContract> Updated = new List<WorkflowProgressDataContract>();

            public void OverrideTenant(ITenant tenant) { }
            public DataContractBase CreateProgress(WorkflowProgressDataContract progressDataContract) { return null; }
            public bool UpdateProgress(WorkflowProgressDataContract progressDataContract) { Updated.Add(progressDataContract); return true; }
            public void UpdatePrescriptionServiceUniqueId(WorkflowProgressDataContract progressDataContract) { }
            public DataContractBase Update(WorkflowProgressDataContract wfProgressContract) { return null; }
            public WorkflowProgressDataContract GetProgress(Guid progressUniqueId) { return null; }
        }

        [Fact]
        public void TheStepIsSentWithTheContextProgressAndAContextWithoutProgressGivesFalse()
        {
            var service = new ProgressService();
            var progress = new WorkflowProgressDataContract { Id = 5 };
            var withProgress = new WorkflowContextParameter(new[] { new KeyValuePair<string, object>("Progress", progress) }, WorkflowType.ConsultPatient);
            var withoutProgress = new WorkflowContextParameter(null, WorkflowType.ConsultPatient);

            Assert.True(WorkflowHelper.UpdateWorkflowProgress(service, withProgress, WorkflowStep.PrescriptionRequest_Started));
            Assert.Equal(WorkflowStep.PrescriptionRequest_Started, Assert.Single(service.Updated).LastStep);

            Assert.False(WorkflowHelper.UpdateWorkflowProgress(service, withoutProgress, WorkflowStep.PrescriptionRequest_Started));
            Assert.Single(service.Updated);
        }
    }
}
