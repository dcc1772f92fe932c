/*
 * Wraps the pharmacy CDM client to read the products, packs, suppliers, pack coverages and
 * third-party special considerations and programs used when composing compounds. Some reads are
 * plain synchronous calls. The callback methods pass their argument to one of four static named
 * queues, together with a worker overload that makes the client call and reshapes the result into
 * a list or array. Queue indexes follow the order of the names given to InitList: 0 is pack
 * coverages, 1 special considerations, 2 special programs and 3 product packs.
 * ReadPackCoveragesDirect does the same read as the queued pack coverage call, but within the
 * calling method, and then invokes the callback at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionCompoundCompositionController : IPrescriptionCompoundCompositionController
    {
        /// <summary>
        /// Static, so all instances share these entries. The methods below address them by
        /// position, so the order of these names must stay aligned with the indexes used.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
                  "PrescriptionCompoundCompositionController.ReadPackCoverages",
                  "PrescriptionCompoundCompositionController.ReadProductThirdPartySpecialConsiderations",
                  "PrescriptionCompoundCompositionController.ReadProductThirdPartySpecialPrograms",
                  "PrescriptionCompoundCompositionController.ReadProductPacks");


        /// <summary>
        /// This is a factory, not a client: it is called afresh for every read, and it is
        /// protected, so derived classes can use it too.
        /// </summary>
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionCompoundCompositionController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        #region Products

        public ProductDataContract ReadProduct(Guid productUniqueId)
        {
            return CdmClient().ReadProduct(productUniqueId);
        }

        #endregion

        #region Pack Coverages

        public void ReadPackCoverages(ReadPackCoveragesDataContract dataContract, Action< List<PackCoverageDataContract>> callback)
        {
            // Overload resolution picks the private single-argument ReadPackCoverages as the
            // worker, because it matches the Func shape that Enqueue expects.
            QueueableControllers[0].Enqueue<ReadPackCoveragesDataContract, List<PackCoverageDataContract>>(dataContract, ReadPackCoverages, callback);
        }

        private List<PackCoverageDataContract> ReadPackCoverages(ReadPackCoveragesDataContract dataContract)
        {
            // ToList builds a new List from whatever sequence the client returns, so the result
            // matches the callback's List type.
            return CdmClient().ReadPackCoverages(dataContract).ToList();
        }

        public void ReadPackCoveragesDirect(ReadPackCoveragesDataContract dataContract, Action<List<PackCoverageDataContract>> callback)
        {
            // With a null callback the whole read is skipped, so no service call is made at all.
            if (callback != null)
                callback(ReadPackCoveragesDirect(dataContract));
        }

        private List<PackCoverageDataContract> ReadPackCoveragesDirect(ReadPackCoveragesDataContract dataContract)
        {
            return CdmClient().ReadPackCoverages(dataContract).ToList();
        }

        #endregion


        #region Suppliers

        public SupplierDataContract ReadSupplier(Guid supplierUniqueId)
        {
            return CdmClient().ReadSupplier(supplierUniqueId);
        }

        #endregion

        #region Product Packs


        public ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract)
        {
            return CdmClient().ReadProductPack(dataContract);
        }

        /// <summary>
        /// This synchronous overload is also the worker that the queued overload below hands to
        /// queue 3.
        /// </summary>
        public List<ProductPackDataContract> ReadProductPacks(ReadProductPacksDataContract dataContract)
        {
            return CdmClient().ReadProductPacks(dataContract);
        }

        public void ReadProductPacks(ReadProductPacksDataContract dataContract, Action< List<ProductPackDataContract>> callback)
        {
            // Index 3 is the ReadProductPacks name, the last one in the list.
            QueueableControllers[3].Enqueue<ReadProductPacksDataContract, List<ProductPackDataContract>>(dataContract, ReadProductPacks, callback);
        }

        public void CancelReadProductPacks()
        {
            // The Cancel call goes to the static queue 3 entry, which is shared by every instance
            // of this controller, not just this one.
            QueueableControllers[3].Cancel();
        }

        #endregion

        #region Packs

        public PackDataContract ReadPack(Guid packUniqueId)
        {
            return CdmClient().ReadPack(packUniqueId);
        }

        #endregion

        #region ThirdParty Special Considerations

        public void ReadProductThirdPartySpecialConsiderations(ReadProductThirdPartyCoverageDataContract dataContract, Action< SpecialConsiderationDataContract[]> callback)
        {
            QueueableControllers[1].Enqueue<ReadProductThirdPartyCoverageDataContract, SpecialConsiderationDataContract[]>(dataContract, ReadProductThirdPartySpecialConsiderations, callback);
        }

        private SpecialConsiderationDataContract[] ReadProductThirdPartySpecialConsiderations(ReadProductThirdPartyCoverageDataContract dataContract)
        {
            // The client returns link records. Only each record's SpecialConsideration is kept,
            // and Select preserves the service's order in the resulting array.
            return CdmClient().ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(dataContract).
                Select(sp => sp.SpecialConsideration).ToArray();
        }

        #endregion

        #region ThirdParty Special Programs

        public void ReadProductThirdPartySpecialPrograms(ReadProductThirdPartyCoverageDataContract dataContract, Action< SpecialProgramDataContract[]> callback)
        {
            QueueableControllers[2].Enqueue<ReadProductThirdPartyCoverageDataContract, SpecialProgramDataContract[]>(dataContract, ReadProductThirdPartySpecialPrograms, callback);
        }

        private SpecialProgramDataContract[] ReadProductThirdPartySpecialPrograms(ReadProductThirdPartyCoverageDataContract dataContract)
        {
            // Same reduction as the considerations read, but it keeps each link's SpecialProgram
            // and uses queue 2.
            return CdmClient().ReadAllProductThirdPartyProgramsByProductAndThirdParty(dataContract).
                 Select(sp => sp.SpecialProgram).ToArray();
        }

        #endregion
    }
}
