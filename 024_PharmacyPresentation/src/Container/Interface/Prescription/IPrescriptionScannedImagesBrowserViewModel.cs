using System;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Interface hereitting of any viewModel with parameters for scan prescription (PrescriptionScannedImagesBrowserViewModel).
    /// </summary>
    public interface IPrescriptionScannedImagesBrowserViewModel : IScannedImagesBrowserViewModel, IContainerViewModel, IPersistenceService<Guid[]>
    {
        /// <summary>
        /// Removes every image currently attached to the prescription.
        /// </summary>
        void ClearAttachedImages();

        /// <summary>
        /// Refresh gallery liste images
        /// </summary>
        void RefreshPrescriptionScannedImagesBrowserViewModelData();

        /// <summary>
        /// Refresh scanned image for prescription in first step 
        /// </summary>
        /// <param name="fileInfoParam">Collection of image</param>
        /// <param name="scanImagesidentifierTopMost">Select the uniqueid of an image (null to select nothing)</param>
        void SetPrescriptionScannedImagesBrowserViewModelData(FileInfoDataContract[] fileInfoParam, Guid? scanImagesidentifierTopMost);

        /// <summary>
        /// Closes the window tied to the given unique id, so several windows can stay open at once.
        /// </summary>
        void CloseWindow(Guid uniqueId);
    }
}
