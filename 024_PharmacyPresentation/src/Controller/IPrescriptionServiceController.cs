/*
 * Declares a single read of a prescription service by unique id, with the result delivered through
 * the callback.
 */
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPrescriptionServiceController
    {
        void GetPrescriptionService(Guid prescriptionServiceUniqueId, Action<PrescriptionServiceDataContract> callback);
    }
}
