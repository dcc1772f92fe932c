/*
 * Synchronously returns the balance owing items for one prescription service.
 */
using System;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionQuantitiesController
    {
        PrescriptionServiceBalanceOwingItemDataContract[] GetPrescriptionServiceBalanceOwings(Guid prescriptionServiceUniqueId);
    }
}
