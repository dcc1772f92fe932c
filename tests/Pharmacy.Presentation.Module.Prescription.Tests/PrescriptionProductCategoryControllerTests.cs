using System;
using System.Collections.Generic;
using System.Threading;
using Castle.DynamicProxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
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

        [Fact]
        public void APacksCoveragesAreAskedForItsPackAndServiceDateAndComeBackAsAList()
        {
            ActiveApplicationContext.Register();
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
