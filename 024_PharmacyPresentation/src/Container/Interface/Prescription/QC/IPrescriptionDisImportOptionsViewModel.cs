using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Interface.Prescription.QC
{
    /// <summary>
    /// Interface hereditting of any view model with parameters for import options (PrescriptionDisImportOptionsViewModel).
    /// </summary>
    public interface IPrescriptionDisImportOptionsViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets the current prescription rx signature.
        /// </summary>
        string RxSig { get; }
        /// <summary>
        /// Needs both the prescription service data and the owning prescription view model, because
        /// this screen reads details from the parent.
        /// </summary>
        void SetPrescriptionDisImportOptionsData(PrescriptionServiceDataContract prescriptionParam, IPrescriptionViewModel prescriptionViewModel);
    }
}
