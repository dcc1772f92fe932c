using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Represents the interface that describes the methods and properties used by ViewModels to interact with PatientSyncDisDemographicView
    /// </summary>
    public interface IPatientSyncDisDemographicViewModel : IPatientSyncDisViewModel
    {    
        /// <summary>
        /// Performs UI update when the selection is changed
        /// </summary>
        void OnSelectionChanged();
    }
}
