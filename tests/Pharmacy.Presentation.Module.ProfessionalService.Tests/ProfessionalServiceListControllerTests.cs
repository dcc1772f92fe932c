using System;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Module.ProfessionalService.Tests
{
    public class ProfessionalServiceListControllerTests
    {
        /// <summary>
        /// The professional service client: answers the list it was given for the request it was asked.
        /// </summary>
        private sealed class ProfessionalServiceClientFake : IInterceptor
        {
            public GetProfessionalServicesDataContract AskedRequest { get; private set; }

            public ProfessionalServicesDataContract Answer { get; set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IProfessionalServiceSimpleClient.GetProfessionalServices))
                {
                    AskedRequest = (GetProfessionalServicesDataContract)invocation.Arguments[0];
                    invocation.ReturnValue = Answer;
                }
            }
        }

        /// <summary>
        /// An active application context, so that the queue hands its answers on.
        /// </summary>
        private sealed class ActiveContext : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IApplicationContext.IsActive))
                {
                    invocation.ReturnValue = true;
                }
            }
        }

        [Fact]
        public void TheListIsReadThroughTheClientAndComesBackWithTheSelectionKept()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveContext()));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var client = new ProfessionalServiceClientFake { Answer = new ProfessionalServicesDataContract() };
            var controller = new ProfessionalServiceListController(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IProfessionalServiceSimpleClient>(client));
            var request = new GetProfessionalServicesDataContract { PatientUniqueId = Guid.NewGuid() };
            var selected = new ProfessionalServiceDataContract();
            ProfessionalServicesDataContract answered = null;
            ProfessionalServiceDataContract answeredSelection = null;
            var done = new ManualResetEventSlim();

            controller.GetProfessionalServices(request, selected, (list, selection) =>
            {
                answered = list;
                answeredSelection = selection;
                done.Set();
            });

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Same(request, client.AskedRequest);
            Assert.Same(client.Answer, answered);
            Assert.Same(selected, answeredSelection);
        }
    }
}
