using System.Collections.Generic;
using System.Runtime.Serialization;
using Castle.DynamicProxy;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Xunit;

namespace Pharmacy.Presentation.Module.Patient.Tests
{
    public class PatientSyncDisCompositeViewModelTests
    {
        [Fact]
        public void ADemographicsPageWithoutDifferencesKeepsTheSynchronizeOfAnotherPage()
        {
            // The constructor builds the page view models through the container; the differences
            // read nothing that it sets.
            var viewModel = (PatientSyncDisCompositeViewModel)FormatterServices.GetUninitializedObject(typeof(PatientSyncDisCompositeViewModel));
            var observation = new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IDifferenceItemViewModel<ObservationDataContract>>();

            viewModel.OnObservationDifferences(new List<IDifferenceItemViewModel<ObservationDataContract>> { observation });
            viewModel.OnPatientDifference(new List<PatientCompare>());

            Assert.True(viewModel.IsDisPerformSynchronizeEnabled);
        }
    }
}
