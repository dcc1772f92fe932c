using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    public class PrescriptionCompoundGridViewModelTests
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        [Fact]
        public void EachIngredientWithAProductIsGatheredOnce()
        {
            // The constructor needs the WPF application and the container, which Mono lacks; the
            // gathering reads only the rows and the controller.
            var grid = (PrescriptionCompoundGridViewModel)FormatterServices.GetUninitializedObject(typeof(PrescriptionCompoundGridViewModel));
            GC.SuppressFinalize(grid);
            var controller = Generator.CreateInterfaceProxyWithoutTarget<IPrescriptionCompoundController>(new ClassificationInterceptor());
            typeof(PrescriptionCompoundGridViewModel).GetField("_controller", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(grid, new Lazy<IPrescriptionCompoundController>(() => controller));
            var rows = new ObservableConcurrentCollection<IPrescriptionCompoundGridViewItemModel>
            {
                Row(new PrescriptionCompoundCompositionDataContract { ProductUniqueId = Guid.NewGuid() }),
                Row(new PrescriptionCompoundCompositionDataContract { ProductUniqueId = Guid.NewGuid() })
            };
            typeof(PrescriptionCompoundGridViewModel).GetProperty("CurrentBinding", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(grid, rows);

            var gathered = new List<PrescriptionCompoundCompositionExtendedDataContract>();
            typeof(PrescriptionCompoundGridViewModel).GetMethod("GatherPrescriptionCompoundComposition", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(List<PrescriptionCompoundCompositionExtendedDataContract>) }, null)
                .Invoke(grid, new object[] { gathered });

            Assert.Equal(2, gathered.Count);
        }

        [Fact]
        public void UntickingPreparedForAnotherEstablishmentGivesBackThePatientsThirdParties()
        {
            // Built as above; the insurer change also reads the active province, which an empty
            // application context answers with None.
            var grid = (PrescriptionCompoundGridViewModel)FormatterServices.GetUninitializedObject(typeof(PrescriptionCompoundGridViewModel));
            GC.SuppressFinalize(grid);
            var type = typeof(PrescriptionCompoundGridViewModel);
            var controller = Generator.CreateInterfaceProxyWithoutTarget<IPrescriptionCompoundController>(new ClassificationInterceptor());
            type.GetField("_controller", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, new Lazy<IPrescriptionCompoundController>(() => controller));
            type.GetProperty("CurrentBinding", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(grid, new ObservableConcurrentCollection<IPrescriptionCompoundGridViewItemModel>());
            typeof(ContainerViewModel).GetField("_viewModelFactory", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(grid, Generator.CreateInterfaceProxyWithoutTarget<IViewModelFactoryService>(new ApplicationContextInterceptor()));
            grid.CompoundCloseCommand = new DelegateCommand(() => { });
            var ramqUniqueId = Guid.NewGuid();
            grid.UpdateThirdParties(new Dictionary<StandardThirdParty, Guid> { { StandardThirdParty.Ramq, ramqUniqueId } });
            grid.IsPreparedForAnotherEstablishment = true;

            grid.IsPreparedForAnotherEstablishment = false;

            var thirdParties = (Dictionary<StandardThirdParty, Guid>)type.GetField("_thirdParties", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
            Assert.Equal(ramqUniqueId, Assert.Single(thirdParties).Value);
        }

        private static IPrescriptionCompoundGridViewItemModel Row(PrescriptionCompoundCompositionDataContract composition)
        {
            return Generator.CreateInterfaceProxyWithoutTarget<IPrescriptionCompoundGridViewItemModel>(new RowInterceptor(composition));
        }

        /// <summary>
        /// A grid row: hands out its composition and answers nothing else.
        /// </summary>
        private class RowInterceptor : IInterceptor
        {
            private readonly PrescriptionCompoundCompositionDataContract _composition;

            public RowInterceptor(PrescriptionCompoundCompositionDataContract composition)
            {
                _composition = composition;
            }

            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "AssignDataContext")
                {
                    invocation.SetArgumentValue(0, _composition);
                }
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                {
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }
            }
        }

        /// <summary>
        /// The view-model factory and its application context: the factory hands out the context,
        /// which answers every value with its default.
        /// </summary>
        private class ApplicationContextInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "get_" + nameof(IViewModelFactoryService.ApplicationContext))
                {
                    invocation.ReturnValue = Generator.CreateInterfaceProxyWithoutTarget<IApplicationContext>(this);
                }
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                {
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
                }
            }
        }

        /// <summary>
        /// The compound controller: answers a classification read at once, with no classification.
        /// </summary>
        private class ClassificationInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                if (invocation.Method.Name == "ReadAllClassifications")
                {
                    ((Action<ProductClassificationDataContract[]>)invocation.Arguments[1])(new ProductClassificationDataContract[0]);
                }
            }
        }
    }
}
