using Castle.DynamicProxy;
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModelService;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class ViewModelFactoryServiceTests
    {
        public interface ISampleViewModel : IViewModel
        {
        }

        /// <summary>
        /// The application context: answers the active province it is given.
        /// </summary>
        private sealed class ProvinceContext : IInterceptor
        {
            public EnumCanadaProvince ActiveProvince { get; set; }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IApplicationContext.ActiveProvince))
                    invocation.ReturnValue = ActiveProvince;
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = System.Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }

        [Fact]
        public void AProvinceChangeResolvesTheRegistrationOfTheNewProvince()
        {
            var generator = new ProxyGenerator();
            var context = new ProvinceContext { ActiveProvince = EnumCanadaProvince.Quebec };
            var container = new UnityContainer();
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IMessenger>());
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IApplicationContext>(context));
            // The user context manager names WS-Trust types that Mono lacks; the factory reads nothing from it.
            container.RegisterFactory<IUserContextManager>(c => null);
            container.RegisterInstance(generator.CreateInterfaceProxyWithoutTarget<IValidationHelper>());
            var quebecViewModel = generator.CreateInterfaceProxyWithoutTarget<ISampleViewModel>();
            var defaultViewModel = generator.CreateInterfaceProxyWithoutTarget<ISampleViewModel>();
            container.RegisterInstance(Infrastructure.Common.TypeIdentifier.GetIdentifier<ISampleViewModel>(EnumCanadaProvince.Quebec), quebecViewModel);
            container.RegisterInstance(defaultViewModel);
            var factory = new ViewModelFactoryService(container);

            Assert.Same(quebecViewModel, factory.GetViewModelFactory<ISampleViewModel>());

            context.ActiveProvince = EnumCanadaProvince.Ontario;
            Assert.Same(defaultViewModel, factory.GetViewModelFactory<ISampleViewModel>());
        }
    }
}
