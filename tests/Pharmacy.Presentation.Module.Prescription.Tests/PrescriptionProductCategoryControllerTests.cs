using System;
using System.Collections.Generic;
using System.Threading;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class PrescriptionProductCategoryControllerTests
    {
        /// <summary>
        /// The CDM client: answers the coverages it was given and keeps the request it was asked.
        /// </summary>
        private sealed class CdmClientFake : IInterceptor
        {
            public ReadPackCoveragesDataContract AskedRequest { get; private set; }

            public PackCoverageDataContract[] Answer { get; set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IPharmacyCdmServiceSimpleClient.ReadPackCoverages))
                {
                    AskedRequest = (ReadPackCoveragesDataContract)invocation.Arguments[0];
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
        public void APacksCoveragesAreAskedForItsPackAndServiceDateAndComeBackAsAList()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveContext()));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var client = new CdmClientFake { Answer = new[] { new PackCoverageDataContract(), new PackCoverageDataContract() } };
            var controller = new PrescriptionProductCategoryController(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(client));
            var parameters = new LoadPackCoveragesParam { ProductPackUniqueId = Guid.NewGuid(), ServiceDate = new DateTime(2026, 3, 2) };
            List<PackCoverageDataContract> answered = null;
            var done = new ManualResetEventSlim();

            controller.ReadPackCoverages(parameters, coverages =>
            {
                answered = coverages;
                done.Set();
            });

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(parameters.ProductPackUniqueId, client.AskedRequest.PackUniqueId);
            Assert.Equal(parameters.ServiceDate, client.AskedRequest.Date);
            Assert.Equal(client.Answer, answered);
        }
    }
}
