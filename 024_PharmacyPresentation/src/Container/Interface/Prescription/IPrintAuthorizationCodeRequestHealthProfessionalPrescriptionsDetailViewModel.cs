/*
 * Sets the contract for a detail view model centred on one HealthProfessionalPrescriptions object.
 * Callers load the object through the Set...Data method. They push clinic changes by passing the
 * ClinicChanged type nested in the matching event class.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// The persistence base is typed on the same HealthProfessionalPrescriptions that the data
    /// setter takes.
    /// </summary>
    public interface IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel : IContainerViewModel, 
        IPersistenceService<HealthProfessionalPrescriptions>
    {
        /// <summary>
        /// Method to set PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetail Data
        /// </summary>
        /// <param name="healthProfessionalPrescriptions"></param>
        void SetPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailData(HealthProfessionalPrescriptions healthProfessionalPrescriptions);

        /// <summary>
        /// Method to update Clinic property
        /// </summary>
        /// <param name="clinicChangedEvent"></param>
        void SetParameterClinicChanged(PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged clinicChangedEvent);
    }
}
