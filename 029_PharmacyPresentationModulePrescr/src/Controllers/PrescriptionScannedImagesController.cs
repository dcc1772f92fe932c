/*
 * Attaches, detaches and reads scanned images for prescriptions through the prescription service.
 * Each public method passes its arguments, a private worker and the caller's callback to one queue
 * in the static list. The queue index matches the order of the names there, not the order of the
 * methods in this class. Every worker obtains a client from the factory when it runs and makes a
 * single service call. The only cancellable queue is the one for GetAttachedImages.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionScannedImagesController : IPrescriptionScannedImagesController
    {
        /// <summary>
        /// The list is static, so all instances share these five queues. Changing the order of the
        /// names breaks every hard-coded index below.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("PrescriptionScannedImagesController.AttachImages"
                , "PrescriptionScannedImagesController.DetachImages"
                , "PrescriptionScannedImagesController.GetAttachedImages"
                , "PrescriptionScannedImagesController.AttachImageToMultiplePrescriptions"
                , "PrescriptionScannedImagesController.ReadAttachedImages");

        /// <summary>
        /// A factory rather than a client, so each worker obtains its client at the time it runs.
        /// </summary>
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        public PrescriptionScannedImagesController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            this.PrescriptionClient = prescriptionClient;
        }

        public void AttachImageToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList dataContract, Action<bool> callback)
        {
            // Uses index 3 even though this method is declared first, because the index follows
            // the name list.
            QueueableControllers[3].Enqueue(dataContract, AttachImageToMultipleRx, callback);
        }

        private bool AttachImageToMultipleRx(PrescriptionAttachedImagesDataContractList dataContract)
        {
            // Unlike the single-image workers, this passes on the service's own boolean result.
            return PrescriptionClient().AttachImagesToMultiplePrescriptions(dataContract);
        }

        public void AttachImages(PrescriptionAttachedImagesDataContract dataContract, Action<bool> callback)
        {
            QueueableControllers[0].Enqueue(dataContract, AttachImages, callback);
        }

        private bool AttachImages(PrescriptionAttachedImagesDataContract dataContract)
        {
            // The service call returns nothing used here. True is reported once the call returns;
            // if the call throws, the return is never reached.
            this.PrescriptionClient().AttachImages(dataContract);
            return true;
        }

        public void DetachImages(PrescriptionAttachedImagesDataContract dataContract, Action<bool> callback)
        {
            QueueableControllers[1].Enqueue(dataContract, DetachImages, callback);
        }

        private bool DetachImages(PrescriptionAttachedImagesDataContract dataContract)
        {
            // As with AttachImages, true only means the service call returned.
            this.PrescriptionClient().DetachImages(dataContract);
            return true;
        }
        
        public void CancelGetAttachedImages()
        {
            // This cancels only queue 2, so pending attach, detach or ReadAttachedImages requests
            // are unaffected.
            QueueableControllers[2].Cancel();
        }

        public void GetAttachedImages(Guid prescriptionUniqueId, Guid prescriptionServiceUniqueId, Action<FileInfoDataContractCollection> callback)
        {
            // Uses the two-argument Enqueue form, passing both ids through to the worker.
            QueueableControllers[2].Enqueue(prescriptionUniqueId, prescriptionServiceUniqueId, GetAttachedImages, callback);
        }

        private FileInfoDataContractCollection GetAttachedImages(Guid prescriptionUniqueId, Guid prescriptionServiceUniqueId)
        {
            return this.PrescriptionClient().GetAttachedImages(new GetAttachedImagesDataContract()
            {
                PrescriptionUniqueId = prescriptionUniqueId,
                PrescriptionServiceUniqueId = prescriptionServiceUniqueId
            });
        }

        public void ReadAttachedImages(Guid[] attachedImages, Action<FileInfoDataContract[]> callback)
        {
            // Index 4 matches ReadAttachedImages, the last name in the list.
            QueueableControllers[4].Enqueue(attachedImages, ReadAttachedImages, callback);
        }

        private FileInfoDataContract[] ReadAttachedImages(Guid[] attachedImages)
        {
            return this.PrescriptionClient().ReadListAttachedImages(attachedImages);
        }
    }
}
