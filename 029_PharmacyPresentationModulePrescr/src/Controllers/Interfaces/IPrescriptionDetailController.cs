/*
 * Reads everything that the prescription detail screen shows: the detail itself, product images
 * and image data, product packs, sigs, products, establishments, indication and administration
 * route codes, lists and list items, generic equivalents, product categories, packs, monograph
 * counts and clinical service subtypes. Most calls return their results through callbacks.
 * SearchGenericEquivalent and the second ReadProductPack return synchronously.
 * IPrescriptionOriginalRxController inherits all of these members.
 */
using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;


namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionDetailController
    {
        void GetPrescriptionDetail(ReloadPrescriptionDetailParam param, Action<ReloadPrescriptionDetailResult> callback);
        /// <summary>
        /// The product id is nullable, unlike the other product lookups in this interface.
        /// </summary>
        void GetProductImagesWithoutImageData(Guid? productUniqueId, bool accessToModule, Action<ProductImageDataContract[]> callback);
        void ReadImage(Guid uniqueId, bool accessToModule, Action<ImageDataContract> callback);
        void ReadProductPack(ReadProductPackDataContract dataContract, Action<ProductPackDataContract> callback);
        void ReadAllProductSigs(Guid productUniqueId, Action<ProductSigDataContract[]> callback);
        void ReadProduct(Guid productUniqueId, Action<ProductDataContract> callback);
        void ReadEstablishment(Guid uniqueId, Action<EstablishmentDataContract> callback);
        void ReadIndicationCode(ReadIndicationCodeDataContract readIndicationCodeDataContract, Action<IndicationCodeDataContract> callback);
        void ReadAdministrationRouteCode(ReadAdministrationRouteCodeDataContract readAdministrationRouteCodeDataContract, Action<AdministrationRouteDataContract> callback);
        void ProductIsAnyGenericForProduct(Guid param, Action<bool> callback);
        void ReadList(ReadListArgumentDataContract readListParam, Action<ListDataContract> callback);
        void ReadListItem(Guid listItemUid, Action<ListItemDataContract> callback);
        AggregateSearchResultDataContract<SearchProductResultDataContract> SearchGenericEquivalent(GenericEquivalentProductSearchParam param);
        void ReadProductCategory(Guid productUniqueId, Action<ProductCategoryDataContract> callback);
        void ReadPack(Guid packUniqueId, Action<PackDataContract> callback);
        /// <summary>
        /// Returns a dictionary that maps each MonographType to an int count for the given product
        /// identifier.
        /// </summary>
        void GetMonographCount(string productIdentifier, Action<System.Collections.Generic.Dictionary<MonographType, int>> callback);
        void ReadClinicalServiceSubType(Guid clinicalServiceSubTypeUniqueId, Action<ClinicalServiceSubTypeDataContract> callback);
        /// <summary>
        /// The synchronous overload of the callback-based ReadProductPack above; both take the same
        /// argument.
        /// </summary>
        ProductPackDataContract ReadProductPack(ReadProductPackDataContract dataContract);
    }
}
