/*
 * Declares a single read of a health professional by unique id, with the record handed to the
 * given callback.
 */
using System;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionXferController
    /// </summary>
    public interface IPrescriptionXferController
    {
        void ReadHealthProfessional(Guid healthProfessionalUniqueId, Action<HealthProfessionalDataContract> readHealthProfessionalCallback);
    }
}
