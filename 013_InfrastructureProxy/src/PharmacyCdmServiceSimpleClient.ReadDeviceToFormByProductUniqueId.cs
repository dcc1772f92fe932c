/*
 * Forwards read requests for devices, prescriptions, domains, establishments, external providers,
 * configurations and forms to the IPharmacyCdmService client, and every method runs the same fixed
 * sequence. A method first returns null when the user context in _userContextSensitive is not
 * active. Otherwise it lets ServiceRepair.AutoRepair work on the shared _client field, wraps its
 * argument in a Request and runs the matching service operation through ServiceRepair.Execute. It
 * then checks the context a second time, so a reply that arrives after deactivation is dropped and
 * null is returned; otherwise the response's DataContract is returned unchanged.
 */
using Infrastructure.Cache;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.CDM;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// The Guid is not sent bare: it becomes the UniqueId of a new DataContractBase, so
        /// ReadDevice(g) sends a Request&lt;DataContractBase&gt; whose DataContract.UniqueId equals
        /// g.
        /// </summary>
        public DeviceDataContract ReadDevice(System.Guid uniqueId)
        {
            // This check comes before AutoRepair, so an inactive context leads to no repair
            // attempt and no service call; the caller gets null, the same value a reply without
            // data would give, so the two cases cannot be told apart.
            if (!_userContextSensitive.IsActive) return null;
            // Because _client is passed by reference, AutoRepair can store a different client
            // instance in the field. It runs before the next line reads _client.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The method group _client.ReadDevice becomes a delegate when this argument is
            // evaluated, so it is bound to whichever instance _client holds after AutoRepair;
            // Execute also receives the field itself by reference, the container and the request
            // built here.
            Response<DeviceDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDevice, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            // The context may have been deactivated while the call was in progress; this second
            // check keeps such late results from reaching the caller.
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The caller's criteria object goes into the request exactly as given; this method makes
        /// no copy and no null check.
        /// </summary>
        public DeviceConfigurationDataContract[] ReadDeviceConfigurationByProperties(ReadDeviceConfigurationByPropertyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DeviceConfigurationDataContract[]> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDeviceConfigurationByProperties, new Request<ReadDeviceConfigurationByPropertyDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The Guid sequence is placed in the request as given; this method neither enumerates,
        /// copies nor validates it, so an empty or null sequence is passed on unchanged.
        /// </summary>
        public ProductPackForDeviceAggregateDataContract[] ReadDeviceForPacks(System.Collections.Generic.IEnumerable<System.Guid> request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ProductPackForDeviceAggregateDataContract[]> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDeviceForPacks, new Request<System.Collections.Generic.IEnumerable<System.Guid>>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The response array is returned directly: an empty array stays empty, while null means
        /// either an inactive context or a reply without data.
        /// </summary>
        public DeviceDataContract[] ReadDevices(DeviceReadParamDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DeviceDataContract[]> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDevices, new Request<DeviceReadParamDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Same guard, repair, execute and guard order as ReadDevice; only the request type and the
        /// service operation differ.
        /// </summary>
        public CdmDisPrescriptionDataContract ReadDisPrescription(ReadDisPrescriptionDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<CdmDisPrescriptionDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDisPrescription, new Request<ReadDisPrescriptionDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The request object goes through unwrapped and unchanged, and the reply's DataContract is
        /// returned without further checks.
        /// </summary>
        public CdmDisPrescriptionRequestDataContract ReadDisPrescriptionRequest(ReadDisPrescriptionRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<CdmDisPrescriptionRequestDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDisPrescriptionRequest, new Request<ReadDisPrescriptionRequestDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Identifier reads such as this one use the DataContractBase wrapping described for
        /// ReadDevice, so the service sees the id in UniqueId and not as a bare Guid.
        /// </summary>
        public DispensingOptionDataContract ReadDispensingOption(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DispensingOptionDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDispensingOption, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public DomainDataContract ReadDomain(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DomainDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDomain, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The name is sent as the request's DataContract; this method does not trim it, change its
        /// case or check it for null.
        /// </summary>
        public DomainDataContract ReadDomainByName(string request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<DomainDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDomainByName, new Request<string>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Uses the same DataContractBase wrapping as ReadDomain and returns an
        /// EstablishmentDataContract.
        /// </summary>
        public EstablishmentDataContract ReadEstablishment(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadEstablishment, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Takes the same request type as ReadEstablishmentThirdParty but calls a different service
        /// operation and returns an EstablishmentDataContract rather than the third-party contract.
        /// </summary>
        public EstablishmentDataContract ReadEstablishmentAndThirdParty(ReadEstablishmentAndThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadEstablishmentAndThirdParty, new Request<ReadEstablishmentAndThirdPartyDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The TenantDataContract is forwarded unchanged; the establishment is chosen by the
        /// service operation, not by this method.
        /// </summary>
        public EstablishmentDataContract ReadEstablishmentByTenantId(TenantDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadEstablishmentByTenantId, new Request<TenantDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Shares its input type with ReadEstablishmentAndThirdParty, but the reply is typed as
        /// EstablishmentThirdPartyDataContract.
        /// </summary>
        public EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(ReadEstablishmentAndThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentThirdPartyDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadEstablishmentThirdParty, new Request<ReadEstablishmentAndThirdPartyDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public EstablishmentTypeDataContract ReadEstablishmentType(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<EstablishmentTypeDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadEstablishmentType, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The whole GuidListDataContract travels as one request, so a list of n ids costs one
        /// service call rather than n.
        /// </summary>
        public HealthProfessionalExtendedDataContract[] ReadExtendedListOfHealthProfessionals(GuidListDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<HealthProfessionalExtendedDataContract[]> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadExtendedListOfHealthProfessionals, new Request<GuidListDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public ExternalProviderConfigurationDataContract ReadExternalProvider(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ExternalProviderConfigurationDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadExternalProvider, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Unlike the UniqueId lookups, this sends the Guid itself as a Request&lt;Guid&gt;, so
        /// Guid.Empty is passed on as it is.
        /// </summary>
        public ExternalProviderStatusDataContract ReadExternalProviderStatus(System.Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ExternalProviderStatusDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadExternalProviderStatus, new Request<System.Guid>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The operation takes no input, so each call builds a new EmptyDataContract and the
        /// request's DataContract is never null.
        /// </summary>
        public ExternalProviderStatusDataContract[] ReadExternalProvidersStatus()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The reply array is returned as delivered; no filtering or sorting of the provider
            // statuses happens here.
            Response<ExternalProviderStatusDataContract[]> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadExternalProvidersStatus, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The Guid goes into a Request&lt;Guid&gt; directly, without the DataContractBase wrapping
        /// used by the UniqueId reads.
        /// </summary>
        public ConfigurationsDataContract ReadFastUserSwitchConfigurations(System.Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ConfigurationsDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadFastUserSwitchConfigurations, new Request<System.Guid>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The criteria object is forwarded as given, and the single result contract from the reply
        /// is returned.
        /// </summary>
        public FinalPackRedirectionsResultDataContract ReadFinalPackRedirection(FinalPackRedirectionCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<FinalPackRedirectionsResultDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadFinalPackRedirection, new Request<FinalPackRedirectionCriteriaDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// ReadForm, ReadFormByAbbreviation and ReadFormByProductUniqueId all return a
        /// FormDataContract but send different request types: a wrapped UniqueId, a string and a
        /// bare Guid.
        /// </summary>
        public FormDataContract ReadForm(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<FormDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadForm, new Request<DataContractBase>{DataContract = new DataContractBase {UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The abbreviation string is sent unchanged, with no trimming, case change or null check
        /// in this method.
        /// </summary>
        public FormDataContract ReadFormByAbbreviation(string request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<FormDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadFormByAbbreviation, new Request<string>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// The product id is sent as a bare Guid rather than wrapped in a DataContractBase as
        /// ReadForm does, so this Guid is a product key and not the form's own UniqueId.
        /// </summary>
        public FormDataContract ReadFormByProductUniqueId(System.Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // As in every method here, Execute gets the field by reference together with a
            // delegate already bound to the current client instance.
            Response<FormDataContract> result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadFormByProductUniqueId, new Request<System.Guid>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }
    }
}
