using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for Patient Detail Group Page View Model
    /// </summary>
    public interface IPatientDetailGroupViewModel : IContainerViewModel, IPersistenceService<PatientGroupDataContract[]>, IGridViewModel<PatientGroupDataContract>, IPatientDetailCompositeChildViewModel
    {
        /// <summary>
        /// Updates the patient group Data
        /// </summary>
        /// <param name="patientGroup">A value of <see cref="PatientGroupDataContract"/> type that specifies the Patient Group object.</param>
        void SetPatientDetailGroupData(PatientGroupDataContract[] patientGroup);

        /// <summary>
        /// Create Patient Detail Group
        /// </summary>
        void CreatePatientDetailGroup();

        /// <summary>
        /// Pharmacy Refresh Command
        /// </summary>
        void RefreshCommand();
    }
}
