/*
 * Reads the product data that a compound composition needs: products, packs, product packs,
 * suppliers, pack coverages and third-party special considerations and programs. Some reads return
 * their result directly and others deliver it through a callback. ReadProductPacks has both forms,
 * and only the callback form has a matching cancel call.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionCompoundCompositionController
    {
        ProductDataContract ReadProduct(Guid productUniqueId);
        void ReadPackCoverages(ReadPackCoveragesDataContract dataContract, Action<List<PackCoverageDataContract>> callback);
        /// <summary>
        /// Has the same signature as ReadPackCoverages; the interface gives the two methods no
        /// different contract.
        /// </summary>
        void ReadPackCoveragesDirect(ReadPackCoveragesDataContract dataContract, Action<List<PackCoverageDataContract>> callback);
        SupplierDataContract ReadSupplier(System.Guid supplierUniqueId);
        ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract);
        List<ProductPackDataContract> ReadProductPacks(ReadProductPacksDataContract dataContract);
        void ReadProductPacks(ReadProductPacksDataContract dataContract, Action<List<ProductPackDataContract>> callback);
        /// <summary>
        /// Has no parameter, so it cannot name which pending ReadProductPacks request to stop.
        /// </summary>
        void CancelReadProductPacks();
        PackDataContract ReadPack(System.Guid packUniqueId);
        void ReadProductThirdPartySpecialConsiderations(ReadProductThirdPartyCoverageDataContract dataContract, Action<SpecialConsiderationDataContract[]> callback);
        void ReadProductThirdPartySpecialPrograms(ReadProductThirdPartyCoverageDataContract dataContract, Action<SpecialProgramDataContract[]> callback);
    }
}
