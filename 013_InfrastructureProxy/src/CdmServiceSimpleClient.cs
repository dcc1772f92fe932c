/*
 * Forwards service operations to a container-resolved ICdmService proxy and gates each operation
 * method on the current user context. Each call takes the same path: it returns early when
 * IUserContextSensitive.IsActive is false, then lets ServiceRepair<ICdmService>.AutoRepair
 * possibly swap the _client field by reference. It then hands the bound service method and a
 * Request wrapper to ServiceRepair.Execute. Value-returning operations check IsActive again after
 * the call and unwrap Response.DataContract only if the context is still active. The _client field
 * is the shared state, and both ServiceRepair helpers receive it by ref together with the
 * container.
 */
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Kept for the object's lifetime because every operation passes it to ServiceRepair
        /// alongside _client; it is also the source of the initial proxy and of the user context.
        /// </summary>
        readonly IUnityContainer _container;
        /// <summary>
        /// Current service proxy, passed by ref to both ServiceRepair helpers, so its value can
        /// change between calls; each method reads it only after AutoRepair has returned.
        /// </summary>
        private ICdmService _client = null;
        /// <summary>
        /// Resolved once in the constructor; its IsActive flag is read before each service call
        /// and, for value-returning methods, again after it.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        /// <summary>
        /// Both dependencies come from the same container; if Unity cannot resolve either one,
        /// Resolve throws and the constructor fails without producing an instance.
        /// </summary>
        public CdmServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            // The field initializer sets _client to null, so at construction this branch is always
            // taken and the proxy is resolved here.
            if (_client == null)
            {
                InitializeClient();
            }
        }

        /// <summary>
        /// Called from the constructor; later replacements of _client happen through the ref
        /// parameter of the ServiceRepair helpers instead of through this method.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<ICdmService>();
        }

        /// <summary>
        /// Reads or writes the address on whichever proxy _client holds at that moment, with no
        /// IsActive check and no AutoRepair; the cast requires the resolved ICdmService
        /// implementation to also implement IEndPointAddress, or an InvalidCastException is thrown.
        /// </summary>
        public EndpointAddress EndPointAddress { get => ((IEndPointAddress)_client).EndPointAddress; set => ((IEndPointAddress)_client).EndPointAddress = value; }

        /// <summary>
        /// Returns without contacting the service when the context is inactive. Unlike the
        /// value-returning methods, it passes no trailing true to Execute, discards the
        /// Response&lt;EmptyDataContract&gt;, and has no post-call IsActive check.
        /// </summary>
        public void ActivateCompoundRecipe(CompoundRecipeActivationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            // Runs before the delegate argument below is built: _client.ActivateCompoundRecipe is
            // evaluated only after this call returns, so it binds to whatever instance AutoRepair
            // left in the field.
            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The caller's contract is placed in the DataContract property of a new Request<T>;
            // the service's Response is not read.
            ServiceRepair<ICdmService>.Execute<Request<CompoundRecipeActivationDataContract>, Response<EmptyDataContract>>(ref _client,
                                                _container,
                                                _client.ActivateCompoundRecipe, new Request<CompoundRecipeActivationDataContract>() { DataContract = request });
        }

        /// <summary>
        /// Sends the Guid itself as the payload (Request&lt;Guid&gt;), whereas the CanReset methods
        /// wrap their Guid inside a DataContractBase.
        /// </summary>
        public void ActivateDeactivationPack(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // Same shape as ActivateCompoundRecipe: no trailing true argument and no inspection of
            // the EmptyDataContract response.
            ServiceRepair<ICdmService>.Execute<Request<Guid>, Response<EmptyDataContract>>(ref _client,
                                                _container,
                                                _client.ActivateDeactivationPack, new Request<Guid>() { DataContract = request });
        }

        /// <summary>
        /// Returns null when the context is inactive at either check, so a null array alone does
        /// not mean the service returned nothing.
        /// </summary>
        public ProductsGroupPackDataContract[] AddAllGenericToProductsGroup(Guid request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The trailing true is passed by every value-returning method in this class and by
            // neither void method.
            var result = ServiceRepair<ICdmService>.Execute<Request<Guid>, Response<ProductsGroupPackDataContract[]>>(ref _client,
                                                _container,
                                                _client.AddAllGenericToProductsGroup, new Request<Guid>() { DataContract = request }, true);

            // Post-call re-check: if the context became inactive while the request was in flight,
            // the response is dropped and null is returned instead of result.DataContract.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns the string array carried in the response, or null when the context is inactive
        /// before or after the call.
        /// </summary>
        public string[] BatchCreateInventoryDevices(BatchCreateInventoryDeviceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The request contract is forwarded as is; no null check is made on it here.
            var result = ServiceRepair<ICdmService>.Execute<Request<BatchCreateInventoryDeviceDataContract>, Response<string[]>>(ref _client,
                                                _container,
                                                _client.BatchCreateInventoryDevices, new Request<BatchCreateInventoryDeviceDataContract>() { DataContract = request }, true);

            // Same post-call gate as above, so a completed batch on the service side can still
            // yield null to the caller.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The default for int is 0, so an inactive context yields 0, indistinguishable from a
        /// service reply of 0.
        /// </summary>
        public int BatchUpdate(ProductBatchUpdateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // Response<int> is unwrapped below; the returned count is whatever the service put in
            // DataContract.
            var result = ServiceRepair<ICdmService>.Execute<Request<ProductBatchUpdateDataContract>, Response<int>>(ref _client,
                                                _container,
                                                _client.BatchUpdate, new Request<ProductBatchUpdateDataContract>() { DataContract = request }, true);

            // Example: context active on entry, service replies 12, context inactive on return, so
            // the method returns 0, not 12.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Inactive context at either check yields a null list rather than an empty one.
        /// </summary>
        public List<ProductBatchUpdateResultDataContract> BatchUpdateSearch(BatchUpdateSearchDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The response type nests the generic list inside Response<T>; only its DataContract
            // is handed back.
            var result = ServiceRepair<ICdmService>.Execute<Request<BatchUpdateSearchDataContract>, Response<List<ProductBatchUpdateResultDataContract>>>(ref _client,
                                                _container,
                                                _client.BatchUpdateSearch, new Request<BatchUpdateSearchDataContract>() { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns the service's result contract, or null when gated out by the context at either
        /// point.
        /// </summary>
        public PricingCalculationResultDataContract CalculatePricing(PricingCalculationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<PricingCalculationDataContract>, Response<PricingCalculationResultDataContract>>(ref _client,
                                                _container,
                                                _client.CalculatePricing, new Request<PricingCalculationDataContract>() { DataContract = request }, true);

            // Any pricing result computed by the service is discarded if the context went inactive
            // during the call.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Like each CanReset method below, builds a new DataContractBase with only UniqueId set in
        /// its initializer, wraps it in Request&lt;DataContractBase&gt;, and reads a bool from
        /// Response&lt;bool&gt;.
        /// </summary>
        public bool CanResetToDefaulCascadeHealthProfessionalMeta(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The uniqueId is not validated here; Guid.Empty is sent along like any other value.
            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaulCascadeHealthProfessionalMeta, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            // Example: the service answers true but the context turns inactive before this check,
            // so the method returns false; false therefore covers both "cannot reset" and "not
            // evaluated".
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same request shape as the previous method; only the bound service operation differs.
        /// </summary>
        public bool CanResetToDefaulCascadePackMeta(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            // The delegate is taken from _client after AutoRepair, so a replaced proxy is the one
            // invoked.
            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaulCascadePackMeta, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns false without any service call when the context is inactive on entry.
        /// </summary>
        public bool CanResetToDefaulCascadeProductMeta(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaulCascadeProductMeta, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same gate-repair-execute-regate sequence; the identifier is sent in a DataContractBase,
        /// not as a bare Guid.
        /// </summary>
        public bool CanResetToDefaultCascadePriceByQuantity(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultCascadePriceByQuantity, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The bool returned is Response&lt;bool&gt;.DataContract, read only after the second
        /// IsActive check passes.
        /// </summary>
        public bool CanResetToDefaultCompoundRecipe(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultCompoundRecipe, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Both IsActive checks guard this query; a false from either short-circuits to the bool
        /// default, false.
        /// </summary>
        public bool CanResetToDefaultCompoundRecipeIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultCompoundRecipeIngredient, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// A fresh Request and DataContractBase are created per call; nothing from earlier calls is
        /// reused except _client.
        /// </summary>
        public bool CanResetToDefaultEstablishment(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultEstablishment, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Inactive on entry means no AutoRepair and no Execute run, so _client is left untouched.
        /// </summary>
        public bool CanResetToDefaultFeeSession(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultFeeSession, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same pattern: the method group is bound after repair and the container is passed along
        /// for ServiceRepair's use.
        /// </summary>
        public bool CanResetToDefaultHealthProfessional(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultHealthProfessional, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Result reflects only the service's answer for this uniqueId, or false when gated out.
        /// </summary>
        public bool CanResetToDefaultHealthProfessionalConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultHealthProfessionalConfiguration, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Follows the CanReset pattern unchanged; the second IsActive check can override a true
        /// answer with false.
        /// </summary>
        public bool CanResetToDefaultHealthProfessionalLicense(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultHealthProfessionalLicense, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Each CanReset call performs exactly one Execute round trip per invocation when the
        /// context stays active.
        /// </summary>
        public bool CanResetToDefaultHealthProfessionalRestriction(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultHealthProfessionalRestriction, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Entry check first, then AutoRepair, then Execute with the trailing true, then the exit
        /// check.
        /// </summary>
        public bool CanResetToDefaultHealthProfessionalSpecialty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultHealthProfessionalSpecialty, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The UniqueId field of the wrapper carries the caller's identifier; no other payload is
        /// set.
        /// </summary>
        public bool CanResetToDefaultPack(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPack, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Returns false both when the service says no and when the context is inactive at either
        /// check.
        /// </summary>
        public bool CanResetToDefaultPackConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPackConfiguration, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Same sequence; callers needing to tell an inactive context apart from a negative answer
        /// must consult IsActive themselves.
        /// </summary>
        public bool CanResetToDefaultPackSize(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPackSize, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// The delegate passed to Execute is the proxy's method, bound at argument evaluation after
        /// AutoRepair returns.
        /// </summary>
        public bool CanResetToDefaultPackThirdPartyCoverage(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPackThirdPartyCoverage, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Identical request construction; only the target operation on ICdmService differs.
        /// </summary>
        public bool CanResetToDefaultPrice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPrice, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }

        /// <summary>
        /// Last of the CanReset group: same two-point IsActive gating and the same false default
        /// when gated out.
        /// </summary>
        public bool CanResetToDefaultPricingGrid(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return default;

            ServiceRepair<ICdmService>.AutoRepair(
                ref _client,
                _container);

            var result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<bool>>(ref _client,
                                                _container,
                                                _client.CanResetToDefaultPricingGrid, new Request<DataContractBase>() { DataContract = new DataContractBase() { UniqueId = uniqueId } }, true);

            // If the context changed to inactive during the round trip, the service's answer is
            // discarded here.
            if (!_userContextSensitive.IsActive)
                return default;

            return result.DataContract;
        }
    }
}
