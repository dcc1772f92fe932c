/*
 * Reads one establishment by its unique id and delivers it through a callback.
 */
using System;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionAdminServPharmacoProfileController
    {
        void ReadEstablishment(Guid establishmentUniqueId, Action<EstablishmentDataContract> callback);
    }
}
