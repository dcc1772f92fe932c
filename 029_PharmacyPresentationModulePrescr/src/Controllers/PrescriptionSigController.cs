/*
 * Reads decoded sigs and administration routes from the CDM service through static search and
 * queueable controllers, so every instance of the class uses the same slots. Public methods pick a
 * slot and pass it two things: the private overload that does the actual CDM read, and the
 * caller's callback. Results arrive through that callback rather than as a return value.
 * Cancellation works per search slot and matches the slots that ReadDecodedSig uses.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionSigController : IPrescriptionSigController
    {

        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionSigController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        /// <summary>
        /// These controllers are shared by all instances, and index 1 is the slot that
        /// ReadAdministrationRoute uses.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PrescriptionSigController.ReadDecodedSig",
                "PrescriptionSigController.ReadAdministrationRoute");

        /// <summary>
        /// There are three search slots: 0 for direct sig reads, 2 for non-direct sig reads and 1
        /// for every non-sig read.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(3);

        /// <summary>
        /// A sig cancel stops both sig slots, 0 and 2, whatever the direct flag was, while a
        /// non-sig cancel stops only slot 1.
        /// </summary>
        public void CancelReadDecodedSig(bool isSig)
        {
            if (isSig)
            {
                SearchControllers[0].Cancel();
                SearchControllers[2].Cancel();
            }
            else
            {
                SearchControllers[1].Cancel();
            }
        }

        public void ReadDecodedSig(ReadDecodedSigDataContract dataContract, Action<DecodedSigDataContract[]> callback, bool direct, bool isSig)
        {
            if (isSig)
            {
                if (direct)
                {
                    SearchControllers[0].Search(dataContract, ReadDecodedSig, callback, direct);
                }
                else
                {
                    SearchControllers[2].Search(dataContract, ReadDecodedSig, callback, direct);    
                }
            }
            else
            {
                SearchControllers[1].Search(dataContract, ReadDecodedSig, callback, direct);
            }
        }

        private DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract dataContract)
        {
            return CdmClient().ReadDecodedSig(dataContract);
        }

        public void ReadAdministrationRoute(Guid administrationRouteUniqueId, Action<AdministrationRouteDataContract> callback)
        {
            QueueableControllers[1].Enqueue(administrationRouteUniqueId, ReadAdministrationRoute, callback);
        }

        private AdministrationRouteDataContract ReadAdministrationRoute(Guid administrationRouteUniqueId)
        {
            return CdmClient().ReadAdministrationRoute(administrationRouteUniqueId);
        }
    }
}
