/*
 * Contract for a payment options panel that receives a patient record and persists its payment
 * settings back into one.
 */
namespace Pharmacy.Presentation.Module.Patient.Interface
{
  using Pharmacy.DataContract.Patient;
  using Pharmacy.Presentation.ViewModelService.Persistence;

  #region Public Interface

  public interface IPatientPaymentOptionsViewModel : Container.Interface.IContainerViewModel, IPersistenceService<PatientDataContract>
  {
    void SetPatientPaymentOptionsData(PatientDataContract patient);
  }

  #endregion
}
