/*
 * Reads product sigs and decoded sigs from the CDM service for a prescription profile simulator.
 * Each public method passes its argument, a private worker that calls the CDM client, and the
 * callback to its own queue in the static list. The worker's result is what the queue deals with.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionProfileSimulatorProductController : IPrescriptionProfileSimulatorProductController
    {
        /// <summary>
        /// The indices used below follow the order of these names, and the queues are shared by all
        /// instances.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("PrescriptionProfileSimulatorProductController.ReadAllProductSigs"
                ,"PrescriptionProfileSimulatorProductController.ReadDecodedSig");
        
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionProfileSimulatorProductController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            this.CdmClient = cdmClient;
        }

        public void ReadAllProductSigs(Guid productPackUniqueId, 
            Action<ProductSigDataContract[]> callback)
        {
            // Goes through queue 0, matching the first name in the list.
            QueueableControllers[0].Enqueue(productPackUniqueId, ReadAllProductSigs, callback);
        }

        private ProductSigDataContract[] ReadAllProductSigs(Guid productPackUniqueId)
        {
            return CdmClient().ReadAllProductSigs(productPackUniqueId);
        }

        public void ReadDecodedSig(ReadDecodedSigDataContract dataContract,
            Action<DecodedSigDataContract[]> callback)
        {
            // Goes through queue 1, matching the second name.
            QueueableControllers[1].Enqueue(dataContract, ReadDecodedSig, callback);
        }

        private DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract dataContract)
        {
            return CdmClient().ReadDecodedSig(dataContract);
        }
    }
}
