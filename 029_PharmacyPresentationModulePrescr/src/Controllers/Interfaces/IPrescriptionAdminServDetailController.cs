/*
 * Declares one call that fetches product records for several prescription services at once, given
 * a list of their unique ids, and answers through a callback.
 */
using System;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionAdminServDetailController
    /// </summary>
    public interface IPrescriptionAdminServDetailController
    {
        void GetPrescriptionServiceProducts(GuidListDataContract prescriptionServiceUniqueIds, Action<PrescriptionServiceProductDataContract[]> callback);

    }
}
