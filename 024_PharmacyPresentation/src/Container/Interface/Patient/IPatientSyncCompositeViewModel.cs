using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Represents the interface that describes the methods and properties used by ViewModels to interact with PatientSyncCompositeView
    /// </summary>
    public interface IPatientSyncCompositeViewModel
    {    
        /// <summary>
        /// Method executed when a patient different is identified
        /// </summary>
        /// <param name="data">A value of dif data collection</param>
        void OnPatientDifference(List<PatientCompare> data);

        /// <summary>
        /// Method executed when a clinical problems difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{ClinicalInformationItemDataContract}}"/> type that specifies the item difference collection.</param>
        void OnClinicalProblemDifferences(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> data);

        /// <summary>
        /// Method executed when a medical condition difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{ClinicalInformationItemDataContract}}"/> type that specifies the item difference collection.</param>
        void OnMedicalConditionDifferences(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> data);

        /// <summary>
        /// Method executed when a observation medical condition difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{ObservationDataContract}}"/> type that specifies the item difference collection.</param>
        void OnObservationDifferences(List<IDifferenceItemViewModel<ObservationDataContract>> data);

        /// <summary>
        /// Method executed when a vaccination difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{VaccinationDataContract}}"/> type that specifies the item difference collection.</param>
        void OnVaccinationDifferences(List<IDifferenceItemViewModel<VaccinationDataContract>> data);

        /// <summary>
        /// Method executed when a professional service difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{PatientProfessionalServiceDataContract}}"/> type that specifies the item difference collection.</param>
        void OnProfessionalServiceDifferences(List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> data);

        /// <summary>
        /// Method executed when a prescriptions difference is identified
        /// </summary>
        /// <param name="data">A value of <see cref="List{IDifferenceItemViewModel{PrescriptionServiceSummaryDataContract}}"/> type that specifies the item difference collection.</param>
        void OnPrescriptionsDifferences(List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>> data);
    }
}
