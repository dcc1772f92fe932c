using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Grid row for one payment card of the patient.
    /// </summary>
    public interface IPatientPaymentCardGridViewItemModel : IGridViewItemModel<PatientPaymentCardDataContract>
    {
    }
}
