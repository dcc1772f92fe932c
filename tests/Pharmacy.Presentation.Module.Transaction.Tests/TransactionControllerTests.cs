using System;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Module.Transaction.Controllers;
using Pharmacy.Presentation.Workflow;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Module.Transaction.Tests
{
    public class TransactionControllerTests
    {
        /// <summary>
        /// The workflow client controller: answers the master workflow of a patient with a context
        /// of the given type, or with none.
        /// </summary>
        private sealed class WorkflowClientControllerFake : IInterceptor
        {
            private readonly WorkflowType? _masterWorkflowType;

            public WorkflowClientControllerFake(WorkflowType? masterWorkflowType)
            {
                _masterWorkflowType = masterWorkflowType;
            }

            public Guid AskedInstanceId { get; private set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IWorkflowClientController.GetMasterWorkflowDataContext)
                    && invocation.Arguments[0] is Guid instanceId)
                {
                    AskedInstanceId = instanceId;
                    invocation.ReturnValue = _masterWorkflowType == null
                        ? null
                        : new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IWorkflowDataContext>(new WorkflowTypeFake(_masterWorkflowType.Value));
                }
            }
        }

        private sealed class WorkflowTypeFake : IInterceptor
        {
            private readonly WorkflowType _workflowType;

            public WorkflowTypeFake(WorkflowType workflowType)
            {
                _workflowType = workflowType;
            }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IWorkflowDataContext.WorkflowType))
                {
                    invocation.ReturnValue = _workflowType;
                }
            }
        }

        /// <summary>
        /// Answers nothing: the controller's search helper only asks for the shell configuration.
        /// </summary>
        private sealed class NoAnswer : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
            }
        }

        private static bool IsConsultPatientOpenned(WorkflowType? masterWorkflowType)
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IShellConfigurationManager>(new NoAnswer()));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var fake = new WorkflowClientControllerFake(masterWorkflowType);
            var workflowClientController = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IWorkflowClientController>(fake);
            var controller = new TransactionController(null, () => null, null, null, null, null, null, () => workflowClientController);
            var patientUniqueId = Guid.NewGuid();

            var result = controller.IsConsultPatientOpenned(patientUniqueId);

            Assert.Equal(patientUniqueId, fake.AskedInstanceId);
            return result;
        }

        [Fact]
        public void IsConsultPatientOpenned_OnlyWhenThePatientsConsultationIsOpen()
        {
            Assert.False(IsConsultPatientOpenned(WorkflowType.CreatePrescription));
            Assert.True(IsConsultPatientOpenned(WorkflowType.ConsultPatient));
            Assert.False(IsConsultPatientOpenned(null));
        }
    }
}
