using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// View Model Interface for Patient Detail Observation Page
    /// </summary>
    public interface IPatientDetailObservationViewModel : IContainerViewModel, IPersistenceService<ObservationDataContract[]>, IGridViewModel<ObservationDataContract>, IPatientClinicalInformationChildViewModel
    {
        /// <summary>
        /// Shows the current observations
        /// </summary>
        /// <param name="ObservationsDataContract">A value of <see cref="ObservationDataContract"/> type that specifies the observation collection.</param>
        void SetCurrentObservations(ObservationDataContract[] ObservationsDataContract);

        /// <summary>
        /// Refreshes Observation Basic on Dis information
        /// </summary>
        /// <param name="disProfileDataContract"></param>
        void RefreshDisProfile(DisProfileDataContract disProfileDataContract);

        /// <summary>
        /// Refreshes Dis Synchronization Maintenance Grid
        /// </summary>
        /// <param name="observationDifferences"></param>
        void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<ObservationDataContract>> observationDifferences);        

        /// <summary>
        /// Refreshes Observation Grid after clinic information has been approved
        /// </summary>
        void RefreshGrid();
    }
}
