/*
 * Declares the payment cards view model. It is loaded with an array of patient payment card
 * contracts and persists the same array type through IPersistenceService.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientPaymentCardsViewModel : IContainerViewModel, IPersistenceService<PatientPaymentCardDataContract[]>
    {
        void SetCurrentPatientPaymentCards(PatientPaymentCardDataContract[] patientPaymentCards);
    }
}
