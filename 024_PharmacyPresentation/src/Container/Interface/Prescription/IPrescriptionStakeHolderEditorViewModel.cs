using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Parte d'editor for Prescription Stakeholds (PrescriptionStakeHolderEditorViewModel)
    /// </summary>
    public interface IPrescriptionStakeHolderEditorViewModel : IContainerViewModel
    {
        /// <summary>
        /// Added an PrescriptionServiceSignature in current Prescription's list of signatures.
        /// </summary>
        /// <param name="prescriptionServiceSignatureDataContract">An PrescriptionServiceSignatureDataContract.</param>
        void SetCurrentPrescriptionServiceSignature(PrescriptionServiceSignatureDataContract prescriptionServiceSignatureDataContract);
    }
}
