/*
 * Adds two entry points to the scanned image browser contract, both working on arrays of attached
 * images.
 */
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Scan;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Interface for IPatientLabTestResultScannedImagesBrowserView
    /// </summary>
    public interface IPatientLabTestResultScannedImagesBrowserViewModel : IScannedImagesBrowserViewModel
    {
        /// <summary>
        /// Loads the browser from an array of attached images.
        /// </summary>
        void SetPatientLabTestResultScannedImagesBrowserData(AttachedImageDataContract[] attachedImages);
        /// <summary>
        /// Takes the array by reference, so an implementation may replace the caller's array
        /// variable, not only its elements.
        /// </summary>
        void AssignDataContext(ref AttachedImageDataContract[] dataContract);

    }
}
