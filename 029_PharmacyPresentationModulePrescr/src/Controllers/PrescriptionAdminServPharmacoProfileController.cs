/*
 * Reads an establishment record through the pharmacy CDM client. The public method hands the id to
 * a shared named queue with the private overload as the worker, and the result reaches the caller
 * only through the callback.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionAdminServPharmacoProfileController : IPrescriptionAdminServPharmacoProfileController
    {
        /// <summary>
        /// Static, so every instance shares this one queue entry, and index 0 is the single name
        /// listed here.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
                         "PrescriptionAdminServPharmacoProfileController.ReadEstablishment");

        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public PrescriptionAdminServPharmacoProfileController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        #region Establishments

        public void ReadEstablishment(Guid establishmentUniqueId, Action<EstablishmentDataContract> callback)
        {
            // Nothing is returned here. The id, the private single-argument overload below and the
            // caller's callback go to queue 0.
            QueueableControllers[0].Enqueue<Guid, EstablishmentDataContract>(establishmentUniqueId, ReadEstablishment, callback);
        }

        private EstablishmentDataContract ReadEstablishment(Guid establishmentUniqueId)
        {
            // The factory is invoked on each read instead of a client being stored.
            return _pharmacyCdmClientFactory().ReadEstablishment(establishmentUniqueId);
        }

        #endregion
    }
}
