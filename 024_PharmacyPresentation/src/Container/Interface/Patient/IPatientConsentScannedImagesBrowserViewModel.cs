/*
 * Specialises the scanned-images browser for patient consents and receives the
 * AttachedImageDataContract array to display.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IPatientConsentScannedImagesBrowserViewModel: IScannedImagesBrowserViewModel
    {
        void                SetPatientConsentScannedImagesBrowserData  (AttachedImageDataContract[] attachedImages);
        /// <summary>
        /// The array is passed by ref, so the implementation can replace the caller's array
        /// variable itself and not only change its elements.
        /// </summary>
        void                AssignDataContext                       (ref AttachedImageDataContract[] dataContract);
    }
}
