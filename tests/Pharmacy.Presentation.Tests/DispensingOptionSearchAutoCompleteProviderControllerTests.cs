using System;
using Castle.DynamicProxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class DispensingOptionSearchAutoCompleteProviderControllerTests
    {
        /// <summary>
        /// Stands for the service clients: the data store holds no dispensing option, and every
        /// other read answers null.
        /// </summary>
        private class ServiceInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "ReadAllDispensingOption")
                    invocation.ReturnValue = new DispensingOptionDataContract[0];
            }
        }

        [Fact]
        public void NoPatientServiceOptionsGiveAnEmptyList()
        {
            var generator = new ProxyGenerator();
            var cdmClient = generator.CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(new ServiceInterceptor());
            // The patient service answers with null for its dispensing options.
            var patientClient = generator.CreateInterfaceProxyWithoutTarget<IPatientServiceSimpleClient>(new ServiceInterceptor());
            var controller = new DispensingOptionSearchAutoCompleteProviderController(() => cdmClient, () => patientClient);

            var result = controller.ReadAllDispensingOption(new ReadAllDispensingOptionParam());

            Assert.Empty(result.AllNoneCdmDispensingOption);
        }
    }
}
