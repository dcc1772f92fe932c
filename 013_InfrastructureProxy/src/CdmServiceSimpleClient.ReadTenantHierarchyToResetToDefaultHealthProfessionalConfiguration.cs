/*
 * Forwards CDM reads, removals and reset-to-default requests to an ICdmService client, one remote
 * operation per method, and returns the payload of each service response. Every method follows the
 * same sequence: it checks that the user context held in _userContextSensitive is active, lets
 * ServiceRepair.AutoRepair act on the shared _client field by reference together with _container,
 * and then hands ServiceRepair.Execute a delegate to the matching client operation along with a
 * Request envelope. Most requests put the identifier into the UniqueId of a new DataContractBase,
 * but ReadWorkStationTenant and the pricing-policy removal send the bare Guid, and
 * ResetAllInventories sends its contract as given. Reads return the response DataContract, reset
 * operations return only its UniqueId, and the void methods drop the response. Methods that return
 * a value check the context again after the call and give null or default(Guid) when it has become
 * inactive.
 */
using System;
using System.Configuration;
using Unity;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.Common.Context;
using Infrastructure.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Call wsdl method ReadTenantHierarchy
        /// </summary>
        /// <returns></returns>
        public TenantDataContract[] ReadTenantHierarchy(Guid uniqueId)
        {
            // If the context is inactive, the method does no repair and makes no service call, and
            // the caller gets null instead of an array. A null result can therefore mean either an
            // inactive context or a null payload.
            if (!this._userContextSensitive.IsActive)
                return null;

            // AutoRepair receives _client by reference, so it can replace the instance stored in
            // the field. It runs first so that the delegate built in the next statement is taken
            // from whatever _client holds after the repair.
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The request carries a new DataContractBase whose only set member is UniqueId, and
            // the response envelope is typed to an array of tenants. The method group
            // this._client.ReadTenantHierarchy is bound to the value _client holds when the
            // argument list is evaluated, which is after AutoRepair has returned.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<TenantDataContract[]>>(
                ref this._client,
                this._container,
                this._client.ReadTenantHierarchy,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            // The context may have become inactive while the remote call was running. In that case
            // the fetched array is discarded and null is returned, so data loaded under a context
            // that is no longer active never reaches the caller.
            if (!this._userContextSensitive.IsActive)
                return null;

            // Only the payload inside the Response envelope is handed back; the envelope itself is
            // never exposed to callers.
            return response.DataContract;
        }
		#region Methods
        /// <summary>
        /// CDM Tenants Third Party Configuration
        /// </summary>
        public TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfiguration(Guid uniqueId)
        {
            // uniqueId is not checked here and is forwarded exactly as given. Validating it is
            // left to the service operation.
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The request has the same shape as in ReadTenantHierarchy. Only the bound operation
            // changes, and the response envelope now holds a single
            // TenantThirdPartyConfigurationDataContract rather than an array.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<TenantThirdPartyConfigurationDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadTenantThirdPartyConfiguration,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            // As in the other reads, this second check discards a result that arrives after the
            // context has gone inactive.
            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Get Configuration data Base on Third Party Id
        /// </summary>
        public TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfigurationByThirdParty(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The request and result types match ReadTenantThirdPartyConfiguration exactly, so the
            // two methods differ only in the delegate passed here. How the same Guid is
            // interpreted is decided entirely by the chosen service operation.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<TenantThirdPartyConfigurationDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadTenantThirdPartyConfigurationByThirdParty,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// CDM Tenant Types
        /// </summary>
        public TenantTypeDataContract ReadTenantType(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The result type is TenantTypeDataContract. A new envelope and a new DataContractBase
            // are allocated on every call; nothing is cached between calls.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<TenantTypeDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadTenantType,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            // Returns the payload as received; no local mapping or copying is done.
            return response.DataContract;
        }

        /// <summary>
        /// CDM Third Parties
        /// </summary>
        public ThirdPartyDataContract ReadThirdParty(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Reads a ThirdPartyDataContract through the same repair-then-execute pair, with
            // throwException passed by name as true.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<ThirdPartyDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadThirdParty,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// CDM Third Parties Supplier
        /// </summary>
        public ThirdPartySupplierDataContract ReadThirdPartySupplier(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The result type is ThirdPartySupplierDataContract; apart from the bound operation,
            // the request is built as in ReadThirdParty.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<ThirdPartySupplierDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadThirdPartySupplier,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// CDM Thumbnail
        /// </summary>
        public ImageDataContract ReadThumbnail(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The thumbnail comes back as an ImageDataContract payload. Its contents are passed
            // through untouched.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<ImageDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadThumbnail,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            // The image payload is returned only if the context is still active after the call
            // completed.
            return response.DataContract;
        }

        /// <summary>
        /// CDM Warning Code
        /// </summary>
        public WarningCodeDataContract ReadWarningCode(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Looks up a WarningCodeDataContract by uniqueId using the same request envelope as
            // the other identifier-based reads.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<WarningCodeDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadWarningCode,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// CDM WorkStations
        /// </summary>
        public WorkStationDataContract ReadWorkStation(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Returns a WorkStationDataContract; the request is wrapped in a DataContractBase just
            // as in the reads above.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<WorkStationDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadWorkStation,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Get Tenant data Base on WorkStation GUID
        /// </summary>
        public TenantDataContract ReadWorkStationTenant(Guid request)
        {
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Unlike the other reads, the envelope is Request<Guid> and the Guid itself is placed
            // in DataContract without a DataContractBase wrapper. The parameter is named request
            // even though it is only an identifier. The response is a single tenant, not the array
            // that ReadTenantHierarchy returns.
            var response = ServiceRepair<ICdmService>.Execute<Request<Guid>, Response<TenantDataContract>>(
                ref this._client,
                this._container,
                this._client.ReadWorkStationTenant,
                new Request<Guid> { DataContract = request },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Delete Third Party Configuration Pricing Policy
        /// </summary>
        public void RemoveTenantThirdPartyConfigurationPricingPolicy(Guid request)
        {
            // A void method has no value through which to report that it was skipped. When the
            // context is inactive, the caller returns normally and cannot tell that no removal was
            // sent.
            if (!this._userContextSensitive.IsActive)
                return;

            // The repair step runs before a write just as it does before the reads, so a replaced
            // _client is in place before the delegate is taken.
            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The last argument is passed positionally as false here, while the reads pass
            // `throwException: true`. The response is an EmptyDataContract and is not kept.
            ServiceRepair<ICdmService>.Execute<Request<Guid>, Response<EmptyDataContract>>(
                ref this._client,
                this._container,
                this._client.RemoveTenantThirdPartyConfigurationPricingPolicy,
                new Request<Guid> { DataContract = request },
                false);

            // There is no second context check here because nothing is returned that would need to
            // be withheld.
            return;
        }

        /// <summary>
        /// Reset all inventories.
        /// </summary>
        public void ResetAllInventories(ResetAllInventoriesDataContract request)
        {
            // Like the removal, this method returns silently when the context is inactive.
            if (!this._userContextSensitive.IsActive)
                return;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The caller's ResetAllInventoriesDataContract is placed into the envelope as is, with
            // no null check or copy at this point. As in the removal, the last argument is false
            // and the EmptyDataContract response is not kept.
            ServiceRepair<ICdmService>.Execute<Request<ResetAllInventoriesDataContract>, Response<EmptyDataContract>>(
                ref this._client,
                this._container,
                this._client.ResetAllInventories,
                new Request<ResetAllInventoriesDataContract> { DataContract = request },
                false);

            // Completing normally does not tell the caller that the service acted, only that this
            // method reached its end.
            return;
        }

        /// <summary>
        /// Reset Identity Provider Password
        /// </summary>
        public ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(Guid uniqueId)
        {
            // The password reset returns a result contract, so an inactive context is reported as
            // null rather than skipped silently as in the void methods.
            if (!this._userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Only the user's Guid is sent, wrapped in a DataContractBase. The returned
            // ApplicationUserResetPasswordResultDataContract is produced entirely by the service.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<ApplicationUserResetPasswordResultDataContract>>(
                ref this._client,
                this._container,
                this._client.ResetPasswordApplicationUser,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return null;

            // The reset result is dropped if the context went inactive during the call, even
            // though the operation has already been sent to the service.
            return response.DataContract;
        }

        /// <summary>
        /// restoring to default in cascade level for HealthProfessionalMeta
        /// </summary>
        public Guid ResetToDefaulCascadeHealthProfessionalMeta(Guid uniqueId)
        {
            // Guid is a value type and cannot be null, so the reset methods use default(Guid)
            // where the reads use null.
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The request and the response payload are both DataContractBase, so the envelope
            // types are Request<DataContractBase> and Response<DataContractBase>.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaulCascadeHealthProfessionalMeta,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            // The returned Guid is read from the service reply, not copied from the argument. For
            // example, if the reply carries an identifier different from uniqueId, that reply
            // identifier is what the caller receives.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default in cascade level for PackMeta
        /// </summary>
        public Guid ResetToDefaulCascadePackMeta(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The cascade reset for PackMeta uses the same DataContractBase round trip as the
            // HealthProfessionalMeta reset. Only the bound operation differs.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaulCascadePackMeta,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            // As in the other resets, only UniqueId is taken from the returned DataContractBase,
            // and any other members of the reply are ignored.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default in cascade level for ProductMeta
        /// </summary>
        public Guid ResetToDefaulCascadeProductMeta(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Same request and response shape as the other cascade resets, bound to
            // ResetToDefaulCascadeProductMeta on the client.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaulCascadeProductMeta,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for AppointmentType
        /// </summary>
        public Guid ResetToDefaultAppointmentType(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // A reset that is not a cascade, for AppointmentType. At this layer it is built and
            // handled identically to the cascade resets.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultAppointmentType,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            // Returns the identifier reported by the service for the reset appointment type.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default in cascade level for PriceByQuantity
        /// </summary>
        public Guid ResetToDefaultCascadePriceByQuantity(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The cascade reset for PriceByQuantity. The client member name spells Default in
            // full, unlike the three cascade methods above, and must match the client operation
            // exactly.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultCascadePriceByQuantity,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for CompoundRecipe
        /// </summary>
        public Guid ResetToDefaultCompoundRecipe(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Resets a CompoundRecipe by sending its uniqueId in a DataContractBase; the reply is
            // also a DataContractBase.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultCompoundRecipe,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for CompoundRecipeIngredient
        /// </summary>
        public Guid ResetToDefaultCompoundRecipeIngredient(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The ingredient reset is a separate operation from the recipe reset. Calling one does
            // not invoke the other from this client.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultCompoundRecipeIngredient,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for Establishment
        /// </summary>
        public Guid ResetToDefaultEstablishment(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Resets an Establishment through the same round trip; no extra fields are set on the
            // request besides UniqueId.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultEstablishment,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for FeeSession
        /// </summary>
        public Guid ResetToDefaultFeeSession(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // The FeeSession reset follows the same pattern, with throwException passed as true by
            // name.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultFeeSession,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for HealthProfessional
        /// </summary>
        public Guid ResetToDefaultHealthProfessional(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Resets a HealthProfessional. This is a separate operation from the
            // HealthProfessionalConfiguration and HealthProfessionalMeta resets.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultHealthProfessional,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// restoring to default for HealthProfessionalConfiguration
        /// </summary>
        public Guid ResetToDefaultHealthProfessionalConfiguration(Guid uniqueId)
        {
            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            ServiceRepair<ICdmService>.AutoRepair(ref this._client, this._container);
            // Resets a HealthProfessionalConfiguration, the last reset operation in this group,
            // using the same DataContractBase request and response.
            var response = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(
                ref this._client,
                this._container,
                this._client.ResetToDefaultHealthProfessionalConfiguration,
                new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } },
                throwException: true);

            if (!this._userContextSensitive.IsActive)
                return default(Guid);

            // Returns the identifier from the reply only if the context stayed active through the
            // call; otherwise default(Guid) is returned.
            return response.DataContract.UniqueId;
        }
		#endregion
    }
}
