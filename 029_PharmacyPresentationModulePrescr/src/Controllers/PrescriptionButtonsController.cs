/*
 * Gives the prescription buttons two service actions: one asks the prescription service for the
 * last transferred-out prescription service ids, and the other asks the DIS service to queue
 * dispenses once per distinct prescription-specific id. Both service clients come from factories
 * that are invoked on every call rather than held.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionButtonsController : IPrescriptionButtonsController
    {
        private readonly Func<IDisServiceSimpleClient> _disServiceFactory;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionServiceFactory;
        public PrescriptionButtonsController(Func<IDisServiceSimpleClient> disServiceFactory, Func<IPrescriptionServiceSimpleClient> prescriptionServiceFactory)
        {
            _disServiceFactory = disServiceFactory;
            _prescriptionServiceFactory = prescriptionServiceFactory;
        }

        public List<Guid> GetTransfertOutLastPrescriptionServiceUniqueIds(GetTransferOutLastPrescriptionServiceUniqueIdsDataContract param)
        {
            return _prescriptionServiceFactory().GetTransferOutLastPrescriptionServiceUniqueIds(param);
        }

        /// <summary>
        /// Several prescriptions can share one PrescriptionSpecific.UniqueId, so previousProfiles
        /// records the ids already sent and each id is queued once. For example, ids A, A, B give
        /// two QueueAllDispenses calls, and an empty list makes no calls.
        /// </summary>
        public void SubmitDispensesToDis(IList<PrescriptionServiceDataContract> prescriptions)
        {
            var previousProfiles = new List<Guid>(prescriptions.Count);
            var queuedDispenses = 0;
            foreach (var prescriptionDataContract in prescriptions)
            {
                if (previousProfiles.Contains(prescriptionDataContract.PrescriptionSpecific.UniqueId)) continue;

                queuedDispenses += _disServiceFactory().QueueAllDispenses(prescriptionDataContract.PrescriptionSpecific.UniqueId);

                previousProfiles.Add(prescriptionDataContract.PrescriptionSpecific.UniqueId);
            }
        }
    }
}
