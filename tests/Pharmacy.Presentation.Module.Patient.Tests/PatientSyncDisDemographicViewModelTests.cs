using System;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PatientSyncDisDemographicViewModelTests
    {
        [Fact]
        public void ARefreshWithNoProfileForTheNewPatientDropsThePreviousPatientsRows()
        {
            // The view-model base needs the WPF application, which Mono lacks; the refresh reads
            // only the list, the data handler and the patient. The handler finds no profile.
            var page = (PatientSyncDisDemographicViewModel)FormatterServices.GetUninitializedObject(typeof(PatientSyncDisDemographicViewModel));
            var type = typeof(PatientSyncDisDemographicViewModel);
            var rows = new ObservableConcurrentCollection<IPatientDetailDifferenceItemViewModel>
            {
                new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IPatientDetailDifferenceItemViewModel>()
            };
            type.GetField("_differencesList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, rows);
            type.GetField("_disDataHandler", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(page, new Lazy<IDisDataHandler>(() => new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IDisDataHandler>(new NoProfile())));
            page.CurrentPatient = new PatientDataContract();

            type.GetMethod("GetInformationToDisplay", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null });

            Assert.Empty(page.DifferencesList);
        }

        private class NoProfile : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
            }
        }
    }
}
