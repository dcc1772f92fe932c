using System;
using System.Collections.Generic;
using Infrastructure.Cache;
using Infrastructure.Cache.Memory;
using Infrastructure.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Unity;
using Xunit;
using PharmacyWorkflowType = Infrastructure.Workflow.GeneralFunctionalGroups.Pharmacy.PharmacyWorkflow.WorkflowType;

namespace Infrastructure.Workflow.Tests
{
    [Collection("GlobalContainer")]
    public class WorkflowServiceHelperTests
    {
        public WorkflowServiceHelperTests()
        {
            // The helper takes its cache from the container when it is first used.
            GlobalContainer.Unity = new UnityContainer();
            GlobalContainer.Unity.RegisterInstance<ICache>(new DefaultCache());
        }

        [Fact]
        public void ATransactionIsCreatedOverTheRunningOneOfItsPatient_OnlyForAPatientParameter()
        {
            var patient = Guid.NewGuid();
            var other = new WorkflowItem { InstanceId = Guid.NewGuid(), Key = Guid.NewGuid() };
            var running = new WorkflowItem { InstanceId = Guid.NewGuid(), Key = patient };
            var list = new List<WorkflowItem> { other, running };
            var create = new CreateWorkflowDataContract
            {
                Type = (WorkflowType)PharmacyWorkflowType.Transaction,
                Parameters = new[] { new WorkflowParameter { Name = TransactionWorkflowDefinition.PatientIdentificationParameter, Value = new PatientDataContract { UniqueId = patient } } }
            };

            Assert.Same(running, WorkflowServiceHelper.GetWorkflowItemByParameterKey(create, list));

            create.Parameters = new[] { new WorkflowParameter { Name = TransactionWorkflowDefinition.PatientIdentificationParameter, Value = patient } };
            Assert.Null(WorkflowServiceHelper.GetWorkflowItemByParameterKey(create, list));
        }
    }
}
