using System;
using System.Collections.Generic;
using Castle.DynamicProxy;
using CommonServiceLocator;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.ViewportManager;
using Unity;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    [Collection(ServiceLocatorCollection.Name)]
    public class ViewModelProviderTests
    {
        /// <summary>
        /// Stands for a view model: keeps its cache key and the handlers of its Ended event.
        /// </summary>
        private sealed class EndingViewModel : IInterceptor
        {
            private EventHandler _ended;
            private string _cacheKeyIdentifier;

            public void End(object sender)
            {
                _ended?.Invoke(sender, EventArgs.Empty);
            }

            public void Intercept(IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "add_Ended":
                        _ended += (EventHandler)invocation.Arguments[0];
                        break;
                    case "remove_Ended":
                        _ended -= (EventHandler)invocation.Arguments[0];
                        break;
                    case "set_CacheKeyIdentifier":
                        _cacheKeyIdentifier = (string)invocation.Arguments[0];
                        break;
                    case "get_CacheKeyIdentifier":
                        invocation.ReturnValue = _cacheKeyIdentifier;
                        break;
                    default:
                        if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                            invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                        break;
                }
            }
        }

        private sealed class PatientViewProperties : ViewProperties
        {
            public PatientViewProperties()
                : base(default(ViewportViews), EnumCanadaProvince.Alberta, null)
            {
                ModelViewType = typeof(IViewModel);
            }
        }

        [Fact]
        public void AnEndedViewModelIsReplacedByANewOneForTheSameRecord()
        {
            var generator = new ProxyGenerator();
            var viewModels = new List<EndingViewModel>();
            var container = new UnityContainer();
            container.RegisterFactory<IViewModel>(c =>
            {
                var viewModel = new EndingViewModel();
                viewModels.Add(viewModel);
                return generator.CreateInterfaceProxyWithoutTarget<IViewModel>(viewModel);
            });
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
            var provider = new ViewModelProvider();
            var properties = new PatientViewProperties();
            var key = Guid.NewGuid();

            var first = provider.GetViewModel(properties, key);
            Assert.Same(first, provider.GetViewModel(properties, key));

            viewModels[0].End(first);

            var second = provider.GetViewModel(properties, key);
            Assert.NotNull(second);
            Assert.NotSame(first, second);
        }
    }
}
