using Castle.DynamicProxy;
using Infrastructure.DataContract.Messaging;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.Module.Communications.Proxy;
using Xunit;

namespace Pharmacy.Presentation.Module.Communications.Tests
{
    public class FaxingWorkFlowProxyTests
    {
        /// <summary>
        /// The workflow data context: keeps the request name and value it is given.
        /// </summary>
        private sealed class WorkflowDataContextFake : IInterceptor
        {
            public string RequestName { get; private set; }

            public object Value { get; private set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IWorkflowDataContext.SetData) && invocation.Arguments.Length == 2)
                {
                    RequestName = (string)invocation.Arguments[0];
                    Value = invocation.Arguments[1];
                }
            }
        }

        [Fact]
        public void SendMessageRequest_HandsTheFaxOnUnderTheFaxingRequestName()
        {
            var context = new WorkflowDataContextFake();
            var workflowDataContext = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IWorkflowDataContext>(context);
            var proxy = new FaxingWorkFlowProxy(() => null, () => null, () => null);
            var request = new SendMessageRequest();

            proxy.SendMessageRequest(workflowDataContext, request);

            Assert.Equal("Faxing.RequestMessage", context.RequestName);
            Assert.Same(request, context.Value);
        }
    }
}
