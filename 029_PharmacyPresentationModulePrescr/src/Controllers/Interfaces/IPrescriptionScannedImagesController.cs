/*
 * Attaches scanned images to one or more prescriptions, and detaches them, reporting success as a
 * bool through callbacks. It also lists and reads the attached files. Only GetAttachedImages has a
 * cancel call, which takes no arguments.
 */
using System;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionScannedImagesController
    {
        void AttachImages(PrescriptionAttachedImagesDataContract dataContract, Action<bool> callback);
        void AttachImageToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList dataContract, Action<bool> callback);
        void DetachImages(PrescriptionAttachedImagesDataContract dataContract, Action<bool> callback);
        void GetAttachedImages(Guid prescriptionUniqueId, Guid prescriptionServiceUniqueId, Action<FileInfoDataContractCollection> callback);
        void CancelGetAttachedImages();
        void ReadAttachedImages(Guid[] attachedImages, Action<FileInfoDataContract[]> callback);
    }
}
