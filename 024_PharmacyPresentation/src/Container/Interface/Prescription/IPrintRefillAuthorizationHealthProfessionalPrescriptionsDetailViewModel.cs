/*
 * Sets the contract for a refill-authorization detail view model holding
 * HealthProfessionalPrescriptions. Its data comes in through the setter, its parent is wired
 * through SetParent, and printing runs through PrintRefillAuthorizationAction.
 */
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel : IContainerViewModel,
        IPersistenceService<HealthProfessionalPrescriptions>
    {
        /// <summary>
        /// Method to set SetPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel
        /// </summary>
        /// <param name="prescriptionsParameter"></param>
        void SetPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailData(
            HealthProfessionalPrescriptions prescriptionsParameter);

        /// <summary>
        /// The print action takes the clinic-change event data together with a TorsaTro list
        /// response.
        /// </summary>
        void PrintRefillAuthorizationAction(PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModelEvent.ClinicChanged eventdata,
           TorsaTroListERarPrescriptionResponseDataContract torsaTroList);

        /// <summary>
        /// Passes in the parameters view model, which exposes SetIsEnabledValue for the child to
        /// call.
        /// </summary>
        void SetParent(
            IPrintRefillAuthorizationParametersViewModel printRefillAuthorizationParametersViewModel);
    }
}
