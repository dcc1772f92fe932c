using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Castle.DynamicProxy;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Workflow;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class WorkflowClientControllerTests
    {
        /// <summary>
        /// Stands for the outside collaborators: records the commands sent to the workflow client.
        /// </summary>
        private class RecordingInterceptor : IInterceptor
        {
            public List<Tuple<SendWorkflowCommandType, object>> Sent { get; } = new List<Tuple<SendWorkflowCommandType, object>>();

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "Send" && invocation.Arguments[0] is SendWorkflowCommand command)
                    Sent.Add(Tuple.Create(command.Command, invocation.Arguments[2]));
                if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }

        [Fact]
        public void BatchNotificationAnswersAreSentToTheWorkflowClientInOneCommand()
        {
            var generator = new ProxyGenerator();
            var workflowClient = new RecordingInterceptor();
            var clientProxy = generator.CreateInterfaceProxyWithoutTarget<IWorkflowClientProxy>(workflowClient);

            // The constructor the container uses: the manager and the event manager, then factories.
            var controller = new WorkflowClientController(
                generator.CreateInterfaceProxyWithoutTarget<IWorkflowClientManager>(new RecordingInterceptor()), null,
                generator.CreateInterfaceProxyWithoutTarget<IEventManager>(new RecordingInterceptor()),
                () => null, () => null, () => null, () => clientProxy, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null);
            var requests = new List<WorkflowManageNotificationRequest>
            {
                new WorkflowManageNotificationRequest { WorkflowInstanceId = Guid.NewGuid() },
                new WorkflowManageNotificationRequest { WorkflowInstanceId = Guid.NewGuid() }
            };

            try
            {
                controller.ManageBatchNotifications(requests);

                var sent = Assert.Single(workflowClient.Sent);
                Assert.Equal(SendWorkflowCommandType.ManageBatchNotifications, sent.Item1);
                Assert.Same(requests, ((WorkflowInstanceDataContract<List<WorkflowManageNotificationRequest>>)sent.Item2).Data);
            }
            finally
            {
                // The controller's master-workflow thread runs until cancelled; left running, Mono's unload of the test
                // domain aborts it into its one-minute pause after a failure, and the runner waits (or hangs).
                var worker = (BackgroundThread)typeof(WorkflowClientController).GetField("MasterWorkflowBackgroundWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
                worker.Cancel();
                ((Thread)typeof(BackgroundThread).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(worker)).Join(5000);
            }
        }

        [Fact]
        public void ASlaveEndedUnderAMasterThatIsNotCurrentIsRemovedFromItsMaster()
        {
            var generator = new ProxyGenerator();
            var controller = new WorkflowClientController(
                generator.CreateInterfaceProxyWithoutTarget<IWorkflowClientManager>(new RecordingInterceptor()), null,
                generator.CreateInterfaceProxyWithoutTarget<IEventManager>(new RecordingInterceptor()),
                () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null, () => null,
                () => null, () => null);
            var masterId = Guid.NewGuid();
            var slaveId = Guid.NewGuid();

            try
            {
                // A master holding one slave; no master is current, as when the user works in another file.
                var masterWorkflowType = typeof(WorkflowClientController).GetNestedType("MasterWorkflow", BindingFlags.NonPublic);
                var master = Activator.CreateInstance(masterWorkflowType, controller, generator.CreateInterfaceProxyWithoutTarget<IMasterWorkflowDataContext>(new RecordingInterceptor()));
                var slaves = (ConcurrentDictionary<Guid, IWorkflowDataContext>)masterWorkflowType.GetProperty("Slave").GetValue(master);
                slaves.TryAdd(slaveId, generator.CreateInterfaceProxyWithoutTarget<IWorkflowDataContext>(new RecordingInterceptor()));
                ((IDictionary)typeof(WorkflowClientController).GetField("WorkflowList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller)).Add(masterId, master);

                typeof(WorkflowClientController).GetMethod("ManageSlaveWorkflowEnded", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(controller, new object[] { new WorkflowEnd { MasterWorkflowInstanceId = masterId, WorkflowInstanceId = slaveId, Type = WorkflowType.UpdatePatient } });

                Assert.Empty(slaves);
            }
            finally
            {
                var worker = (BackgroundThread)typeof(WorkflowClientController).GetField("MasterWorkflowBackgroundWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
                worker.Cancel();
                ((Thread)typeof(BackgroundThread).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(worker)).Join(5000);
            }
        }
    }
}
