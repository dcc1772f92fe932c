/*
 * Declares the service contract for a pharmacy master-data service. It covers prescriptions,
 * products, packs, codesets, inventory, prices, compound recipes, health professionals, tenants,
 * establishments, third parties and cards, configuration, users, devices, lab tests, reports and
 * related reference lists. Each operation takes exactly one `Request<T>` and returns a
 * `Response<T>`. Only `T` varies between operations: a bare key, a criteria contract, an empty
 * placeholder, an array, a list or an enum value in, and one contract, a collection, a keyed
 * dictionary or an aggregate search result out. Nearly every operation declares the same
 * validation fault type. A few in the province and card groups declare none. No operation is
 * marked one-way, so every call is request-reply.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Session;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Common = Infrastructure.DataContract.Common;
using Pricing = Infrastructure.DataContract.Pricing;
using Search = Infrastructure.DataContract.Search;

namespace Infrastructure.Interface
{
    /// <summary>
    /// No name or namespace is given here, so the contract name is the interface name and the
    /// namespace is the WCF default. Each operation's SOAP action is built from those two parts
    /// plus the method name. Renaming the interface or any method therefore changes the wire
    /// contract, and clients built against the old names stop matching. WCF also requires operation
    /// names to be unique within a contract, so adding an overload without setting a distinct
    /// `OperationContract` `Name` makes host or channel creation fail.
    /// </summary>
    [ServiceContract]
    [Binding(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface IPharmacyCdmService : IRequestResponseService
    {
        #region Prescription

        /// <summary>
        /// Every operation that declares FaultContract(typeof(ValidationJalsavanError)) can send that
        /// type to clients as a typed FaultException&lt;ValidationJalsavanError&gt;. Any other exception
        /// thrown by the implementation reaches the client only as an untyped fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CdmPrescriptionDataContextDataContract> ReadPrescriptionDataContext(Request<ReadPrescriptionDataContextDataContract> request);

        /// <summary>
        /// Takes a dedicated criteria contract and returns one object, not a collection.
        /// `ReadDisPrescriptionRequest` below has the same shape with its own request and result
        /// types, so the two cannot be swapped by changing only the operation name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CdmDisPrescriptionDataContract> ReadDisPrescription(Request<ReadDisPrescriptionDataContract> request);

        /// <summary>
        /// The result type differs from `ReadDisPrescription` even though both read by a dedicated
        /// criteria contract. A caller switching between them must change both the request type and
        /// the code that consumes the response.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CdmDisPrescriptionRequestDataContract> ReadDisPrescriptionRequest(Request<ReadDisPrescriptionRequestDataContract> request);

        #endregion
        #region Catalog

        #region Product

        /// <summary>
        /// Returns a single `ProductPackDataContract`. The next two operations return the same
        /// element type as a `List` and as an array. Choosing among the three is about the criteria
        /// contract each accepts, not about the element type returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductPackDataContract> ReadProductPack(Request<ReadProductPackDataContract> request);

        /// <summary>
        /// The data contract serializer writes `List&lt;T&gt;` and `T[]` the same way, as a plain
        /// collection of items. Changing this result to an array would leave the wire shape as it
        /// is, but it would still break code compiled against this interface.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<ProductPackDataContract>> ReadProductPacks(Request<ReadProductPacksDataContract> request);

        /// <summary>
        /// Same element type as `ReadProductPack`, returned as an array and selected through an
        /// identifier-based criteria contract instead of the criteria used by `ReadProductPacks`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductPackDataContract[]> ReadProductPacksByIdentifier(Request<ReadProductPacksByIdentifierDataContract> request);

        /// <summary>
        /// The request and response use paired criteria and result contracts rather than a plain
        /// key. Any filtering rules travel inside `FinalPackRedirectionCriteriaDataContract`, not
        /// in extra operation parameters.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FinalPackRedirectionsResultDataContract> ReadFinalPackRedirection(Request<FinalPackRedirectionCriteriaDataContract> request);

        /// <summary>
        /// The declared request type is the base `DataContractBase`. If a caller sends an instance
        /// of a derived type here, the serializer accepts it only when that subtype is registered
        /// as a known type; otherwise serialization fails on the sending side before the call
        /// reaches the service.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductDataContract> ReadProduct(Request<DataContractBase> request);

        #endregion

        #region Codeset

        /// <summary>
        /// `ReadCodesetFromCodeSystem` and `ReadAllCodesetFromThirdParty` below take this same
        /// `ReadCodesetFromReferenceDataContract` and also return arrays. With identical inputs,
        /// the operation name alone decides which lookup runs, so callers must pick the operation
        /// deliberately.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadCodesetFromReference(Request<ReadCodesetFromReferenceDataContract> readCodesetFromReferenceDataContract);

        /// <summary>
        /// The result is keyed by `Guid`, so each key appears at most once. The dictionary travels
        /// as a list of key/value pairs and is rebuilt on the client with a default comparer, which
        /// for `Guid` keys gives the same equality as on the service.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<Guid, CodesetDataContract[]>> ReadCodesetFromReferences(Request<ReadCodesetFromReferencesDataContract> readCodesetFromReferenceDataContract);

        /// <summary>
        /// Shares its request type with `ReadCodesetFromReference`; only the operation name
        /// distinguishes the two calls on the wire.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadCodesetFromCodeSystem(Request<ReadCodesetFromReferenceDataContract> readCodesetFromReferenceDataContract);

        /// <summary>
        /// Single-codeset read keyed by the base contract, like the other single-item reads here
        /// that accept `Request&lt;DataContractBase&gt;`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract> ReadCodeset(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// The parameter name mentions a source, but the declared type is
        /// `ReadCodesetFromThirdPartyDataContract`, so callers must build that contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadCodesetFromSource(Request<ReadCodesetFromThirdPartyDataContract> readCodesetFromSourceDataContract);

        /// <summary>
        /// Takes the same `ReadCodesetFromReferenceDataContract` as `ReadCodesetFromReference` yet
        /// returns an array under a separate operation, so switching between them needs no change
        /// to the request object.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CodesetDataContract[]> ReadAllCodesetFromThirdParty(Request<ReadCodesetFromReferenceDataContract> readCodesetFromReferenceDataContract);
        #endregion

        #region Search Product

        /// <summary>
        /// `SearchGeneric` below returns this same aggregate result type but takes a different
        /// criteria contract. Code that pages or reads totals from the aggregate can be shared
        /// between the two calls; the criteria building cannot.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchProduct(Request<ProductSearchCriteriaDataContract> searchCriteriaData);

        /// <summary>
        /// Returns full `PackDataContract` items. `ReadPackSearchResultByCriteria` returns lighter
        /// search-result items through a separate criteria type, even though its parameter name
        /// matches this one.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadPackByCriteria(Request<ReadPackByCriteriaDataContract> readPackByCriteriaDataContract);

        /// <summary>
        /// The parameter is named `readPackByCriteriaDataContract`, but its declared type is
        /// `ReadPackSearchResultByCriteriaDataContract`, not the type used by `ReadPackByCriteria`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSearchResultDataContract[]> ReadPackSearchResultByCriteria(Request<ReadPackSearchResultByCriteriaDataContract> readPackByCriteriaDataContract);

        /// <summary>
        /// Only a single `bool` comes back, so a `false` carries no information about which product
        /// in the request caused it. Errors that the implementation reports as the declared fault
        /// arrive as a fault, not as `false`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsAllProductsCoveredRamq(Request<ReadCompoundProductsRamqCoveragesDataContract> request);

        /// <summary>
        /// Shares its result type with `SearchProduct` but takes
        /// `ProductSearchGenericCriteriaDataContract`, so the two operations cannot reuse one
        /// criteria object.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ProductSearchResultDataContract>> SearchGeneric(Request<ProductSearchGenericCriteriaDataContract> searchCriteriaData);

        /// <summary>
        /// The request is a raw string, so any expected identifier format is not expressed in the
        /// contract; a null or empty string can be sent. The result is an array of `Guid` keys
        /// rather than product contracts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid[]> SearchByProductIdentifier(Request<string> productIdentifier);

        /// <summary>
        /// The request is a non-nullable `Guid`, so a caller cannot send an absent key the way
        /// `ReadDefaultInventory` allows with `Guid?`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> ProductIsAnyGeneric(Request<Guid> request);
        /// <summary>
        /// Answers with a single `bool` built from a dedicated criteria contract; any detail behind
        /// a negative answer has to come from another call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsGenericChangeAllowed(Request<IsGenericChangeAllowedDataContract> request);

        /// <summary>
        /// Returns an array of per-category result contracts built from one criteria contract,
        /// rather than a dictionary keyed by category.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadAllByProductCategoriesResultDataContract[]> ReadAllByProductCategories(Request<ReadAllByProductCategoriesDataContract> request);
        #endregion

        /// <summary>
        /// Array result driven by a dedicated criteria contract; the request type, not the
        /// operation, carries the product selection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductFileDataContract[]> ReadProductFile(Request<ReadProductFileDataContract> request);

        /// <summary>
        /// Returns one container contract rather than an array, even though the names point to many
        /// products. Any per-product grouping lives inside `ProductsInformationsDataContract`.
        /// `ReadPacksInformations` follows the same pattern for packs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsInformationsDataContract> ReadProductsInformations(Request<ReadProductsInformationsDataContract> request);

        /// <summary>
        /// Create and update below take the identical `ProductDataContract`, so the chosen
        /// operation, not the payload, decides which path runs. The result is declared as the base
        /// type; if the implementation returns a derived instance, that type must be a known type
        /// or the response cannot be serialized.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProduct(Request<ProductDataContract> request);

        /// <summary>
        /// Same request and result types as `CreateProduct`; the response is typed as the base
        /// contract, so callers read only base members unless they cast to a known derived type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProduct(Request<ProductDataContract> request);

        /// <summary>
        /// Placed in the product group, but `CreatePackConfiguration` and `DeletePackConfiguration`
        /// sit further down, and the read is `ReadPackConfigurationByPackUniqueIdOrDefault`. A
        /// change to pack configuration handling may need to touch all four.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdatePackConfiguration(Request<PackConfigurationDataContract> request);
        #endregion

        #region Product Meta

        /// <summary>
        /// Merge products.
        /// </summary>
        /// <param name="request">Request for merge</param>
        /// <returns>Response containing Merge result</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.CDM.Meta.ProductMergeResultDataContract> MergeProduct(Request<Infrastructure.DataContract.CDM.Meta.ProductMergeMetaDataContract> request);

        /// <summary>
        /// Create or update product meta
        /// </summary>
        /// <param name="request">Product meta to create or update</param>
        /// <returns>Response containing empty data</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateUpdateProductMeta(Request<Infrastructure.DataContract.CDM.Meta.ProductMetaDataContract> request);

        /// <summary>
        /// Undelete.
        /// </summary>
        /// <param name="request">Request for Undelete</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> Undelete(Request<UndeleteDataContract> request);
        #endregion

        #region Pack

        /// <summary>
        /// Single-pack read through the base contract. The list reads below return arrays of the
        /// same `PackDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract> ReadPack(Request<DataContractBase> request);

        /// <summary>
        /// Takes one product key as a bare `Guid`. `ReadAllPacksByProductUniqueIds` below takes a
        /// `Guid[]`, and `ReadAllPackByProductUniqueIds` near the end takes a
        /// `GuidListDataContract` and returns an `IEnumerable`. These are three input shapes for
        /// pack-by-product lookups.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadAllPack(Request<Guid> productUniqueId);

        /// <summary>
        /// Batch version of `ReadAllPack`. The flat array result keeps no grouping by product, so
        /// callers must use fields inside each `PackDataContract` to tell which product a pack
        /// belongs to.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadAllPacksByProductUniqueIds(Request<Guid[]> productUniqueIds);

        /// <summary>
        /// Keyed by identifier string, with each key mapped to a list of packs. The comparer is not
        /// sent over the wire; the client dictionary is rebuilt with the default ordinal,
        /// case-sensitive comparison, so lookups must use the exact string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<string, List<PackDataContract>>> ReadAllByProductIdentifier(Request<IEnumerable<string>> identifiers);

        /// <summary>
        /// Returns `EmptyDataContract`, so the only signal of success is that no fault is raised.
        /// The request is a bare `Guid`, and nothing else in the request selects between the two
        /// states in the name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ActivateDeactivationPack(Request<Guid> request);

        /// <summary>
        /// `ReadListOfPacksIncludingDeleted` below has the identical signature. Whether deleted
        /// packs come back depends only on which operation is called.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadListOfPacks(Request<Common.GuidListDataContract> packUniqueIds);

        /// <summary>
        /// Same request and result types as `ReadListOfPacks`; the operation name is the only
        /// switch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackDataContract[]> ReadListOfPacksIncludingDeleted(Request<Common.GuidListDataContract> packUniqueIds);

        /// <summary>
        /// Returns `InventoryPackDataContract` items, a different element type from the pack reads
        /// above, selected through a dedicated inventory criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryPackDataContract[]> ReadProductPacksInventory(Request<ReadInventoryPackDataContract> request);

        /// <summary>
        /// Returns the same `ProductPackForDeviceAggregateDataContract[]` as `ReadDeviceForPacks`,
        /// but takes a `GuidListDataContract` where that operation takes an
        /// `IEnumerable&lt;Guid&gt;`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductPackForDeviceAggregateDataContract[]> ReadProductPacksByDevices(Request<Common.GuidListDataContract> request);
        #endregion

        #region Pack informations

        /// <summary>
        /// Mirrors `ReadProductsInformations` for packs: one container result for a whole request
        /// instead of an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PacksInformationsDataContract> ReadPacksInformations(Request<ReadPacksInformationsDataContract> request);

        #endregion

        #region Search pack

        /// <summary>
        /// Uses its own `Cdm`-prefixed criteria and result types, unlike
        /// `ReadPackSearchResultByCriteria`, and wraps the items in the aggregate search result
        /// used by the other search operations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CdmPackSearchResultDataContract>> SearchPacks(Request<CdmPackSearchCriteriaDataContract> request);
        #endregion

        #region Create/Update

        /// <summary>
        /// Create and update take the same `PackDataContract`. Only the operation chosen separates
        /// the two paths, and both return the base contract type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreatePack(Request<PackDataContract> request);

        /// <summary>
        /// Same shape as `CreatePack`; a derived result instance would again need to be a known
        /// type to serialize.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdatePack(Request<PackDataContract> request);

        /// <summary>
        /// One operation covers both create and update, unlike `CreatePack`/`UpdatePack`. The meta
        /// type is fully qualified because the `CDM.Meta` namespace is not among the imported
        /// namespaces.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateUpdatePackMeta(Request<Infrastructure.DataContract.CDM.Meta.PackMetaDataContract> request);

        /// <summary>
        /// Accepts an array in one call and returns `EmptyDataContract`. No per-item outcome comes
        /// back, so a caller cannot tell from the response which entries were applied.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateInventory(Request<UpdateInventoryDataContract[]> updateInventoryArray);
        #endregion

        #region Inventory Management

        /// <summary>
        /// Single inventory-management result read through a dedicated criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductInventoryDataContract> ReadProductInventoryManagement(Request<ReadProductInventoryDataContract> request);

        /// <summary>
        /// The result is a `decimal` value type, so it always holds a number. A zero cannot be told
        /// apart from "no markup found" by the type alone.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<decimal> ReadMarkup(Request<ReadMarkupDataContract> request);

        /// <summary>
        /// No data comes back; success shows only as the absence of a fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ResetAllInventories(Request<ResetAllInventoriesDataContract> request);

        /// <summary>
        /// Returns `EmptyDataContract` like the other inventory writes here, with the favorite flag
        /// carried inside the request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateIsFavorite(Request<UpdateInventoryIsFavoriteDataContract> updateInventoryIsFavorite);

        /// <summary>
        /// Unlike `CreatePack` or `CreateProduct`, this create returns `EmptyDataContract`, so the
        /// caller gets nothing back from which to read the created record.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateInventory(Request<InventoryDataContract> inventoryDataContract);

        /// <summary>
        /// Takes one pack key as a bare non-nullable `Guid` and returns every matching inventory as
        /// an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract[]> ReadAllInventories(Request<Guid> packUniqueId);

        /// <summary>
        /// Takes a `string[]` of codes and returns an array of per-code search results. Nothing in
        /// the signature itself rejects duplicates or an empty array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryByUpcSearchResultsDataContract[]> ReadByUpc(Request<string[]> upcList);

        /// <summary>
        /// One operation for both paths, keyed by code inside the request, returning the base
        /// contract type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateOrUpdateInventoryByUpc(Request<CreateOrUpdateInventoryByUpcDataContract> inventory);
        #endregion

        #region Export

        /// <summary>
        /// Returns only a `Guid`. The caller must keep that value if it needs it later, since the
        /// response carries nothing else.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid> Export(Request<ExportDataContract> request);

        /// <summary>
        /// Reads one `TaskProgressionDataContract` through the base contract. The export operations
        /// in this group are separate calls with no ordering enforced by the contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDataContract> ReadTaskProgression(Request<DataContractBase> request);

        /// <summary>
        /// Writes a `TaskProgressionDataContract`; `CreateTaskProgressionData` below writes a
        /// distinct data contract type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateTaskProgression(Request<TaskProgressionDataContract> request);

        /// <summary>
        /// Writes one `TaskProgressionDataDataContract`; `ReadAllTaskProgressionData` returns these
        /// as an array keyed by a bare `Guid`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateTaskProgressionData(Request<TaskProgressionDataDataContract> request);

        /// <summary>
        /// Takes a non-nullable `Guid` and returns an array of the same type written by
        /// `CreateTaskProgressionData`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TaskProgressionDataDataContract[]> ReadAllTaskProgressionData(Request<Guid> request);
        #endregion

        #region Others

        /// <summary>
        /// Takes `EmptyDataContract` so that parameterless operations still follow the single
        /// `Request&lt;T&gt;` shape used everywhere in this contract. The result is a plain
        /// `string[]`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> ReadAllDistinctFeeCode(Request<EmptyDataContract> request);

        /// <summary>
        /// Takes a bare pack key. The name says a default may come back, so callers should not
        /// treat a returned object as proof that a configuration was stored for that pack.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackConfigurationDataContract> ReadPackConfigurationByPackUniqueIdOrDefault(Request<Guid> packUniqueId);

        /// <summary>
        /// Declared as `IEnumerable`, while `ReadAllRoleAccessByCurrentApplicationUser` below
        /// returns an array of the same element type. A lazily built sequence is enumerated only
        /// when the response is serialized, after the implementation method has returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleAccessDataContract>> ReadAllRoleAccessByRole(Request<Guid> roleUniqueId);

        /// <summary>
        /// Takes no input; the user is not named in the request, so the result depends on the
        /// calling context, not on the payload.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleAccessDataContract[]> ReadAllRoleAccessByCurrentApplicationUser(Request<EmptyDataContract> request);

        /// <summary>
        /// Returns per-user access contracts built from a dedicated criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserAccessesDataContract[]> ReadAllUserAccesses(Request<ReadAllUserAccessesDataContract> request);

        /// <summary>
        /// Returns `EmptyDataContract`; the only sign of success is that no fault is raised.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> SetUserCyvivexAccess(Request<SetUserCyvivexAccessDataContract> request);

        /// <summary>
        /// Takes the base contract and returns a dedicated result contract, not `DataContractBase`,
        /// so callers read the outcome from typed members.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserResetPasswordResultDataContract> ResetPasswordApplicationUser(Request<DataContractBase> dataContractBase);
        #endregion

        #region Compound
        #region Ingredient
        /// <summary>
        /// Returns an `IEnumerable` keyed by one ingredient `Guid`. `ReadAllIngredientsByProduct`
        /// takes the opposite direction with a `GuidListDataContract` of products.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ProductIngredientDataContract>> ReadAllProductIngredientsByIngredient(Request<Guid> request);

        #endregion

        #region HealthProfessional

        /// <summary>
        /// The result is `Guid?`, so a response may carry no value. Callers must check for that
        /// before use instead of assuming every application user maps to a key.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Guid?> ReadHealthProfessionalFromApplicationUser(Request<Guid> applicationUserUniqueId);
        #endregion
        #endregion

        #region Inventory History

        /// <summary>
        /// Returns an array of history results from a dedicated criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadInventoryHistoryResultDataContract[]> ReadInventoryHistoryByCriteria(Request<ReadInventoryHistoryCriteriaDataContract> criteria);

        #endregion
        #region CompoundRecipe

        /// <summary>
        /// Create and update share `CompoundRecipeDataContract` and return the base contract, so
        /// the operation alone selects the path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateCompoundRecipe(Request<CompoundRecipeDataContract> compoundRecipeDataContract);

        /// <summary>
        /// Same request and result types as `CreateCompoundRecipe`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdateCompoundRecipe(Request<CompoundRecipeDataContract> compoundRecipeDataContract);

        /// <summary>
        /// Delete returns the base contract type, not `EmptyDataContract` as some other writes here
        /// do.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> DeleteCompoundRecipe(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Single recipe read through the base contract. `ReadCompoundRecipeWithIngredients` uses a
        /// dedicated request type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract> ReadCompoundRecipe(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// This check and `ResetToDefaultCompoundRecipe` are two separate calls with no transaction
        /// between them. A `true` here does not bind the later reset, since state can change
        /// between the two requests.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultCompoundRecipe(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Runs independently of `CanResetToDefaultCompoundRecipe`; calling it without the check is
        /// not prevented by the contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> ResetToDefaultCompoundRecipe(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Bulk read by a `GuidListDataContract`, returning recipes as an array in the usual list
        /// shape of this contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadListOfCompoundRecipes(Request<Common.GuidListDataContract> uniqueIds);

        /// <summary>
        /// `ReadAllCompoundRecipes`, `ReadAllCompoundSummary` and `ReadAllActiveCompoundRecipes`
        /// share an identical signature. Only the operation name chooses which set or level of
        /// detail comes back.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadAllCompoundRecipes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Same signature and element type as `ReadAllCompoundRecipes`, so a caller cannot tell
        /// from the result type alone that it holds a summary.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadAllCompoundSummary(Request<EmptyDataContract> empty);

        /// <summary>
        /// Same signature as the two reads above; only the operation decides which recipes are
        /// included.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract[]> ReadAllActiveCompoundRecipes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Returns `CompoundRecipeResponseDataContract` items, a different element type from the
        /// other recipe reads, so code written for `CompoundRecipeDataContract` cannot consume it
        /// unchanged.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeResponseDataContract[]> ReadAllActiveCompoundRecipesLight(Request<EmptyDataContract> empty);

        /// <summary>
        /// Takes and returns the base contract, so the source recipe is identified only through the
        /// base members.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CopyCompoundRecipe(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Uses a dedicated request type instead of the base contract, unlike `ReadCompoundRecipe`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeDataContract> ReadCompoundRecipeWithIngredients(Request<ReadCompoundRecipeWithIngredientsDataContract> readCompoundRecipeWithIngredients);

        /// <summary>
        /// Wraps recipes in the aggregate search result used by the other search operations, driven
        /// by a dedicated criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CompoundRecipeDataContract>> SearchCompoundRecipe(Request<CompoundRecipeSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Returns `EmptyDataContract`; the request contract carries whatever decides the
        /// activation state.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> ActivateCompoundRecipe(Request<CompoundRecipeActivationDataContract> compoundRecipeActivationDataContract);

        #endregion

        #region CompoundRecipeIngredient

        /// <summary>
        /// Ingredient-level create; `CreateOrUpdateCompoundRecipeAndIngredients` below handles a
        /// whole recipe in one call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> compoundRecipeIngredientDataContract);

        /// <summary>
        /// Takes a full `CompoundRecipeDataContract` even though it sits in the ingredient group.
        /// One operation covers both create and update for the recipe and its ingredients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateOrUpdateCompoundRecipeAndIngredients(Request<CompoundRecipeDataContract> compoundRecipe);

        /// <summary>
        /// Same request type as `CreateCompoundRecipeIngredient`; the operation name decides the
        /// path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> compoundRecipeIngredientDataContract);

        /// <summary>
        /// Delete through the base contract, returning the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> DeleteCompoundRecipeIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Single ingredient read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeIngredientDataContract> ReadCompoundRecipeIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Returns an array but takes the base contract rather than a `Guid` or a
        /// `GuidListDataContract`, so the parent is identified through base members.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeIngredientDataContract[]> ReadAllCompoundRecipeIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Like the recipe-level pair, this check and the reset below are separate, non-atomic
        /// calls.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> CanResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Reset runs on its own; the contract does not require the preceding check.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> ResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Bulk read by `GuidListDataContract`, in the usual list shape of this contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundRecipeIngredientDataContract[]> ReadListOfCompoundRecipeIngredients(Request<Common.GuidListDataContract> uniqueIds);

        #endregion

        #region PackSize

        /// <summary>
        /// Single pack-size read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract> ReadPackSize(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes one pack key as a bare `Guid`. The plural variant below takes a `Guid[]` and
        /// returns a flat array without grouping by pack.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueId(Request<Guid> packUniqueId);

        /// <summary>
        /// Flat array for many packs; each item must be matched back to its pack by its own fields.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueIds(Request<Guid[]> packUniqueIds);

        /// <summary>
        /// Create returns the base contract type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackSize(Request<PackSizeDataContract> request);

        /// <summary>
        /// The `Search.` prefix is only the alias of an imported namespace, so this is the same
        /// aggregate type written unqualified elsewhere.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Search.AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>> SearchPackSize(Request<PackSizeSearchCriteriaDataContract> search);

        /// <summary>
        /// Same request type as `CreatePackSize`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdatePackSize(Request<PackSizeDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> DeletePackSize(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns duplicated-product information, although it sits in the
        /// pack-size group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DuplicatedProductInformationDataContract[]> GetDuplicatedData(Request<EmptyDataContract> empty);

        /// <summary>
        /// Detailed read driven by a dedicated parameter contract; the summary comes from
        /// `GetDuplicatedData`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DetailedDuplicatedCdmProductDataContract> GetDetailedDuplicatedProductInformation(Request<DetailedDuplicatedCdmProductParameterDataContract> parameter);

        /// <summary>
        /// Takes one code as a string and returns a single search-result item, not a collection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeSearchResultsDataContract> ReadPackSizeByUpc(Request<string> upc);

        /// <summary>
        /// Multi-code variant of `ReadPackSizeByUpc` that returns the aggregate search result
        /// rather than an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Search.AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>> ReadPackSizeByUpcList(Request<PackSizeSearchCriteriaUpcDataContract> parameter);

        #endregion

        #region PackUnit

        /// <summary>
        /// Single pack-unit read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackUnitDataContract> ReadPackUnit(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns every pack unit as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackUnitDataContract[]> ReadAllPackUnit(Request<EmptyDataContract> empty);
        #endregion

        #region Price

        /// <summary>
        /// The request type `ReadPricesByPacks` has no `DataContract` suffix, unlike most request
        /// types here. The result is an `IEnumerable`, enumerated when the response is serialized.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PriceDataContract>> ReadAllFromPacks(Request<ReadPricesByPacks> request);

        /// <summary>
        /// Takes one `ReadPriceForDateDataContract` and returns an array of prices.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract[]> ReadAllPricesWithDefaultAac(Request<ReadPriceForDateDataContract> request);

        /// <summary>
        /// The request and response both carry `ReadPriceForDateDataContract` items, so results
        /// come back in the same type that was sent. Callers should not assume the response holds
        /// the same objects they passed in.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ReadPriceForDateDataContract>> ReadAllDefaultAacPrices(Request<IEnumerable<ReadPriceForDateDataContract>> readPriceForDateDataContract);

        /// <summary>
        /// The only nullable `Guid` request in the price group, so the contract lets a caller send
        /// no key at all.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDataContract> ReadDefaultInventory(Request<Guid?> request);

        /// <summary>
        /// Single `bool` answer built from a date-based price request; it carries no explanation
        /// for a negative result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> IsRamqPpbPrice(Request<ReadPriceForDateDataContract> request);

        /// <summary>
        /// Takes a bare pack or product `Guid` and returns an array of quantity prices.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract[]> ReadAllPriceByQuantity(Request<Guid> request);

        /// <summary>
        /// Returns an `IEnumerable` keyed by one pack `Guid`; lazy sequences are enumerated during
        /// response serialization.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<NegotiatedMarkupDataContract>> ReadNegotiatedMarkup(Request<Guid> packUniqueId);

        /// <summary>
        /// Single price read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract> ReadPrice(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Create and update share `PriceDataContract`; the operation name decides the path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreatePrice(Request<PriceDataContract> priceDataContract);

        /// <summary>
        /// Same request and result types as `CreatePrice`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdatePrice(Request<PriceDataContract> priceDataContract);

        /// <summary>
        /// Single quantity-price read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract> ReadPriceByQuantity(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// The parameter is named `dataContractBase`, but the declared type is
        /// `ReadPriceByTypeDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract> ReadPriceByType(Request<ReadPriceByTypeDataContract> dataContractBase);
        #endregion

        #region PackConfiguration
        /// <summary>
        /// Create; the update lives in the product group as `UpdatePackConfiguration`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreatePackConfiguration(Request<PackConfigurationDataContract> request);
        /// <summary>
        /// Delete through the base contract, returning the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeletePackConfiguration(Request<DataContractBase> dataContractBase);

        #endregion PackConfiguration
        #region ProductCategory

        /// <summary>
        /// Create and update take the same `ProductCategoryDataContract` and return the base
        /// contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductCategory(Request<ProductCategoryDataContract> request);

        /// <summary>
        /// Same request type as `CreateProductCategory`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductCategory(Request<ProductCategoryDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductCategory(Request<DataContractBase> dataContractBase);

        #region Batch Importation

        /// <summary>
        /// One operation covers both create and update for the same request type as the two
        /// operations above, placed in a batch-import group of its own.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateInSilenceModeProductCategory(Request<ProductCategoryDataContract> request);
        #endregion
        #endregion ProductCategory

        #region ProductClassification

        /// <summary>
        /// Single classification-link read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductClassificationDataContract> ReadProductClassification(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes one product key as a bare `Guid` and returns every classification link as an
        /// array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductClassificationDataContract[]> ReadAllProductClassifications(Request<Guid> productUniqueId);
        #endregion

        #region Classification

        /// <summary>
        /// Aggregate search result over classifications from a dedicated criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ClassificationDataContract>> SearchClassifications(Request<ClassificationSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Returns a plain array rather than the aggregate search type, selected through a criteria
        /// contract named for values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract[]> ReadClassificationByValues(Request<ReadClassificationByCriteriaDataContract> filter);
        #endregion

        #region ProductConfiguration
        /// <summary>
        /// Create, update and delete are here; the reads are `ReadProductConfiguration` and
        /// `ReadProductConfigurationByProductUniqueId` further down.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductConfiguration(Request<ProductConfigurationDataContract> request);

        /// <summary>
        /// Same request type as `CreateProductConfiguration`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductConfiguration(Request<ProductConfigurationDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductConfiguration(Request<DataContractBase> dataContractBase);
        #endregion ProductCategory

        #region ProductImage

        /// <summary>
        /// Takes a raw `Guid[]`, while `ReadListOfProductImages` takes a `GuidListDataContract` and
        /// returns the same element type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductImageDataContract[]> ReadAllProductImages(Request<Guid[]> request);

        #endregion ProductImage
        #region ProductCategory

        /// <summary>
        /// Single product-category read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract> ReadProductCategory(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes one product key as a bare `Guid` and returns every category link as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract[]> ReadAllProductCategories(Request<Guid> productUniqueId);
        #endregion ProductCategory

        #region ProductCategory

        /// <summary>
        /// Shares its request type with `ReadAllByProductsAndCategory`. This one answers with a
        /// `bool`, the other returns the matching links.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<bool> ProductHasCategory(Request<ReadProductCategoriesByProductAndCategoryDataContract> hasCategoryRequestDataContract);

        /// <summary>
        /// Same request as `ProductHasCategory`, returning the links themselves as an
        /// `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ProductCategoryDataContract>> ReadAllByProductsAndCategory(Request<ReadProductCategoriesByProductAndCategoryDataContract> request);

        #endregion ProductCategory

        #region ProductIdentifier

        /// <summary>
        /// Create and update take the same `ProductIdentifierDataContract`; the reads are
        /// `ReadProductIdentifier` and `ReadProductIdentifierByProductUniqueId` further down.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateProductIdentifier(Request<ProductIdentifierDataContract> request);

        /// <summary>
        /// Same request type as `CreateProductIdentifier`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateProductIdentifier(Request<ProductIdentifierDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteProductIdentifier(Request<DataContractBase> dataContractBase);

        #endregion ProductIdentifier

        #region Image

        /// <summary>
        /// `Common.ImageDataContract` names the same type that appears unqualified in
        /// `ReadListOfImages`, because the `Common` namespace is also imported directly.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Common.ImageDataContract> ReadThumbnail(Request<DataContractBase> request);
        /// <summary>
        /// Same request and result types as `ReadThumbnail`; only the operation selects which image
        /// form is returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Common.ImageDataContract> ReadImage(Request<DataContractBase> request);

        /// <summary>
        /// Returns the product-image link contract, not `ImageDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductImageDataContract> ReadProductImage(Request<DataContractBase> dataContractBase);
        #endregion ProductCategory

        #region HealthProfessional

        /// <summary>
        /// Single health-professional read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> ReadHealthProfessional(Request<DataContractBase> request);

        /// <summary>
        /// `ReadListOfHealthProfessionals`, `ReadListOfHealthProfessionalNames` and
        /// `ReadAllHealthProfessionalByUniqueIds` all take a `GuidListDataContract` and return
        /// `HealthProfessionalDataContract[]`. The extended variant below returns a different type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract[]> ReadListOfHealthProfessionals(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Same input as the other list reads but returns `HealthProfessionalExtendedDataContract`,
        /// so its items are not interchangeable with theirs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalExtendedDataContract[]> ReadExtendedListOfHealthProfessionals(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Unlike most creates here, this one returns the full `HealthProfessionalDataContract`
        /// rather than the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> CreateHealthProfessional(Request<HealthProfessionalDataContract> request);

        /// <summary>
        /// Update and create for this link share the request type and echo it back as the result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalThirdPartyDataContract> UpdateHealthProfessionalThirdParty(Request<HealthProfessionalThirdPartyDataContract> dataContract);

        /// <summary>
        /// Takes and returns `HealthProfessionalDataContract` in one call that covers the related
        /// third-party data as well.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> UpdateHealthProfessionalWithThirdParty(Request<HealthProfessionalDataContract> request);

        /// <summary>
        /// Same request and result types as `UpdateHealthProfessionalThirdParty`; the operation
        /// decides the path.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalThirdPartyDataContract> CreateHealthProfessionalThirdParty(Request<HealthProfessionalThirdPartyDataContract> dataContract);

        /// <summary>
        /// Takes a raw `Guid[]`, while `ReadListOfHealthProfessionalLicenses` takes a
        /// `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract[]> ReadAllHealthProfessionalLicenses(Request<Guid[]> healthProfessionalUniqueIds);

        /// <summary>
        /// Takes one bare `Guid` and returns every restriction as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalRestrictionDataContract[]> ReadAllHealthProfessionalRestrictions(Request<Guid> request);

        /// <summary>
        /// One operation for both create and update of a license. The separate
        /// `CreateHealthProfessionalLicense` and `UpdateHealthProfessionalLicense` further down use
        /// the same request type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateOrUpdateHealthProfessionalLicenseInSilentMode(Request<HealthProfessionalLicenseDataContract> license);

        /// <summary>
        /// Returns a `List` rather than an array. On the wire this is the same collection shape, so
        /// more than one professional can match one license request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<HealthProfessionalDataContract>> ReadHealthProfessionalByLicense(Request<ReadHealthProfessionalByLicenseDataContract> request);

        /// <summary>
        /// Returns a single license for the type given in the request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicenseByType(Request<HealthProfessionalReadILicenseByTypeInfoDataContract> licenseInfo);

        /// <summary>
        /// Aggregate search result over health professionals.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Search.AggregateSearchResultDataContract<HealthProfessionalDataContract>> SearchHealthProfessional(Request<HealthProfessionalSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Single license read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicense(Request<DataContractBase> request);
        #endregion

        #region Professional type

        /// <summary>
        /// Takes no input and returns every professional type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract[]> ReadAllProfessionalTypes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract> ReadProfessionalType(Request<DataContractBase> request);

        /// <summary>
        /// The request is an enum. The data contract serializer rejects a value that is not a
        /// defined member of `StandardProfessionalType`, so a cast integer outside the enum fails
        /// during serialization instead of reaching the service.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract> ReadProfessionalTypeByStandardProfessionalType(Request<StandardProfessionalType> request);
        #endregion Professional type

        #region HealthProfessionalLicense

        /// <summary>
        /// Create and update take the same license contract and return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request);

        /// <summary>
        /// Same request type as `CreateHealthProfessionalLicense`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> UpdateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request);

        /// <summary>
        /// Uses a dedicated request contract and returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> MatchHealthProfessionalWithEstablishment(Request<MatchHealthProfessionalWithEstablishmentDataContract> dataContract);

        /// <summary>
        /// Takes one professional key as a bare `Guid` and returns every establishment link as an
        /// array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract[]> ReadAllHealthProfessionalEstablishments(Request<Guid> healthProfessionalUniqueId);

        /// <summary>
        /// Single establishment-link read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract> ReadHealthProfessionalEstablishment(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes one professional key and returns every specialty as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalSpecialtyDataContract[]> ReadAllHealthProfessionalSpecialties(Request<Guid> healthProfessionalUniqueId);
        #endregion HealthProfessionalLicense

        #region SearcHealthProfessional

        /// <summary>
        /// Although named as a search, it returns one `HealthProfessionalDataContract` rather than
        /// the aggregate search type used by `SearchHealthProfessional`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract> SearchHealthProfessionalAndThirdParty(Request<SearchHealthProfessionalThirdPartyDataContract> criteria);
        #endregion SearcHealthProfessional

        #region HealthProfessionalAndThirdPath

        /// <summary>
        /// Returns an array of professionals from a dedicated read-criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract[]> ReadHealthProfessionalsAndThirdParty(Request<HealthProfessionalThirdPartyReadCriteriaDataContract> criteria);
        #endregion HealthProfessionalAndThirdPath
        #region ListeOfHealthProfessionalNames

        /// <summary>
        /// Same signature as `ReadAllHealthProfessionalByUniqueIds` and
        /// `ReadListOfHealthProfessionals`; only the operation chosen controls what each returned
        /// contract carries.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract[]> ReadListOfHealthProfessionalNames(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Same signature as the list reads above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalDataContract[]> ReadAllHealthProfessionalByUniqueIds(Request<Common.GuidListDataContract> request);
        #endregion ListeOfHealthProfessionalNames

        #region Ingredient

        /// <summary>
        /// Aggregate search result over ingredients.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<IngredientDataContract>> SearchIngredients(Request<IngredientSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Single ingredient read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IngredientDataContract> ReadIngredient(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IngredientDataContract[]> ReadListOfIngredients(Request<Common.GuidListDataContract> ingredientUniqueIds);

        /// <summary>
        /// Takes a `GuidListDataContract` of products and returns product-ingredient links as an
        /// `IEnumerable`, the reverse direction of `ReadAllProductIngredientsByIngredient`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ProductIngredientDataContract>> ReadAllIngredientsByProduct(Request<Common.GuidListDataContract> request);
        #endregion Ingredient

        #region Alergen

        /// <summary>
        /// Aggregate search result over allergens.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<AllergenDataContract>> SearchAllergens(Request<AllergenSearchCriteriaDataContract> criteria);
        #endregion

        #region AllergenType

        /// <summary>
        /// Takes no input and returns every allergen type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract[]> ReadAllAllergenTypes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract> ReadAllergenType(Request<DataContractBase> dataContractBase);
        #endregion

        #region AllergenTypeDetail

        /// <summary>
        /// Returns an `AllergenTypeDataContract`, the parent type, even though the request names a
        /// detail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract> ReadAllergenTypeForAllergenTypeDetail(Request<DataContractBase> allergenTypeDetail);

        /// <summary>
        /// Takes no input and returns every allergen type detail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract[]> ReadAllAllergenTypeDetails(Request<EmptyDataContract> empty);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetail(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Lookup by a standard type carried in a dedicated request contract, returning one detail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetailByStandardType(Request<ReadAllergenTypeDetailByStandardTypeDataContract> dataContract);
        #endregion

        #region MedicalCondition

        /// <summary>
        /// Aggregate search result over medical conditions.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<MedicalConditionDataContract>> SearchMedicalConditions(Request<MedicalConditionSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MedicalConditionDataContract> ReadMedicalCondition(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MedicalConditionDataContract[]> ReadListOfMedicalConditions(Request<Common.GuidListDataContract> medicalConditionUniqueIds);
        #endregion

        #region ProductIngredient

        /// <summary>
        /// One product key as a bare `Guid`, returning every ingredient link as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIngredientDataContract[]> ReadAllProductIngredients(Request<Guid> productUniqueId);

        /// <summary>
        /// Takes a `List&lt;Guid&gt;` and returns one container contract rather than an array per
        /// product.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductsIngredientsDataContract> ReadAllProductsIngredients(Request<List<Guid>> productUniqueIds);
        #endregion

        #region ProductWarningCode

        /// <summary>
        /// One product key, returning every warning-code link as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductWarningCodeDataContract[]> ReadAllProductWarningCodes(Request<Guid> productUniqueId);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductWarningCodeDataContract> ReadProductWarningCode(Request<DataContractBase> dataContractBase);
        #endregion
        #region ProductIngredient

        /// <summary>
        /// Single product-ingredient read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIngredientDataContract> ReadProductIngredient(Request<DataContractBase> dataContractBase);
        #endregion ProductIngredient

        #region ProductConfiguration

        /// <summary>
        /// Single read through the base contract; the by-product variant below takes a bare `Guid`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductConfigurationDataContract> ReadProductConfiguration(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes a non-nullable product `Guid` and returns one configuration.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductConfigurationDataContract> ReadProductConfigurationByProductUniqueId(Request<Guid> productUniqueId);

        #endregion ProductConfiguration

        #region WarningCode

        /// <summary>
        /// Single warning-code read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WarningCodeDataContract> ReadWarningCode(Request<DataContractBase> dataContractBase);
        #endregion WarningCode
        #region Configuration

        /// <summary>
        /// Takes no input and returns every configuration as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadAllConfigurations(Request<EmptyDataContract> request);

        /// <summary>
        /// Single configuration selected through a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract> ReadConfiguration(Request<ReadConfigurationDataContract> request);

        /// <summary>
        /// Returns the plural `ConfigurationsDataContract` container, the same type that
        /// `CreateOrUpdateConfigurations` accepts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationsDataContract> ReadConfigurations(Request<ReadConfigurationsDataContract> request);

        /// <summary>
        /// Takes a bare `Guid` and returns the same container type as `ReadConfigurations`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationsDataContract> ReadFastUserSwitchConfigurations(Request<Guid> request);

        /// <summary>
        /// Single parameter read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ParameterDataContract> ReadParameter(Request<DataContractBase> request);

        /// <summary>
        /// Takes a bare `Guid` rather than the base contract to select the parameter.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ParameterDataContract> ReadParameterByProperty(Request<Guid> request);

        /// <summary>
        /// Returns an array of configurations for a dedicated cascade request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadConfigurationCascade(Request<ReadConfigurationCascadeDataContract> request);

        /// <summary>
        /// Filters by a `GroupParameter` value carried directly as the request payload.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadAllConfigurationsByGroup(Request<GroupParameter> request);

        #region Write

        /// <summary>
        /// Update, create and delete of single configurations return the base contract. The plural
        /// operations below return `EmptyDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateConfiguration(Request<ConfigurationDataContract> request);
        /// <summary>
        /// Same request type as `UpdateConfiguration`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateConfiguration(Request<ConfigurationDataContract> request);
        /// <summary>
        /// Single delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteConfiguration(Request<DataContractBase> request);

        /// <summary>
        /// Takes an array of base contracts and returns `EmptyDataContract`, so the caller gets no
        /// per-item outcome.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteConfigurations(Request<DataContractBase[]> request);

        /// <summary>
        /// One call for both paths over a whole `ConfigurationsDataContract`, with no per-item
        /// result returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateOrUpdateConfigurations(Request<ConfigurationsDataContract> request);
        
        #endregion Write
        #endregion Parameters

        #region Tenant
        /// <summary>
        /// Single tenant read through the base contract. `ReadTenantById` below takes a `long`
        /// instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadTenant(Request<DataContractBase> request);

        /// <summary>
        /// The only tenant read keyed by a `long`; other operations identify tenants through the
        /// base contract or a `Guid`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadTenantById(Request<long> request);

        /// <summary>
        /// Takes no input and returns every tenant.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract[]> ReadAllTenants(Request<EmptyDataContract> request);

        /// <summary>
        /// Single tenant-type read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantTypeDataContract> ReadTenantType(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns one tenant.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadCdmMasterTenant(Request<EmptyDataContract> request);
        #endregion

        #region Establishment

        /// <summary>
        /// Single establishment-type read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract> ReadEstablishmentType(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns every establishment type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract[]> ReadAllEstablishmentTypes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Single establishment read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> ReadEstablishment(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes a full `TenantDataContract` rather than a bare key, despite the name.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> ReadEstablishmentByTenantId(Request<TenantDataContract> tenantDataContract);

        /// <summary>
        /// Returns the full `EstablishmentDataContract` instead of the base contract, as the other
        /// establishment writes here also do.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> CreateEstablishment(Request<EstablishmentDataContract> dataContract);

        /// <summary>
        /// Same request and result types as `CreateEstablishment`; this operation also covers
        /// third-party data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> CreateEstablishmentAndThirdParty(Request<EstablishmentDataContract> dataContract);

        /// <summary>
        /// Same request and result types as the creates above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> UpdateEstablishment(Request<EstablishmentDataContract> dataContract);

        /// <summary>
        /// The third-party counterpart of `UpdateEstablishment`, with identical types.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> UpdateEstablishmentAndThirdParty(Request<EstablishmentDataContract> dataContract);

        /// <summary>
        /// Named as a search, but returns one `EstablishmentDataContract` rather than an aggregate
        /// result.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> SearchEstablishmentAndThirdParty(Request<SearchEstablishmentThirdPartDataContract> criteria);

        /// <summary>
        /// Shares its request type with `ReadEstablishmentThirdParty`, which returns only the
        /// third-party part.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract> ReadEstablishmentAndThirdParty(Request<ReadEstablishmentAndThirdPartyDataContract> criteria);

        /// <summary>
        /// Same request as `ReadEstablishmentAndThirdParty`, returning
        /// `EstablishmentThirdPartyDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentThirdPartyDataContract> ReadEstablishmentThirdParty(Request<ReadEstablishmentAndThirdPartyDataContract> criteria);
        #endregion Establishment
        #region Tenant configuration

        /// <summary>
        /// Shares its signature with `ReadTenantThirdPartyConfigurationByUniqueId`; the operation
        /// alone decides how the base contract is interpreted.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByThirdParty(Request<DataContractBase> request);

        /// <summary>
        /// Identical signature to the read above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByUniqueId(Request<DataContractBase> request);

        /// <summary>
        /// Returns an `IEnumerable` for many tenants, enumerated during response serialization.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<TenantThirdPartyConfigurationDataContract>> ReadAllTenantThirdPartyConfigurationsForTenants(Request<ReadTenantThirdPartyConfigurationsDataContract> request);

        /// <summary>
        /// Takes no input and returns every configuration of this kind.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurations(Request<EmptyDataContract> request);

        /// <summary>
        /// Update and create take the same contract and return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenantThirdPartyConfiguration(Request<TenantThirdPartyConfigurationDataContract> request);

        /// <summary>
        /// Same request type as the update above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenantThirdPartyConfiguration(Request<TenantThirdPartyConfigurationDataContract> request);

        /// <summary>
        /// Delete uses a dedicated request contract instead of the base contract used by most
        /// deletes here.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteTenantThirdPartyConfiguration(Request<DeleteTenantThirdPartyConfigurationDataContract> request);

        /// <summary>
        /// Array result filtered by a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurationByThirdParties(Request<TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract> request);
        #endregion Tenant configuration

        #region Application user

        /// <summary>
        /// The parameter is named `tenantUniqueId`, but its type is
        /// `ReadAllPharmacistByTenantDataContract`, unlike the bare `Guid` of the neighboring
        /// reads.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllPharmacistUsersByTenant(Request<ReadAllPharmacistByTenantDataContract> tenantUniqueId);

        /// <summary>
        /// `ReadAllPharmacyUsersByTenant`, `ReadApplicationUserForDisplay` and
        /// `ReadAllApplicationUsersByTenant` share this signature. The operation chosen decides
        /// which users are returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllPharmacyUsersByTenant(Request<Guid> tenantUniqueId);

        /// <summary>
        /// Same signature as the other tenant-keyed user reads.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadApplicationUserForDisplay(Request<Guid> tenantUniqueId);

        /// <summary>
        /// The person type is fully qualified because the `Patient` namespace is not imported. The
        /// request is an `IEnumerable&lt;Guid&gt;` rather than a `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.Patient.ApplicationUserPersonDataContract[]> ReadApplicationUserPersons(Request<IEnumerable<Guid>> uniqueIds);

        /// <summary>
        /// Same signature as `ReadAllPharmacyUsersByTenant`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadAllApplicationUsersByTenant(Request<Guid> tenantUniqueId);

        /// <summary>
        /// Single user selected through a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUser(Request<ReadApplicationUserRequestDataContract> dataContract);
        #endregion Application user

        #region CreatinineClearanceFormula

        /// <summary>
        /// Takes no input and returns every formula.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CreatinineClearanceFormulaDataContract[]> ReadAllCreatinineClearanceFormula(Request<EmptyDataContract> request);
        #endregion CreatinineClearanceFormula

        #region DispensingOption

        /// <summary>
        /// Takes no input and returns an `IEnumerable`, enumerated during response serialization.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<DispensingOptionDataContract>> ReadAllDispensingOption(Request<EmptyDataContract> request);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DispensingOptionDataContract> ReadDispensingOption(Request<DataContractBase> request);

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DispensingOptionDataContract[]> ReadListOfDispensingOptions(Request<Common.GuidListDataContract> dispensingOptionUniqueIds);
        #endregion DispensingOption

        #region CommunicationResponseCode
        /// <summary>
        /// Single response-code read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract> ReadCommunicationResponseCode(Request<DataContractBase> request);

        /// <summary>
        /// Aggregate search result over response codes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CommunicationResponseCodeDataContract>> SearchCommunicationResponseCode(Request<CommunicationResponseCodeSearchCriteriaDataContract> request);

        /// <summary>
        /// Returns a plain array from a dedicated parameter contract, separate from the aggregate
        /// search above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract[]> FindCommunicationResponseCodes(Request<FindCommunicationResponseCodeParametersDataContract> request);
        #endregion CommunicationResponseCode Compound

        #region Province
        /// <summary>
        /// Aggregate search result over provinces. `ReadProvince` further down declares no fault
        /// contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ProvinceDataContract>> SearchProvince(Request<ProvinceSearchCriteriaDataContract> criteria);
        #endregion Province Compound

        #region Country
        /// <summary>
        /// Takes no input and returns every country.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CountryDataContract[]> ReadAllCountries(Request<EmptyDataContract> empty);

        /// <summary>
        /// Returns every province although it sits in the country group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProvinceDataContract[]> ReadAllProvince(Request<EmptyDataContract> empty);
        #endregion Country

        #region Province
        /// <summary>
        /// This operation declares no FaultContract, so a ValidationJalsavanError raised behind it does
        /// not reach the client as a typed fault.
        /// </summary>
        [OperationContract]
        Response<ProvinceDataContract> ReadProvince(Request<DataContractBase> dataContract);
        #endregion Province

        #region Card

        /// <summary>
        /// This operation declares no FaultContract, so clients cannot catch a typed
        /// ValidationJalsavanError from it.
        /// </summary>
        [OperationContract]
        Response<CardDataContract[]> ReadAllCardsWithWithPresentation(Request<EmptyDataContract> empty);

        /// <summary>
        /// Like the operation above, this one declares no `FaultContract`, so a caller cannot catch
        /// a typed validation fault from it. The next card operations do declare one.
        /// </summary>
        [OperationContract]
        Response<CardDataContract[]> ReadAllCards(Request<ReadAllCardDataContract> request);

        /// <summary>
        /// Single card selected by a filter contract; unlike `ReadAllCards`, it declares the
        /// validation fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardDataContract> ReadCardByFilter(Request<ReadCardDataContract> request);

        /// <summary>
        /// Single card read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardDataContract> ReadCard(Request<DataContractBase> request);

        /// <summary>
        /// One operation creates or updates a whole card and returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateOrUpdateCompleteCard(Request<CardDataContract> request);

        /// <summary>
        /// Returns `EmptyDataContract`; success shows only as the absence of a fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> DeleteCard(Request<DataContractBase> request);
        #endregion Card

        #region ThirdPartyDataContract

        /// <summary>
        /// Takes no input and returns every third party.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract[]> ReadAllThirdParties(Request<EmptyDataContract> emptyRequest);

        /// <summary>
        /// Returns an array selected by a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract[]> ReadThirdParties(Request<ReadThirdPartiesDataContract> request);

        /// <summary>
        /// Aggregate search result over third parties.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ThirdPartyDataContract>> SearchThirdParties(Request<ThirdPartySearchCriteriaDataContract> request);

        /// <summary>
        /// Searches cards although it sits in the third-party group, returning the aggregate type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CardDataContract>> SearchCards(Request<CardSearchCriteriaDataContract> request);

        /// <summary>
        /// Single third-party read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract> ReadThirdParty(Request<DataContractBase> request);

        /// <summary>
        /// Same request type as `ReadThirdParty`; the operation decides that the base contract
        /// identifies a card.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract> ReadThirdPartyFromCard(Request<DataContractBase> request);

        /// <summary>
        /// Takes a raw `Guid[]` of cards and returns card/third-party pairs as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardThirdPartyDataContract[]> ReadThirdPartiesFromCards(Request<Guid[]> request);

        /// <summary>
        /// The request is an enum. A value outside `StandardThirdParty` cannot be serialized, so it
        /// never reaches the service.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract> ReadThirdPartyByStandardType(Request<StandardThirdParty> request);

        #region CardBeneficiary

        /// <summary>
        /// Single beneficiary read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract> ReadCardBeneficiary(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// One card key as a bare `Guid`, returning every beneficiary as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract[]> ReadAllCardBeneficiary(Request<Guid> cardUniqueId);

        /// <summary>
        /// Bulk card read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardDataContract[]> ReadListOfCards(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Returns beneficiaries for many cards as one flat `IEnumerable`; each item must be
        /// matched back to its card by its own fields.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CardBeneficiaryDataContract>> ReadListOfCardBeneficiariesByCardUniqueIds(Request<Common.GuidListDataContract> request);
        #endregion CardBeneficiary

        #endregion ThirdPartyDataContract

        #region Pricing Calculation

        /// <summary>
        /// This and the two operations below share request and result types. Only the operation
        /// chosen selects which pricing calculation runs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingCalculationResultDataContract> CalculatePricing(Request<PricingCalculationDataContract> request);

        /// <summary>
        /// Same signature as `CalculatePricing`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingCalculationResultDataContract> CalculatePricingRamqPpb(Request<PricingCalculationDataContract> request);

        /// <summary>
        /// Same signature as `CalculatePricing`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingCalculationResultDataContract> CalculatePricingRamqPmp(Request<PricingCalculationDataContract> request);

        /// <summary>
        /// The `Pricing.` prefix is the alias for the imported pricing namespace used only for this
        /// result type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pricing.PricingPriceCodeDataContract> ReadPricingInfo(Request<PricingInfoReadDataContract> request);
        #endregion

        #region Pricing Policy

        /// <summary>
        /// Aggregate search result over pricing policies.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<PricingPolicyDataContract>> SearchPricingPolicies(Request<PricingPolicySearchCriteriaDataContract> criteria);

        #endregion

        #region Pricing Quote

        /// <summary>
        /// Returns one results container for a quote request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingQuoteResultsDataContract> GetQuote(Request<PricingQuoteDataContract> request);

        /// <summary>
        /// Takes a price code as a raw string and returns a string, so a caller cannot tell from
        /// the type alone whether a description was found.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string> GetPriceCodeDescription(Request<string> priceCode);
        #endregion

        #region PricingPolicy

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyDataContract[]> ReadListOfPricingPolicies(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Takes no input and returns an `IEnumerable`; `Common.EmptyDataContract` is the same type
        /// as the unqualified `EmptyDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PricingPolicyDataContract>> ReadAllPricingPolicies(Request<Common.EmptyDataContract> request);

        /// <summary>
        /// Lookup by a raw price-code string, returning one policy.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyDataContract> ReadPricingPolicyByPriceCode(Request<string> request);

        /// <summary>
        /// Single policy read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingPolicyDataContract> ReadPricingPolicy(Request<DataContractBase> request);
        #endregion PricingPolicy

        #region Negociated Price Code
        /// <summary>
        /// Takes a `string[]` of price codes and returns an array of per-code results.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<NegotiatedPriceCodeResultDataContract[]> GetPriceCodeIsNegotiatedByListOfPriceCode(Request<string[]> priceCodes);
        #endregion Negociated Price Code

        #region Prices
        /// <summary>
        /// The request is a `PriceType` enum value, which must be a defined member to serialize.
        /// Only an `int` comes back, so there is no per-price detail.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> DeleteAllPricesByType(Request<Infrastructure.DataContract.Enum.PriceType> request);
        #endregion Prices

        #region ProductSig
        /// <summary>
        /// One product key as a bare `Guid`, returning every sig link as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductSigDataContract[]> ReadAllProductSigs(Request<Guid> productUniqueId);
        #endregion ProductSig

        #region ThirdPartySpecialConsideration

        /// <summary>
        /// Aggregate search result over third-party special considerations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> SearchThirdPartySpecialConsideration(Request<ThirdPartySpecialConsiderationSearchCriteriaDataContract> criteria);

        /// <summary>
        /// One third-party key, returning an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ThirdPartySpecialConsiderationDataContract>> ReadAllThirdPartySpecialConsiderations(Request<Guid> thirdPartyUniqueId);

        #endregion
        #region CateogryThirdParty

        /// <summary>
        /// Returns an `IEnumerable` for a parent given in a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CategoryThirdPartyDataContract>> ReadCategoryThirdPartyByParentUniqueId(Request<ReadCategoryThirdPartyByParentDataContract> dataContract);

        /// <summary>
        /// Aggregate search result over third-party categories.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CategoryThirdPartyDataContract>> SearchCategoryThirdParty(Request<CategoryThirdPartySearchCriteriaDataContract> criteria);

        /// <summary>
        /// The parameter is named `thirdPartyUniqueId`, but its type is
        /// `ReadAllParentCategoryThirdPartiesDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CategoryThirdPartyDataContract>> ReadAllParentCategoryThirdParties(Request<ReadAllParentCategoryThirdPartiesDataContract> thirdPartyUniqueId);

        #endregion
        #region Decoded sig

        /// <summary>
        /// The parameter is named `dataContractBase`, but it is a dedicated request type, and the
        /// result is an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DecodedSigDataContract[]> ReadDecodedSig(Request<ReadDecodedSigDataContract> dataContractBase);

        #endregion
        #region Sig

        /// <summary>
        /// Single sig read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SigDataContract> ReadSig(Request<DataContractBase> dataContractBase);

        #endregion

        #region Special consideration

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract> ReadSpecialConsideration(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes a raw `Guid[]`, while `ReadListOfSpecialConsiderations` takes a
        /// `GuidListDataContract` for the same element type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadManySpecialConsiderations(Request<Guid[]> uniqueIds);

        /// <summary>
        /// One parent key as a bare `Guid`, returning its children as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadChildrenSpecialConsiderations(Request<Guid> parentUniqueId);

        /// <summary>
        /// Filters by a `SpecialConsiderationSubType` enum value; `ReadSpecialConsiderationsByType`
        /// filters by the parent enum.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadSpecialConsiderations(Request<SpecialConsiderationSubType> specialConsiderationSubType);

        /// <summary>
        /// The enum request must hold a defined `SpecialConsiderationType` member, or serialization
        /// fails before the call.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadSpecialConsiderationsByType(Request<SpecialConsiderationType> specialConsiderationType);

        /// <summary>
        /// Aggregate search result over special considerations.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>> SearchSpecialConsiderations(Request<SpecialConsiderationSearchCriteriaDataContract> criteria);
        #endregion Special consideration

        #region SpecialProgram

        /// <summary>
        /// Single special-program read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramDataContract> ReadSpecialProgram(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Aggregate search result over special programs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialProgramDataContract>> SearchSpecialPrograms(Request<SpecialProgramSearchCriteriaDataContract> criteria);

        #endregion

        #region SpecialProgramType

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramTypeDataContract> ReadSpecialProgramType(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Aggregate search result over special-program types.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>> SearchSpecialProgramTypes(Request<SpecialProgramTypeSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Takes no input and returns every type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramTypeDataContract[]> ReadAllSpecialProgramTypes(Request<EmptyDataContract> empty);

        /// <summary>
        /// Returns every special program, not program types, although it sits in the program-type
        /// group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramDataContract[]> ReadAllSpecialProgram(Request<EmptyDataContract> empty);
        #endregion SpecialProgramType

        #region PackThirdPartyCoverage
        /// <summary>
        /// Shares its request type with
        /// `ReadAllProductThirdPartyProgramsByProductPackAndThirdParty` and
        /// `ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackThirdPartyCoverageDataContract> ReadPackThirdPartyCoverage(Request<ReadPackThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Single supplier link from a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySupplierDataContract> ReadThirdPartySupplier(Request<ReadThirdPartySupplierDataContract> request);

        /// <summary>
        /// One coverage key as a bare `Guid`, returning an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackThirdPartyCoverageDataContract[]> ReadAllPackThirdPartyCoverages(Request<Guid> productThirdPartyCoverageUniqueId);

        /// <summary>
        /// Array of pack coverages from a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackCoverageDataContract[]> ReadPackCoverages(Request<ReadPackCoveragesDataContract> request);

        /// <summary>
        /// Array of product coverages from a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCoverageDataContract[]> ReadProductCoverages(Request<ReadProductCoveragesDataContract> request);

        /// <summary>
        /// Takes the same kind of bare coverage key as `ReadAllPackThirdPartyCoverages`, returning
        /// programs.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyPrograms(Request<Guid> productThirdPartyCoverageUniqueId);

        /// <summary>
        /// Reuses the pack-coverage request type to return programs as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(Request<ReadPackThirdPartyCoverageDataContract> request);

        /// <summary>
        /// The multi-product variant returns a dictionary keyed by `Guid`, so each key appears once
        /// and maps to its own array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<Guid, ProductThirdPartyProgramDataContract[]>> ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty(Request<ReadProductsThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Product-level variant with its own request type, returning an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyProgramsByProductAndThirdParty(Request<ReadProductThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Single coverage read through the base contract, with the parameter named `identifier`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyCoverageDataContract> ReadProductThirdPartyCoverage(Request<DataContractBase> identifier);

        /// <summary>
        /// Single program read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract> ReadProductThirdPartyProgram(Request<DataContractBase> dataContractBase);
        /// <summary>
        /// Single special-consideration link read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract> ReadProductThirdPartySpecialConsideration(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Same request type as `ReadPackThirdPartyCoverage`, returning an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty(Request<ReadPackThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Product-level counterpart of the operation above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(Request<ReadProductThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Multi-product variant keyed by `Guid`, mirroring the programs dictionary above.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>> ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty(Request<ReadProductsThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Create returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request);

        /// <summary>
        /// Create for pack coverage, with the same result shape as
        /// `CreateProductThirdPartyCoverage`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Infrastructure.DataContract.DataContractBase> CreatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request);
        #endregion

        #region Pricing grid configuration
        /// <summary>
        /// Read all compounding type
        /// </summary>
        /// <param name="request">Object containing empty request</param>
        /// <returns>Array of compounding type.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CompoundingTypeDataContract>> ReadAllCompoundingType(Request<EmptyDataContract> request);

        /// <summary>
        /// Read all compounding type detail.
        /// </summary>
        /// <param name="request">Object containing the parameter</param>
        /// <returns>Array of compounding type detail</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CompoundingTypeDetailDataContract>> ReadAllCompoundingTypeDetail(Request<CompoundingTypeDetailParameterDataContract> request);

        /// <summary>
        /// Read all compounding
        /// </summary>
        /// <param name="compoundingTypeUniqueId">Unique id of compounding type</param>
        /// <returns>Array of compoundin</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CompoundingDetailDataContract>> ReadAllCompoundingDetail(Request<Guid> compoundingTypeUniqueId);

        /// <summary>
        /// Read compounding special consideration.
        /// </summary>
        /// <param name="compoundingParameter">Compouding type detail parameter</param>
        /// <returns>List of compounding special consideration</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<CompoundSpecialConsiderationDataContract>> ReadAllCompoundSpecialConsideration(Request<CompoundingTypeDetailParameterDataContract> compoundingParameter);

        /// <summary>
        /// Read compounding type by parameter
        /// </summary>
        /// <param name="request">Object containing the parameter</param>
        /// <returns>Compounding type</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingTypeDataContract> ReadCompoundingType(Request<DataContractBase> request);

        /// <summary>
        /// Read compounding detail by parameter
        /// </summary>
        /// <param name="request">Object containing the parameter</param>
        /// <returns>Compounding detail</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingDetailDataContract> ReadCompoundingDetail(Request<DataContractBase> request);

        /// <summary>
        /// Read all compounding informations.
        /// </summary>
        /// <param name="request">Object containing the parameter</param>
        /// <returns>Compounding informations</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReadCompoundingInfosResultDataContract> ReadCompoundingInfos(Request<ReadCompoundingInfosDataContract> request);

        /// <summary>
        /// Read pricing grid by parameter
        /// </summary>
        /// <param name="request">Object containing path parameter</param>
        /// <returns>Pricing grid</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract> ReadPricingGrid(Request<DataContractBase> request);

        /// <summary>
        /// Read all pricing grids
        /// </summary>
        /// <param name="request">Object containing empty data</param>
        /// <returns>Pricing grid</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PricingGridDataContract>> ReadAllPricingGrids(Request<EmptyDataContract> request);

        /// <summary>
        /// Read pricing grid by path
        /// </summary>
        /// <param name="request">Object containing path</param>
        /// <returns>Pricing grid</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract> ReadPricingGridByPath(Request<string> request);
        #endregion Pricing grid configuration

        #region Printing Template 

        /// <summary>
        /// The enum type is fully qualified because the `CDM.Enum` namespace is not imported; only
        /// `Infrastructure.DataContract.Enum` is. The value must be a defined member to serialize.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingTemplateDataContract> ReadPrintingTemplateByType(Request<Infrastructure.DataContract.CDM.Enum.PrintingTemplateType> request);

        /// <summary>
        /// Lookup by a raw name string, returning one template.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingTemplateDataContract> ReadPrintingTemplateByName(Request<string> request);

        /// <summary>
        /// Takes a `string[]` of names and returns an array. Nothing in the contract ties the
        /// result order to the request order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingTemplateDataContract[]> ReadListPrintingTemplateByName(Request<string[]> request);
        #endregion Printing Template 

        #region User

        /// <summary>
        /// Lookup by a raw login string, returning one user.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUserByLogin(Request<string> login);

        /// <summary>
        /// Single user read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUserByUniqueId(Request<DataContractBase> user);

        /// <summary>
        /// Returns a login-information contract from a dedicated request type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LoginInformationDataContract> ReadLoginInformation(Request<ReadLoginInformationDataContract> login);

        /// <summary>
        /// Returns an array of role accesses from a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleAccessDataContract[]> ReadSpecificRoleAccessByUser(Request<ReadSpecificRoleAccessDataContract> readSpecificRoleAccess);

        /// <summary>
        /// One workstation key as a bare `Guid`, returning a single node.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationNodeDataContract> ReadApplicationNodeByWorkstation(Request<Guid> workstationUniqueId);

        /// <summary>
        /// Update returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateApplicationUser(Request<ApplicationUserDataContract> dataContract);

        /// <summary>
        /// The parameter is named `user`, but it carries a health-professional `Guid`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract> ReadApplicationUserByHealthProfessionalId(Request<Guid> user);

        /// <summary>
        /// Returns a dedicated creation-result contract rather than the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserCreationResultDataContract> CreateApplicationUser(Request<ApplicationUserDataContract> dataContract);

        #endregion User

        #region workstation

        /// <summary>
        /// Single workstation read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkStationDataContract> ReadWorkStation(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns every workstation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkStationDataContract[]> ReadAllWorkStations(Request<EmptyDataContract> request);

        /// <summary>
        /// One workstation key as a bare `Guid`, returning its tenant.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract> ReadWorkStationTenant(Request<Guid> workStationUniqueId);
        #endregion workstation

        #region Establishment

        /// <summary>
        /// Aggregate search result over establishments.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<EstablishmentDataContract>> SearchEstablishments(Request<EstablishmentSearchCriteriaDataContract> criteria);
        #endregion

        #region Catalog

        /// <summary>
        /// Aggregate search result over catalog entries, driven by `ReadCatalogDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<CatalogDataContract>> SearchCatalog(Request<ReadCatalogDataContract> request);

        /// <summary>
        /// Create returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateCatalog(Request<CatalogDataContract> dataContract);
        #endregion

        #region PersonalRelationship

        /// <summary>
        /// Takes no input and returns an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PersonalRelationshipDataContract>> ReadAllPersonalRelationship(Request<EmptyDataContract> request);
        #endregion

        #region Manufacturer

        /// <summary>
        /// Single manufacturer read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract> ReadManufacturer(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Lookup by a raw code string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract> ReadManufacturerByCode(Request<string> code);

        /// <summary>
        /// Aggregate search result over manufacturers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ManufacturerDataContract>> SearchManufacturers(Request<ManufacturerSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Takes no input and returns every manufacturer.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract[]> ReadAllManufacturers(Request<EmptyDataContract> empty);
        #endregion Manufacturer

        #region Form

        /// <summary>
        /// Aggregate search result over forms.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<FormDataContract>> SearchForms(Request<FormSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Single form read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract> ReadForm(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// The parameter is named `dataContractBase`, but its type is a raw string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract> ReadFormByAbbreviation(Request<string> dataContractBase);

        /// <summary>
        /// Takes no input and returns a `List&lt;Guid&gt;` of keys rather than form contracts.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Guid>> GetAdminFormUniqueIds(Request<EmptyDataContract> empty);

        /// <summary>
        /// One product key as a bare `Guid`, returning a single form; the parameter name is spelled
        /// `produtUniqueId`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract> ReadFormByProductUniqueId(Request<Guid> produtUniqueId);

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract[]> ReadListOfForms(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Takes no input and returns every form.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<FormDataContract[]> ReadAllForms(Request<EmptyDataContract> empty);


        #endregion Form
        #region ProductSig

        /// <summary>
        /// Single product-sig read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductSigDataContract> ReadProductSig(Request<DataContractBase> dataContractBase);
        #endregion ProductSig

        #region ProductIdentifier

        /// <summary>
        /// Takes one product key and returns a single identifier, not a collection.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract> ReadProductIdentifierByProductUniqueId(Request<Guid> productUniqueId);

        /// <summary>
        /// Single identifier read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract> ReadProductIdentifier(Request<DataContractBase> dataContractBase);
        #endregion ProductIdentifier
        #region Classification

        /// <summary>
        /// Single classification read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract> ReadClassification(Request<DataContractBase> dataContractBase);
        #endregion
        #region AdministrationRoute

        /// <summary>
        /// Single route read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdministrationRouteDataContract> ReadAdministrationRoute(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// The parameter is named `dataContractBase`, but its type is a search-criteria contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>> SearchAdministrationRoute(Request<AdministrationRouteSearchCriteriaDataContract> dataContractBase);
        #endregion
        #region Supplier

        /// <summary>
        /// Single supplier read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract> ReadSupplier(Request<DataContractBase> request);

        /// <summary>
        /// Takes no input and returns third-party supplier links.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySupplierDataContract[]> ReadAllThirdPartySupplier(Request<EmptyDataContract> empty);

        /// <summary>
        /// Aggregate search result over suppliers.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SupplierDataContract>> SearchSuppliers(Request<SupplierSearchCriteriaDataContract> request);

        /// <summary>
        /// Takes no input and returns every supplier.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract[]> ReadAllSuppliers(Request<EmptyDataContract> request);

        /// <summary>
        /// Lookup by a raw code string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract> ReadSupplierByCode(Request<string> code);
        #endregion Supplier

        #region Chain

        /// <summary>
        /// Single chain read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract> ReadChain(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns every chain.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract[]> ReadAllChains(Request<EmptyDataContract> empty);
        #endregion Chain

        #region ListDataContract Esearch

        /// <summary>
        /// Returns one list contract from a dedicated argument contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListDataContract> ReadList(Request<ReadListArgumentDataContract> request);
        #endregion

        #region ListItemDataContract

        /// <summary>
        /// Aggregate search result over list items.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ListItemDataContract>> SearchListItem(Request<ListItemSearchCriteriaDataContract> request);

        /// <summary>
        /// Single list-item read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListItemDataContract> ReadListItem(Request<DataContractBase> request);
        #endregion

        #region Disclaimers

        /// <summary>
        /// Takes the base contract and returns an array of disclaimer records.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadApplicationUserDisclaimerExpiredForUser(Request<DataContractBase> request);

        /// <summary>
        /// Update and create share `ApplicationUserAcceptedDisclaimerDataContract` and return
        /// `EmptyDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> UpdateApplicationUserDisclaimer(Request<ApplicationUserAcceptedDisclaimerDataContract> request);

        /// <summary>
        /// Same request type as `UpdateApplicationUserDisclaimer`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> CreateApplicationUserDisclaimer(Request<ApplicationUserAcceptedDisclaimerDataContract> request);
        #endregion Disclaimers

        #region Device

        /// <summary>
        /// This and the fax and scanner reads below share identical signatures. The operation
        /// chosen decides which device kind is read.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract> ReadDevice(Request<DataContractBase> request);

        /// <summary>
        /// Same signature as `ReadDevice`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract> ReadFaxDevice(Request<DataContractBase> request);

        /// <summary>
        /// Same signature as `ReadDevice`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract> ReadScannerDevice(Request<DataContractBase> request);

        /// <summary>
        /// Create and update take `DeviceDataContract` and return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateDevice(Request<DeviceDataContract> request);

        /// <summary>
        /// Same request type as `CreateDevice`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateDevice(Request<DeviceDataContract> request);

        /// <summary>
        /// Array of devices selected by a dedicated parameter contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract[]> ReadDevices(Request<DeviceReadParamDataContract> request);

        /// <summary>
        /// Takes an `IEnumerable&lt;Guid&gt;` and returns the same aggregate type as
        /// `ReadProductPacksByDevices`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductPackForDeviceAggregateDataContract[]> ReadDeviceForPacks(Request<IEnumerable<Guid>> request);

        /// <summary>
        /// Array of device configurations for properties given in a dedicated request.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceConfigurationDataContract[]> ReadDeviceConfigurationByProperties(Request<ReadDeviceConfigurationByPropertyDataContract> request);

        /// <summary>
        /// Bulk read of device parameters by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceParameterDataContract[]> ReadListOfDeviceParameters(Request<Common.GuidListDataContract> uniqueIds);

        /// <summary>
        /// Create returns the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateDeviceConfiguration(Request<DeviceConfigurationDataContract> request);

        #endregion

        #region TenantModule

        /// <summary>
        /// Takes no input and returns every tenant module.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantModuleDataContract[]> ReadAllTenantModule(Request<EmptyDataContract> empty);

        /// <summary>
        /// Create and update take the same contract and return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateTenantModule(Request<TenantModuleDataContract> dataContract);

        /// <summary>
        /// Same request type as `CreateTenantModule`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateTenantModule(Request<TenantModuleDataContract> dataContract);
        #endregion

        #region GetList
        /// <summary>
        /// Every operation in this group takes a `GuidListDataContract` and returns an array of one
        /// contract type. Callers that batch many lookups rely on that uniform shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WorkStationDataContract[]> ReadListOfWorkStations(Request<Common.GuidListDataContract> uniqueIds);

        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySupplierDataContract[]> ReadListOfThirdPartySuppliers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartySpecialConsiderationDataContract[]> ReadListOfThirdPartySpecialConsiderations(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ThirdPartyDataContract[]> ReadListOfThirdParties(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantTypeDataContract[]> ReadListOfTenantTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantThirdPartyConfigurationDataContract[]> ReadListOfTenantThirdPartyConfigurations(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<TenantDataContract[]> ReadListOfTenants(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<WarningCodeDataContract[]> ReadListOfWarningCodes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SupplierDataContract[]> ReadListOfSuppliers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramTypeDataContract[]> ReadListOfSpecialProgramTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialProgramDataContract[]> ReadListOfSpecialPrograms(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Takes a `GuidListDataContract`, while `ReadManySpecialConsiderations` takes a `Guid[]`
        /// for the same element type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SpecialConsiderationDataContract[]> ReadListOfSpecialConsiderations(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<SigDataContract[]> ReadListOfSigs(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProvinceDataContract[]> ReadListOfProvinces(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProfessionalTypeDataContract[]> ReadListOfProfessionalTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductWarningCodeDataContract[]> ReadListOfProductWarningCodes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadListOfProductThirdPartySpecialConsiderations(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyProgramDataContract[]> ReadListOfProductThirdPartyPrograms(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductThirdPartyCoverageDataContract[]> ReadListOfProductThirdPartyCoverages(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductSigDataContract[]> ReadListOfProductSigs(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIngredientDataContract[]> ReadListOfProductIngredients(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same element type as `ReadAllProductImages`, which takes a raw `Guid[]` instead.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductImageDataContract[]> ReadListOfProductImages(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductIdentifierDataContract[]> ReadListOfProductIdentifiers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Bulk product read; `ReadProduct` handles a single item through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductDataContract[]> ReadListOfProducts(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductClassificationDataContract[]> ReadListOfProductClassifications(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductCategoryDataContract[]> ReadListOfProductCategories(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PrintingTemplateDataContract[]> ReadListOfPrintingTemplates(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PricingGridDataContract[]> ReadListOfPricingGrids(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceDataContract[]> ReadListOfPrices(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PriceByQuantityDataContract[]> ReadListOfPriceByQuantities(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PersonalRelationshipDataContract[]> ReadListOfPersonalRelationships(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ParameterDataContract[]> ReadListOfParameters(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackUnitDataContract[]> ReadListOfPackUnits(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackThirdPartyCoverageDataContract[]> ReadListOfPackThirdPartyCoverages(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<PackSizeDataContract[]> ReadListOfPackSizes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MappingTargetDataContract[]> ReadListOfMappingTargets(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<MappingDataContract[]> ReadListOfMappings(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ManufacturerDataContract[]> ReadListOfManufacturers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ListItemDataContract[]> ReadListOfListItems(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<InventoryDeviceDataContract[]> ReadListOfInventoryDevices(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// The unqualified `ImageDataContract` is the same type as `Common.ImageDataContract` in
        /// `ReadThumbnail` and `ReadImage`, because `Common` is imported.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ImageDataContract[]> ReadListOfImages(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Takes a `GuidListDataContract`, while `ReadAllHealthProfessionalLicenses` takes a raw
        /// `Guid[]`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalLicenseDataContract[]> ReadListOfHealthProfessionalLicenses(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalRestrictionDataContract[]> ReadListOfHealthProfessionalRestrictions(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<HealthProfessionalEstablishmentDataContract[]> ReadListOfHealthProfessionalEstablishments(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentTypeDataContract[]> ReadListOfEstablishmentTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentThirdPartyDataContract[]> ReadListOfEstablishmentThirdParties(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EstablishmentDataContract[]> ReadListOfEstablishments(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DeviceDataContract[]> ReadListOfDevices(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CreatinineClearanceFormulaDataContract[]> ReadListOfCreatinineClearanceFormulas(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CountryDataContract[]> ReadListOfCountries(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConfigurationDataContract[]> ReadListOfConfigurations(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingTypeDataContract[]> ReadListOfCompoundingTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingTypeDetailDataContract[]> ReadListOfCompoundingTypeDetails(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CompoundingDetailDataContract[]> ReadListOfCompoundingDetails(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CommunicationResponseCodeDataContract[]> ReadListOfCommunicationResponseCodes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClassificationDataContract[]> ReadListOfClassifications(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ChainDataContract[]> ReadListOfChains(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CategoryThirdPartyDataContract[]> ReadListOfCategoryThirdParties(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<CardBeneficiaryDataContract[]> ReadListOfCardBeneficiaries(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// `ReadListOfApplicationUsersIncludingDeleted` below has the identical signature; only the
        /// operation decides whether deleted users are returned.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadListOfApplicationUsers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same request and result types as `ReadListOfApplicationUsers`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserDataContract[]> ReadListOfApplicationUsersIncludingDeleted(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadListOfApplicationUserAcceptedDisclaimers(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDataContract[]> ReadListOfAllergenTypes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AllergenTypeDetailDataContract[]> ReadListOfAllergenTypeDetails(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// Same list shape as the rest of this group.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdministrationRouteDataContract[]> ReadListOfAdministrationRoutes(Request<Common.GuidListDataContract> uniqueIds);
        /// <summary>
        /// The last of the list reads; adding another entity here should keep the
        /// `GuidListDataContract`-in, array-out shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AdjudicatorConfigurationDataContract[]> ReadListOfAdjudicatorConfigurations(Request<Common.GuidListDataContract> uniqueIds);
        #endregion GetList

        #region Search QuePass
        /// <summary>
        /// A separate operation from `SearchProduct`, with different criteria and result item
        /// types; the two names differ only in word order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<SearchProductResultDataContract>> ProductSearch(Request<CdmProductSearchCriteriaDataContract> searchCriteriaData);

        #endregion
        #region updateQuantity
        /// <summary>
        /// Returns only an `int`, so the caller gets no per-product outcome of the batch.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<int> BatchUpdate(Request<ProductBatchUpdateDataContract> dataContract);
        #endregion

        #region BatchUpdateSearh
        /// <summary>
        /// Returns a `List` of result contracts, which has the same wire shape as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<ProductBatchUpdateResultDataContract>> BatchUpdateSearch(Request<BatchUpdateSearchDataContract> criteria);
        #endregion
        #region Role
        /// <summary>
        /// Single role read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<RoleDataContract> ReadRole(Request<DataContractBase> dataContractBase);
        /// <summary>
        /// Takes no input and returns an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<RoleDataContract>> ReadAllRole(Request<EmptyDataContract> request);
        #endregion Role

        #region Domain
        /// <summary>
        /// Lookup by a raw name string.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DomainDataContract> ReadDomainByName(Request<string> name);

        /// <summary>
        /// Single domain read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DomainDataContract> ReadDomain(Request<DataContractBase> dataContractBase);
        /// <summary>
        /// Takes no input and returns every domain.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DomainDataContract[]> ReadAllDomains(Request<EmptyDataContract> request);
        #endregion Domain

        #region Other
        /// <summary>
        /// The request payload is an array of product contracts, and the result is an array;
        /// nothing in the contract ties the two by position.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ProductInformationInventoryDevice[]> ReadInventoryDeviceProductsInformations(Request<ReadPrescriptionDataContextProductDataContract[]> request);

        /// <summary>
        /// The dictionary is keyed by `Guid`, with each key mapped to its own coverage array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<Guid, ProductCoverageDataContract[]>> ReadProductPacksCoverages(Request<ReadProductPacksCoveragesDataContract> request);
        /// <summary>
        /// Keyed by identifier string; the client rebuilds the dictionary with a default ordinal
        /// comparer, so lookups must use the exact string sent.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Dictionary<string, List<ProductDataContract>>> SearchProductByIdentifiers(Request<List<string>> request);

        /// <summary>
        /// Takes a `GuidListDataContract` and returns an `IEnumerable`, unlike
        /// `ReadAllPacksByProductUniqueIds`, which takes `Guid[]` and returns an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<PackDataContract>> ReadAllPackByProductUniqueIds(Request<Common.GuidListDataContract> request);
        #endregion Other

        /// <summary>
        /// Verify if the priority in the new product or pack is currently validated by service
        /// </summary>
        /// <param name="request">Criteria containing PackUniqueId and if new product is generic, OTC or product calss</param>
        /// <returns>Result IsPriorityLocked, IsPriorityCritical, if result PriorityToolTip.</returns>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IsHighestPriorityAvailableResultDataContract> IsHighestPriorityAvailable(Request<IsHighestPriorityAvailableCriteriaDataContract> request);

        /// <summary>
        /// Returns a `string[]` rather than created contracts or keys.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<string[]> BatchCreateInventoryDevices(Request<BatchCreateInventoryDeviceDataContract> request);

        /// <summary>
        /// One device key as a bare `Guid`, returning identifier strings as an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<string>> ReadProductIdentifiersByDeviceUniqueId(Request<Guid> request);

        #region External provider configuration
        /// <summary>
        /// Takes a `GuidListDataContract` of service keys and returns configurations as an array.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ExternalProviderConfigurationDataContract[]> ReadListExternalProviderConfigurationByServiceUniqueIds(Request<Common.GuidListDataContract> uniqueIds);

        /// <summary>
        /// Create, update and delete return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateExternalProviderConfiguration(Request<ExternalProviderConfigurationDataContract> dataContract);

        /// <summary>
        /// Same request type as `CreateExternalProviderConfiguration`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateExternalProviderConfiguration(Request<ExternalProviderConfigurationDataContract> dataContract);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteExternalProviderConfiguration(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Single read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ExternalProviderConfigurationDataContract> ReadExternalProvider(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input and returns every configuration.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ExternalProviderConfigurationDataContract[]> ReadAllExternalProviderConfiguration(Request<EmptyDataContract> request);

        /// <summary>
        /// `Common.EmptyDataContract` is the same type as the unqualified `EmptyDataContract`; the
        /// result is an array of statuses.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ExternalProviderStatusDataContract[]> ReadExternalProvidersStatus(Request<Common.EmptyDataContract> request);

        /// <summary>
        /// One key as a bare `Guid`, returning a single status.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ExternalProviderStatusDataContract> ReadExternalProviderStatus(Request<Guid> request);

        #endregion

        #region Lab Test
        /// <summary>
        /// The whole request is a single `bool`; the operation name does not say what that flag
        /// selects.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabTestDataContract>> ReadAllLabTests(Request<bool> request);

        /// <summary>
        /// Bulk read by `GuidListDataContract`, returning an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<LabTestDataContract>> ReadListOfLabTests(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Single lab-test read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LabTestDataContract> ReadLabTest(Request<DataContractBase> request);

        /// <summary>
        /// Create, update and delete return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateLabTest(Request<LabTestDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteLabTest(Request<DataContractBase> request);

        /// <summary>
        /// Same request type as `CreateLabTest`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateLabTest(Request<LabTestDataContract> request);

        /// <summary>
        /// Reset through the base contract; no check operation is paired with it, unlike the
        /// compound recipe resets.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> ResetToDefaultLabTest(Request<DataContractBase> request);

        /// <summary>
        /// Single definition read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<LabTestDefinitionDataContract> ReadLabTestDefinition(Request<DataContractBase> request);

        /// <summary>
        /// Create, update and delete for definitions return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateLabTestDefinition(Request<LabTestDefinitionDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteLabTestDefinition(Request<DataContractBase> request);

        /// <summary>
        /// Same request type as `CreateLabTestDefinition`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateLabTestDefinition(Request<LabTestDefinitionDataContract> request);
        #endregion

        #region Clinical Service SubType
        /// <summary>
        /// Takes no input and returns an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ClinicalServiceSubTypeDataContract>> ReadAllClinicalServiceSubType(Request<EmptyDataContract> request);

        /// <summary>
        /// Returns one claim contract from a dedicated request type.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClinicalServiceSubTypeClaimDataContract> ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract> request);

        /// <summary>
        /// Aggregate search result over clinical service sub-types.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<ClinicalServiceSubTypeDataContract>> SearchClinicalServiceSubType(Request<ClinicalServiceSubTypeSearchCriteriaDataContract> criteria);

        /// <summary>
        /// Returns a dedicated result container.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract> GetClinicalServiceSubTypeClaimByThirdParty(Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract> request);

        /// <summary>
        /// Returns a dedicated result container.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<GetClinicalServiceSubTypeClaimsResultDataContract> GetClinicalServiceSubTypeClaims(Request<GetClinicalServiceSubTypeClaimsDataContract> request);

        /// <summary>
        /// Returns an `IEnumerable` for the keys given in a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ClinicalServiceSubTypeDataContract>> ReadClinicalServiceSubTypesByClinicalServiceIds(Request<ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract> request);

        /// <summary>
        /// Bulk read by `GuidListDataContract`, returning an `IEnumerable` rather than the array
        /// used by most list reads.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ClinicalServiceSubTypeDataContract>> ReadListOfClinicalServiceSubTypes(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Single read through a dedicated request type instead of the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ClinicalServiceSubTypeDataContract> ReadClinicalServiceSubType(Request<ReadClinicalServiceSubTypeDataContract> request);
        #endregion

        #region User
        /// <summary>
        /// Returns users as an `IEnumerable`, enumerated when the response is serialized.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ApplicationUserDataContract>> ReadUsersWithAccess(Request<ReadUsersWithAccessDataContract> readUsersWithAccess);
        #endregion

        #region Inventory
        /// <summary>
        /// Takes no input and returns a `List&lt;Guid&gt;` of keys.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<Guid>> ReadUnmanagedInventoryPacks(Request<EmptyDataContract> request);
        #endregion

        #region ConsentForm
        /// <summary>
        /// Single consent-form read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConsentFormDataContract> ReadConsentForm(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Takes no input. This is distinct from `ReadListOfConsentForms` below, which takes keys.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConsentFormDataContract[]> ListConsentForms(Request<EmptyDataContract> empty);

        /// <summary>
        /// Bulk read by `GuidListDataContract`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ConsentFormDataContract[]> ReadListOfConsentForms(Request<Common.GuidListDataContract> request);
        #endregion

        #region Report

        #region Template

        /// <summary>
        /// Create, update and delete return the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> CreateReportTemplate(Request<ReportTemplateDataContract> request);

        /// <summary>
        /// Same request type as `CreateReportTemplate`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateReportTemplate(Request<ReportTemplateDataContract> request);

        /// <summary>
        /// Delete through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteReportTemplate(Request<DataContractBase> request);

        /// <summary>
        /// Single template read through the base contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<ReportTemplateDataContract> ReadReportTemplate(Request<DataContractBase> dataContractBase);

        /// <summary>
        /// Filters by a `RoleAccessReport` enum value, which must be a defined member to serialize.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<ReportTemplateDataContract>> ReadReportTemplatesByReport(Request<Infrastructure.DataContract.Enum.RoleAccessReport> request);
        #endregion

        #endregion Report

        #region AppointmentType

        /// <summary>
        /// Takes a `GuidListDataContract` and returns an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<AppointmentTypeDataContract>> ReadAppointmentTypes(Request<Common.GuidListDataContract> request);

        /// <summary>
        /// Takes no input and returns an `IEnumerable`.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<IEnumerable<AppointmentTypeDataContract>> ReadAllAppointmentTypes(Request<Common.EmptyDataContract> request);
        #endregion

        #region Login Attempts 

        /// <summary>
        /// Takes no input and returns a `List` of connected users.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<ConnectedUserDataContract>> ReadConnectedUsers(Request<EmptyDataContract> request);

        /// <summary>
        /// Returns a `List` of attempts filtered by a dedicated request contract.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<List<LoginAttemptDataContract>> ReadLoginAttempts(Request<ReadLoginAttemptsDataContract> request);

        #endregion Login Attempts 
    }
}
