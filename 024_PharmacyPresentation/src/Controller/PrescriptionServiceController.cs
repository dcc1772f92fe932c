/*
 * Loads a prescription service by its unique id through a queued request. The public method puts
 * the id, the loader and the callback on the first entry of a static list of queueable
 * controllers, and the loader asks the prescription service client for the record.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Controller
{
    public class PrescriptionServiceController : IPrescriptionServiceController
    {
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(new[]{"PrescriptionServiceController.GetPrescriptionService"});

        public PrescriptionServiceController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            PrescriptionClient = prescriptionClient;
        }

        public void GetPrescriptionService(Guid prescriptionServiceUniqueId,
                                           Action<PrescriptionServiceDataContract> callback)
        {
            QueueableControllers[0].Enqueue(prescriptionServiceUniqueId,LoadServiceAsync, callback);
        }

        private PrescriptionServiceDataContract LoadServiceAsync(Guid prescriptionServiceUniqueId)
        {
            // FillInfosSection.All asks the service to fill every info section rather than a
            // subset.
            return PrescriptionClient().GetPrescriptionService( new GetPrescriptionServiceDataContract(prescriptionServiceUniqueId, FillInfosSection.All));
        }
    }
}
