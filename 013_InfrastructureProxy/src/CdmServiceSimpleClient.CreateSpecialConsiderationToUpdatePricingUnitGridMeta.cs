namespace Infrastructure.Proxy
{
    using System;
    using System.ServiceModel;

    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Meta;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    using Unity;

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Creates a new <see cref="SpecialConsideration"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="SpecialConsiderationDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateSpecialConsideration(SpecialConsiderationDataContract request)
        {
            // The session check comes first, so no request is built and no channel is touched or
            // repaired while the user context is inactive. Callers get Guid.Empty here, which
            // cannot be told apart from the empty id, so they must treat Guid.Empty as "nothing
            // was created".
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // AutoRepair receives the client by reference and may replace it. It must run before
            // the next statement, because the method group _client.CreateSpecialConsideration is
            // bound to whatever instance _client holds when the arguments are evaluated. Moving
            // this call after the delegate is built would pass a method bound to the old channel.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute also takes the client by reference, so _client may hold a different instance
            // after it returns. Any failure inside the call propagates to the caller as an
            // exception rather than producing Guid.Empty.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateSpecialConsideration,
                new Request<SpecialConsiderationDataContract> { DataContract = request }, true);

            // This second check runs after the service call has completed, so the record may
            // already exist on the service even when Guid.Empty is returned here. If the session
            // ended during the round trip, the caller loses the new id and cannot rely on
            // Guid.Empty to mean "not created".
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // If the response carries no DataContract, reading UniqueId throws a
            // NullReferenceException instead of returning Guid.Empty.
            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="SpecialProgram"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="SpecialProgramDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateSpecialProgram(SpecialProgramDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned. This uses the same
            // guard as every create method in this class.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must precede binding _client.CreateSpecialProgram below; otherwise the
            // delegate targets a replaced channel.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateSpecialProgram,
                new Request<SpecialProgramDataContract> { DataContract = request }, true);

            // The program may already exist on the service when this branch returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="SpecialProgramType"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="SpecialProgramTypeDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateSpecialProgramType(SpecialProgramTypeDataContract request)
        {
            // Inactive session: no call is made and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This runs before the method group below is bound, so that the delegate uses the
            // repaired client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateSpecialProgramType,
                new Request<SpecialProgramTypeDataContract> { DataContract = request }, true);

            // The record may already be created even though Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="Supplier"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="SupplierDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateSupplier(SupplierDataContract request)
        {
            // Inactive session: the supplier is not sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must come first, because _client.CreateSupplier is bound to the current
            // instance when the arguments are evaluated.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateSupplier,
                new Request<SupplierDataContract> { DataContract = request }, true);

            // A session that ended during the call drops the id of a supplier that may already
            // exist.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TaskProgression"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TaskProgressionDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTaskProgression(TaskProgressionDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The client may be replaced here, so it must run before _client.CreateTaskProgression
            // is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTaskProgression,
                new Request<TaskProgressionDataContract> { DataContract = request }, true);

            // The call has already completed, so Guid.Empty here does not mean the record was not
            // created.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TaskProgressionData"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TaskProgressionDataDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTaskProgressionData(TaskProgressionDataDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This repairs before binding the method group, so the delegate targets the live
            // client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTaskProgressionData,
                new Request<TaskProgressionDataDataContract> { DataContract = request }, true);

            // The record may exist on the service although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TaskProgressionDetail"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TaskProgressionDetailDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTaskProgressionDetail(TaskProgressionDetailDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The client may be replaced by reference here, so it must run before the delegate is
            // bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTaskProgressionDetail,
                new Request<TaskProgressionDetailDataContract> { DataContract = request }, true);

            // Guid.Empty after the call can hide a detail record that was already created.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="Tenant"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TenantDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTenant(TenantDataContract request)
        {
            // Inactive session: no tenant is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This must precede binding _client.CreateTenant so that the call goes to the repaired
            // client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTenant,
                new Request<TenantDataContract> { DataContract = request }, true);

            // The tenant may already be created when this branch discards the returned id.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TenantModule"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TenantModuleDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTenantModule(TenantModuleDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair happens first, because the method group below is bound to the instance
            // _client holds at that moment.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTenantModule,
                new Request<TenantModuleDataContract> { DataContract = request }, true);

            // The module may already be created when Guid.Empty is returned here.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TenantThirdPartyConfiguration"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TenantThirdPartyConfigurationDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTenantThirdPartyConfiguration(TenantThirdPartyConfigurationDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This runs before the delegate is bound so that the configuration is sent on the
            // repaired client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTenantThirdPartyConfiguration,
                new Request<TenantThirdPartyConfigurationDataContract> { DataContract = request }, true);

            // The configuration may exist on the service although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="TenantType"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="TenantTypeDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateTenantType(TenantTypeDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair must come first, because _client may be replaced through the ref argument.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateTenantType,
                new Request<TenantTypeDataContract> { DataContract = request }, true);

            // Guid.Empty here can follow a completed create.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="ThirdParty"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="ThirdPartyDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateThirdParty(ThirdPartyDataContract request)
        {
            // Inactive session: no third party is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This repairs before _client.CreateThirdParty is bound to an instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateThirdParty,
                new Request<ThirdPartyDataContract> { DataContract = request }, true);

            // The third party may already be created when this branch returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="ThirdPartySupplier"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="ThirdPartySupplierDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateThirdPartySupplier(ThirdPartySupplierDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair precedes binding, so the delegate targets the current client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateThirdPartySupplier,
                new Request<ThirdPartySupplierDataContract> { DataContract = request }, true);

            // The link may already exist on the service although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="HealthProfessionalMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="HealthProfessionalMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdateHealthProfessionalMeta(HealthProfessionalMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned. The caller cannot
            // distinguish this from an empty id in the response.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This must run before _client.CreateUpdateHealthProfessionalMeta is bound, since
            // _client may be replaced.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdateHealthProfessionalMeta,
                new Request<HealthProfessionalMetaDataContract> { DataContract = request }, true);

            // The service call has already completed, so its effect stands even when the id is
            // discarded here.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PackMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PackMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePackMeta(PackMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair comes first so that the method group below is bound to the repaired client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePackMeta,
                new Request<PackMetaDataContract> { DataContract = request }, true);

            // The service call's effect stands even though Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingCostGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingCostGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingCostGridMeta(PricingCostGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // The client may be swapped here, so this stays ahead of the delegate binding.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingCostGridMeta,
                new Request<PricingCostGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored when this branch returns Guid.Empty.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingDaysSupplyGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingDaysSupplyGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingDaysSupplyGridMeta(PricingDaysSupplyGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair precedes binding _client.CreateUpdatePricingDaysSupplyGridMeta.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingDaysSupplyGridMeta,
                new Request<PricingDaysSupplyGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored when Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingFixedGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingFixedGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingFixedGridMeta(PricingFixedGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This must run before the delegate below is bound to _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingFixedGridMeta,
                new Request<PricingFixedGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingMixedGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingMixedGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingMixedGridMeta(PricingMixedGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair first, because the method group is bound when the arguments are evaluated.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingMixedGridMeta,
                new Request<PricingMixedGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingProductGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingProductGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingProductGridMeta(PricingProductGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This keeps repair ahead of binding _client.CreateUpdatePricingProductGridMeta.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingProductGridMeta,
                new Request<PricingProductGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingQuantityGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingQuantityGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingQuantityGridMeta(PricingQuantityGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair precedes the delegate binding, since _client is passed by reference.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingQuantityGridMeta,
                new Request<PricingQuantityGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingRoundingGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingRoundingGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingRoundingGridMeta(PricingRoundingGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // This must run before _client.CreateUpdatePricingRoundingGridMeta is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingRoundingGridMeta,
                new Request<PricingRoundingGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a new <see cref="PricingUnitGridMeta"/> in the system with the values contained
        /// in the <paramref name="request"/> parameter.
        /// Will return the <see cref="DataContractBase.UniqueId"/> of the record or throw an exception on failures.
        /// </summary>
        /// <param name="request">
        /// The <see cref="PricingUnitGridMetaDataContract"/> object that defines the record to create.
        /// </param>
        public Guid CreateUpdatePricingUnitGridMeta(PricingUnitGridMetaDataContract request)
        {
            // Inactive session: nothing is sent and Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // Repair first, so the delegate below targets the current client instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container,
                _client.CreateUpdatePricingUnitGridMeta,
                new Request<PricingUnitGridMetaDataContract> { DataContract = request }, true);

            // The grid may already be stored although Guid.Empty is returned.
            if (!_userContextSensitive.IsActive)
            {
                return Guid.Empty;
            }

            // A response without a DataContract makes this line throw a NullReferenceException.
            return response.DataContract.UniqueId;
        }
    }
}
