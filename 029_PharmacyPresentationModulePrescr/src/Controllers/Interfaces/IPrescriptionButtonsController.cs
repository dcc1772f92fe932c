/*
 * Submits a list of prescription services as dispenses to DIS, and synchronously returns the
 * unique ids of the last prescription services for a transfer out.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionButtonsController
    {
        void SubmitDispensesToDis(IList<PrescriptionServiceDataContract> prescriptions);
        List<Guid> GetTransfertOutLastPrescriptionServiceUniqueIds(GetTransferOutLastPrescriptionServiceUniqueIdsDataContract param);
    }
}
