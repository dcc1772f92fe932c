/*
 * Exposes synchronous wrappers over the ICdmService operations. Each one wraps a plain argument in
 * a Request envelope and unwraps the Response payload. Every method runs the same sequence: return
 * a default when the user context is inactive, let ServiceRepair restore the shared _client, call
 * the operation through ServiceRepair.Execute, then check the context again before returning the
 * payload. The _client, _container and _userContextSensitive fields are shared across the partial
 * class, and _client is passed by reference so the repair helpers can replace it. The defaults are
 * false for the CanResetToDefault queries, null for the warning checks and Guid.Empty for the copy
 * and create calls.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.Cache;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Unity;
    using System;
    using System.Net.Http;
    using System.ServiceModel;

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Methods

        /// <summary>
        /// Sends only the id, inside a bare DataContractBase, to the matching service operation and
        /// returns the bool payload of Response&lt;bool&gt; unchanged.
        /// </summary>
        public bool CanResetToDefaultPricingPolicy(Guid uniqueId)
        {
            // Skips the round trip when the user context is inactive. This false cannot be told
            // apart from a real negative answer from the service, so a caller that needs the
            // difference must check the context itself.
            if (!_userContextSensitive.IsActive)
                return false;

            // Must run before the Execute arguments are built. The method group
            // _client.CanResetToDefaultPricingPolicy reads _client when it is evaluated, so
            // swapping these two lines would bind the call to the channel as it was before repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right, so the delegate is bound to the instance held
            // in _client at this point, while the ref argument still lets Execute replace the
            // field itself. Every method here that reads the response passes true as the last
            // argument; only ChangeOwnership, which discards its response, passes false.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultPricingPolicy, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            // This check after the call drops the reply if the context went inactive while the
            // request was in flight. For example, if the context is active before the call and
            // inactive after it, and the service answered true, the method still returns false.
            if (!_userContextSensitive.IsActive)
                return false;

            // Only the payload is returned; no other member of Response<bool> is read.
            return response.DataContract;
        }

        /// <summary>
        /// Same shape as CanResetToDefaultPricingPolicy, differing only in the operation named in
        /// the delegate. A new query of this kind should keep both IsActive checks and keep
        /// AutoRepair ahead of Execute.
        /// </summary>
        public bool CanResetToDefaultProduct(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProduct, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// A fresh DataContractBase is created for each call, so no request object is shared
        /// between calls or threads through this method.
        /// </summary>
        public bool CanResetToDefaultProductCategory(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductCategory, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// The client does not validate the id, so Guid.Empty is sent as is and the service's
        /// answer is returned.
        /// </summary>
        public bool CanResetToDefaultProductClassification(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductClassification, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// As in the other bool queries, the first guard means an inactive context never touches
        /// _client or _container.
        /// </summary>
        public bool CanResetToDefaultProductConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductConfiguration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductIdentifier(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductIdentifier, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// The id travels in the UniqueId property of the base contract; no other field of
        /// DataContractBase is set.
        /// </summary>
        public bool CanResetToDefaultProductImage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductImage, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductIngredient, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// Nothing is added beyond the envelope and the two guards, so the result depends entirely
        /// on the service operation of the same name.
        /// </summary>
        public bool CanResetToDefaultProductSig(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductSig, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductThirdPartyCoverage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductThirdPartyCoverage, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductThirdPartyProgram(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductThirdPartyProgram, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductThirdPartySpecialConsideration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductThirdPartySpecialConsideration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultProductWarningCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultProductWarningCode, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// Role queries follow the identical pattern; the generic arguments
        /// Request&lt;DataContractBase&gt; and Response&lt;bool&gt; must match the ICdmService
        /// signature, or the delegate will not compile.
        /// </summary>
        public bool CanResetToDefaultRole(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultRole, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        public bool CanResetToDefaultRoleAccess(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultRoleAccess, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// Last of the bool queries. Both the early and the late inactive-context paths yield
        /// false.
        /// </summary>
        public bool CanResetToDefaultSig(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return false;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client, _container, _client.CanResetToDefaultSig, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return false;

            return response.DataContract;
        }

        /// <summary>
        /// Returns nothing. The Response&lt;EmptyDataContract&gt; from Execute is discarded, so
        /// there is only one IsActive check: once the call has gone out, there is no result to
        /// suppress. The caller's request object is placed into the envelope as is, not rebuilt.
        /// </summary>
        public void ChangeOwnership(ChangeOwnershipDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The last argument is false here, while every other method in this file passes true.
            ServiceRepair<ICdmService>.Execute<Request<ChangeOwnershipDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.ChangeOwnership, new Request<ChangeOwnershipDataContract> { DataContract = request }, false);
        }

        /// <summary>
        /// Returns the warning strings the service reports for the given price contract. Null is
        /// returned whenever the context is inactive, either before or after the call, so callers
        /// should test for null before iterating.
        /// </summary>
        public string[] CheckWarningsCreatePrice(PriceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<PriceDataContract>, Response<string[]>>(ref _client, _container, _client.CheckWarningsCreatePrice, new Request<PriceDataContract> { DataContract = request }, true);

            // If the context went inactive during the call, any warnings the service produced are
            // dropped and null is returned instead.
            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Same flow as CheckWarningsCreatePrice, but with the coverage contract. The caller's
        /// object is sent in the envelope without any client-side change.
        /// </summary>
        public string[] CheckWarningsCreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ProductThirdPartyCoverageDataContract>, Response<string[]>>(ref _client, _container, _client.CheckWarningsCreateProductThirdPartyCoverage, new Request<ProductThirdPartyCoverageDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Update variant of the price check. It takes the same PriceDataContract type as the
        /// create check, and only the operation bound in the delegate differs.
        /// </summary>
        public string[] CheckWarningsUpdatePrice(PriceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<PriceDataContract>, Response<string[]>>(ref _client, _container, _client.CheckWarningsUpdatePrice, new Request<PriceDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Update variant of the coverage check. Its null and array results have the same meaning
        /// as in the other warning checks.
        /// </summary>
        public string[] CheckWarningsUpdateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ProductThirdPartyCoverageDataContract>, Response<string[]>>(ref _client, _container, _client.CheckWarningsUpdateProductThirdPartyCoverage, new Request<ProductThirdPartyCoverageDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Sends the source id and returns the UniqueId from the DataContractBase the service sends
        /// back. Guid.Empty is the value returned for an inactive context.
        /// </summary>
        public Guid CopyCompoundRecipe(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.CopyCompoundRecipe, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            // Reads response.DataContract without a null check, so this line expects Execute to
            // return a populated response whenever the context is still active.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Copy operations take only an id and read back only an id; the copied content is never
        /// returned to the client.
        /// </summary>
        public Guid CopyFeeSession(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.CopyFeeSession, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            // If the context turns inactive after the service has answered, Guid.Empty is
            // returned, so any id the service assigned is not passed on to this caller.
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same copy flow as CopyCompoundRecipe and CopyFeeSession, bound to the pricing-grid
        /// operation.
        /// </summary>
        public Guid CopyPricingGrid(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.CopyPricingGrid, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Create methods send the caller's full contract and return only the identifier carried in
        /// the Response&lt;DataContractBase&gt;.
        /// </summary>
        public Guid CreateAdjudicatorConfiguration(AdjudicatorConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<AdjudicatorConfigurationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateAdjudicatorConfiguration, new Request<AdjudicatorConfigurationDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Identical create flow for a different contract type; the response type is still the bare
        /// DataContractBase.
        /// </summary>
        public Guid CreateAdministrationRoute(AdministrationRouteDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<AdministrationRouteDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateAdministrationRoute, new Request<AdministrationRouteDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Unlike the Can queries, the request body here is the entity contract itself, wrapped in
        /// Request&lt;AllergenTypeDataContract&gt;.
        /// </summary>
        public Guid CreateAllergenType(AllergenTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // AutoRepair on the previous line has already run, so the CreateAllergenType delegate
            // targets the repaired channel, and the response is typed Response<DataContractBase>
            // to carry back the new id.
            var response = ServiceRepair<ICdmService>.Execute<Request<AllergenTypeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateAllergenType, new Request<AllergenTypeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            // Returns the UniqueId the service assigned to the created item. The caller's request
            // object is not updated with it.
            return response.DataContract.UniqueId;
        }

        #endregion
    }
}
