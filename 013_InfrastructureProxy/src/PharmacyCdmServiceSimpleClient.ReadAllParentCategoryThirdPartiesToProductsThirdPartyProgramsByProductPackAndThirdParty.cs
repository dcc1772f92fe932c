/*
 * Exposes read operations of IPharmacyCdmService as plain synchronous calls. Each method wraps its
 * argument in a Request<T>, sends it through ServiceRepair and returns the DataContract of the
 * Response<T>. Every method follows the same sequence: check that _userContextSensitive is active,
 * let AutoRepair possibly replace the shared _client field, run the call through Execute with
 * _client, _container and the matching service method, then check the context again before
 * returning. Both ServiceRepair calls take _client by ref, so any method may leave a different
 * client instance in the field for the next call made on this object. Every method returns null if
 * the context is inactive before or after the remote call.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
// ReSharper disable once InconsistentNaming
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Forwards the request contract inside a Request wrapper and returns the categories from
        /// the response. It is the model the other methods here repeat; they differ only in request
        /// and response types and in the service operation they pass to Execute.
        /// </summary>
        public IEnumerable<CategoryThirdPartyDataContract> ReadAllParentCategoryThirdParties(ReadAllParentCategoryThirdPartiesDataContract request)
        {
            // Returns null without touching _client or the service when the user context is not
            // active, so no remote call is made for an inactive context.
            if (!_userContextSensitive.IsActive)
                return null;

            // Runs before the next statement builds its delegate, because
            // _client.ReadAllParentCategoryThirdParties is bound to whatever instance _client
            // holds at that moment. AutoRepair receives the field by ref and may swap it first;
            // reversing the order would bind the call to the instance held before that step.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // Execute also receives _client by ref, so the field can change during this call.
            // Every method here passes true to Execute and false to AutoRepair.
            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadAllParentCategoryThirdPartiesDataContract>, Response<IEnumerable<CategoryThirdPartyDataContract>>>(ref _client, _container, _client.ReadAllParentCategoryThirdParties, new Request<ReadAllParentCategoryThirdPartiesDataContract>
            {
                DataContract = request
            }, true);
            // The context is checked a second time because it can become inactive while the remote
            // call runs. In that case the response is dropped and null is returned, the same value
            // the first check gives, so callers cannot tell the two cases apart.
            if (!_userContextSensitive.IsActive)
                return null;

            // Only the payload is returned; the Response wrapper itself never reaches the caller.
            return result.DataContract;
        }

        /// <summary>
        /// Takes no argument, so the request carries a newly created EmptyDataContract instead of
        /// leaving DataContract unset.
        /// </summary>
        public IEnumerable<PersonalRelationshipDataContract> ReadAllPersonalRelationship()
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<IEnumerable<PersonalRelationshipDataContract>>>(ref _client, _container, _client.ReadAllPersonalRelationship, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Uses the same flow with a ReadAllPharmacistByTenantDataContract as the filter. Nothing
        /// here checks the request for null; it is wrapped and sent as given.
        /// </summary>
        public ApplicationUserDataContract[] ReadAllPharmacistUsersByTenant(ReadAllPharmacistByTenantDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadAllPharmacistByTenantDataContract>, Response<ApplicationUserDataContract[]>>(ref _client, _container, _client.ReadAllPharmacistUsersByTenant, new Request<ReadAllPharmacistByTenantDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Sends the Guid itself as the payload. Guid is a value type, so unlike the contract-based
        /// methods this request can never carry a null argument.
        /// </summary>
        public ApplicationUserDataContract[] ReadAllPharmacyUsersByTenant(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(ref _client, _container, _client.ReadAllPharmacyUsersByTenant, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Reads the price-by-quantity entries for one Guid through the same check, repair, execute
        /// and check sequence, returning an array.
        /// </summary>
        public PriceByQuantityDataContract[] ReadAllPriceByQuantity(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<PriceByQuantityDataContract[]>>(ref _client, _container, _client.ReadAllPriceByQuantity, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Passes a ReadPriceForDateDataContract filter and returns whatever price array the
        /// service produces from it.
        /// </summary>
        public PriceDataContract[] ReadAllPricesWithDefaultAac(ReadPriceForDateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPriceForDateDataContract>, Response<PriceDataContract[]>>(ref _client, _container, _client.ReadAllPricesWithDefaultAac, new Request<ReadPriceForDateDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Like ReadAllPersonalRelationship, sends an empty payload. The result is typed as
        /// IEnumerable rather than an array, so callers should not rely on indexing or Length.
        /// </summary>
        public IEnumerable<PricingGridDataContract> ReadAllPricingGrids()
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<IEnumerable<PricingGridDataContract>>>(ref _client, _container, _client.ReadAllPricingGrids, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Follows the empty-payload shape of ReadAllPricingGrids but calls ReadAllPricingPolicies
        /// on the service.
        /// </summary>
        public IEnumerable<PricingPolicyDataContract> ReadAllPricingPolicies()
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<EmptyDataContract>, Response<IEnumerable<PricingPolicyDataContract>>>(ref _client, _container, _client.ReadAllPricingPolicies, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes one Guid and returns the product categories as an array.
        /// </summary>
        public ProductCategoryDataContract[] ReadAllProductCategories(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductCategoryDataContract[]>>(ref _client, _container, _client.ReadAllProductCategories, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Same single-Guid request shape as ReadAllProductCategories, calling
        /// ReadAllProductClassifications instead.
        /// </summary>
        public ProductClassificationDataContract[] ReadAllProductClassifications(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductClassificationDataContract[]>>(ref _client, _container, _client.ReadAllProductClassifications, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Sends the whole Guid array in one request, so several identifiers are resolved in a
        /// single round trip instead of one call per Guid. A null array is wrapped and sent as is,
        /// because nothing here checks it.
        /// </summary>
        public ProductImageDataContract[] ReadAllProductImages(Guid[] request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid[]>, Response<ProductImageDataContract[]>>(ref _client, _container, _client.ReadAllProductImages, new Request<Guid[]> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Returns an array for one Guid. Compare ReadAllProductIngredientsByIngredient below,
        /// which takes the same argument type but calls a different operation.
        /// </summary>
        public ProductIngredientDataContract[] ReadAllProductIngredients(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductIngredientDataContract[]>>(ref _client, _container, _client.ReadAllProductIngredients, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Has the same Guid payload as ReadAllProductIngredients, but calls
        /// ReadAllProductIngredientsByIngredient and returns IEnumerable rather than an array.
        /// </summary>
        public IEnumerable<ProductIngredientDataContract> ReadAllProductIngredientsByIngredient(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<IEnumerable<ProductIngredientDataContract>>>(ref _client, _container, _client.ReadAllProductIngredientsByIngredient, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes one Guid and returns the service's ProductSigDataContract array through the usual
        /// sequence.
        /// </summary>
        public ProductSigDataContract[] ReadAllProductSigs(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductSigDataContract[]>>(ref _client, _container, _client.ReadAllProductSigs, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes a single Guid. The two methods that follow narrow the same kind of lookup with a
        /// coverage contract instead.
        /// </summary>
        public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyPrograms(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductThirdPartyProgramDataContract[]>>(ref _client, _container, _client.ReadAllProductThirdPartyPrograms, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Uses ReadProductThirdPartyCoverageDataContract as the filter. The next method is its
        /// counterpart with ReadPackThirdPartyCoverageDataContract, and both return the same
        /// program array type.
        /// </summary>
        public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductAndThirdParty(ReadProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadProductThirdPartyCoverageDataContract>, Response<ProductThirdPartyProgramDataContract[]>>(ref _client, _container, _client.ReadAllProductThirdPartyProgramsByProductAndThirdParty, new Request<ReadProductThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes ReadPackThirdPartyCoverageDataContract, the same request type used by
        /// ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty, so a caller can build
        /// one request and pass it to both.
        /// </summary>
        public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(ReadPackThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPackThirdPartyCoverageDataContract>, Response<ProductThirdPartyProgramDataContract[]>>(ref _client, _container, _client.ReadAllProductThirdPartyProgramsByProductPackAndThirdParty, new Request<ReadPackThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Reuses the pack coverage request but returns
        /// ProductThirdPartySpecialConsiderationDataContract items instead of programs.
        /// </summary>
        public ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty(ReadPackThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPackThirdPartyCoverageDataContract>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(ref _client, _container, _client.ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty, new Request<ReadPackThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Pairs with the previous method but takes the ReadProductThirdPartyCoverageDataContract
        /// filter, matching ReadAllProductThirdPartyProgramsByProductAndThirdParty.
        /// </summary>
        public ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(ReadProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadProductThirdPartyCoverageDataContract>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(ref _client, _container, _client.ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty, new Request<ReadProductThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Takes one Guid and returns the warning code array through the same guarded call.
        /// </summary>
        public ProductWarningCodeDataContract[] ReadAllProductWarningCodes(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<Guid>, Response<ProductWarningCodeDataContract[]>>(ref _client, _container, _client.ReadAllProductWarningCodes, new Request<Guid> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Sends a List&lt;Guid&gt; in one request and gets back a single
        /// ProductsIngredientsDataContract rather than an array. A null from this method may mean
        /// an inactive context, so callers should test for it before reading members.
        /// </summary>
        public ProductsIngredientsDataContract ReadAllProductsIngredients(List<Guid> request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<List<Guid>>, Response<ProductsIngredientsDataContract>>(ref _client, _container, _client.ReadAllProductsIngredients, new Request<List<Guid>> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            return result.DataContract;
        }

        /// <summary>
        /// Returns a dictionary keyed by Guid, with an array of programs as each value. When the
        /// context is inactive the whole map is null rather than empty, so callers must check for
        /// null before looking up a key.
        /// </summary>
        public Dictionary<Guid, ProductThirdPartyProgramDataContract[]> ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty(ReadProductsThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);

            // The explicit type arguments fix the request and response types Execute works with.
            // They must agree with the signature of
            // _client.ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty, or the method
            // group will not convert to the delegate Execute expects.
            var result = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadProductsThirdPartyCoverageDataContract>, Response<Dictionary<Guid, ProductThirdPartyProgramDataContract[]>>>(ref _client, _container, _client.ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty, new Request<ReadProductsThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
                return null;

            // Like every method here, this line is reached only when the context is still active
            // after the remote call returns.
            return result.DataContract;
        }
    }
}
