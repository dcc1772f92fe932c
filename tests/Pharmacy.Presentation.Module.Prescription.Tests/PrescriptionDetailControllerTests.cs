using System;
using System.Threading;
using Castle.DynamicProxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class PrescriptionDetailControllerTests
    {
        /// <summary>
        /// The CDM client: answers the product's categories it was given.
        /// </summary>
        private sealed class CdmClientFake : IInterceptor
        {
            public ProductCategoryDataContract[] Categories { get; set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == nameof(IPharmacyCdmServiceSimpleClient.ReadAllProductCategories))
                {
                    invocation.ReturnValue = Categories;
                }
            }
        }

        [Fact]
        public void AProductsCategoryIsItsFirstLiveOneWhenADeletedOneComesFirst()
        {
            ActiveApplicationContext.Register();
            var live = new ProductCategoryDataContract();
            var client = new CdmClientFake { Categories = new[] { new ProductCategoryDataContract { Deleted = new DateTime(2025, 1, 2) }, live } };
            var controller = new PrescriptionDetailController(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPharmacyCdmServiceSimpleClient>(client), null, () => null);
            ProductCategoryDataContract answered = null;
            var done = new ManualResetEventSlim();

            controller.ReadProductCategory(Guid.NewGuid(), category =>
            {
                answered = category;
                done.Set();
            });

            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Same(live, answered);
        }
    }
}
