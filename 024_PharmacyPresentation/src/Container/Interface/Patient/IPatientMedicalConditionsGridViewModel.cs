using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// View Model Interface for Patient Medical Condition Page
    /// </summary>
    public interface IPatientMedicalConditionsGridViewModel : IContainerViewModel, IPersistenceService<MedicalConditionDataContract[]>, IPatientClinicalInformationChildViewModel
    {
        /// <summary>
        /// Shows the current medical conditions
        /// </summary>
        /// <param name="medicalConditionsDataContract">A value of <see cref="MedicalConditionDataContract"/> type that specifies the medical condition collection.</param>
        void SetCurrentMedicalConditions(MedicalConditionDataContract[] medicalConditionsDataContract);

        /// <summary>
        /// Refreshes Medical Condition Basic on Dis information
        /// </summary>
        /// <param name="disProfileDataContract"></param>
        void RefreshDisProfile(DisProfileDataContract disProfileDataContract);

        /// <summary>
        /// Refreshes Dis Synchronization Maintenance Grid
        /// </summary>
        /// <param name="medicalConditionDifferences"></param>
        void RefreshSynchronizeDisPatient(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> medicalConditionDifferences);

        /// <summary>
        /// Add new Medical Condition
        /// </summary>
        void DoAddMedicalCondition();

        /// <summary>
        /// Cancels all changes
        /// </summary>
        void DoCancel();

        /// <summary>
        /// Saves changes and persists to the data store
        /// </summary>
        void DoSave(MedicalConditionDataContract[] medicalConditionsDataContract, bool isNewOne);

        /// <summary>
        /// Obtain medical condition object from view model
        /// </summary>
        /// <param name="medicalConditionUniqueId">A value of <see cref="DataContractBase"/> type that specifies a unique identifier to use in searching in the object collection.</param>
        /// <returns>A value of <see cref="Infrastructure.DataContract.CDM.MedicalConditionDataContract"/> type containing the object.</returns>
        Infrastructure.DataContract.CDM.MedicalConditionDataContract GetMedicalCondition(DataContractBase medicalConditionUniqueId);

        /// <summary>
        /// Refresh the Medical Condition Count in the Patient Header
        /// </summary>
        void RefreshPatientHeader();

        /// <summary>
        /// Refreshes Observation Grid after clinic information has been approved
        /// </summary>
        void RefreshGrid();
    }
}
