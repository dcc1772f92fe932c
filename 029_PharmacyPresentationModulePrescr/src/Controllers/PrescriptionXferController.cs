/*
 * Reads a health professional from the pharmacy CDM service in one of two ways. One is queued
 * through a static queueable controller shared by all instances, with the result sent to a
 * callback; the other returns the result directly.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    class PrescriptionXferController : IPrescriptionXferController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionXferController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PrescriptionXferController.ReadHealthProfessional");

        #region Methods

        /// <summary>
        /// Enqueues on slot 0 with the public synchronous overload below as the work, so both paths
        /// make the same CDM read.
        /// </summary>
        public void ReadHealthProfessional(Guid healthProfessionalUniqueId, Action<HealthProfessionalDataContract> readHealthProfessionalCallback)
        {
            QueueableControllers[0].Enqueue(healthProfessionalUniqueId, ReadHealthProfessional, readHealthProfessionalCallback);
        }

        public HealthProfessionalDataContract ReadHealthProfessional(Guid healthProfessionalUniqueId)
        {
            return CdmClient().ReadHealthProfessional(healthProfessionalUniqueId);
        }

        #endregion
    }
}
