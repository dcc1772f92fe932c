namespace Infrastructure.Proxy
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Common.Service;
    using Infrastructure.Interface;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Session;

/// <summary>
/// This class provides methods to dispatch
/// calls from client (UI) to the CDM business layer (BL) service are implemented.
/// </summary>
internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
{
        /// <summary>
        /// Performs the single CodesetTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CodesetDataContract> ReadCodeset(Request<DataContractBase> request)
        {
            // Every method in this class has the same shape: it passes the channel's operation and
            // the request to the inherited Execute, which performs the call, and returns the
            // result without changing it. Nothing here checks the request or reads the response,
            // so a null request or a failed call is handled only by Execute and by the service.
            return this.Execute<Request<DataContractBase>, Response<CodesetDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCodeset,
                request);
        }
        /// <summary>
        /// Performs the single CodesetTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CodesetDataContract[]> ReadCodesetFromCodeSystem(Request<ReadCodesetFromReferenceDataContract> request)
        {
            // This method and ReadCodesetFromReference take the same request type and return the
            // same response type. Only the operation name passed to Execute tells them apart, so
            // swapping the two names would still compile.
            return this.Execute<Request<ReadCodesetFromReferenceDataContract>, Response<CodesetDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadCodesetFromCodeSystem,
                request);
        }
        /// <summary>
        /// Performs the single CodesetTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CodesetDataContract[]> ReadCodesetFromReference(Request<ReadCodesetFromReferenceDataContract> request)
        {
            return this.Execute<Request<ReadCodesetFromReferenceDataContract>, Response<CodesetDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadCodesetFromReference,
                request);
        }
        /// <summary>
        /// Performs the single CodesetTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<Dictionary<Guid, CodesetDataContract[]>> ReadCodesetFromReferences(Request<ReadCodesetFromReferencesDataContract> request)
        {
            // The response maps each Guid to an array of code sets, so a caller can read the
            // results for several references from one round trip. The dictionary comes back
            // exactly as the service built it.
            return this.Execute<Request<ReadCodesetFromReferencesDataContract>, Response<Dictionary<Guid, CodesetDataContract[]>>>(
                ((IPharmacyCdmService)Channel).ReadCodesetFromReferences,
                request);
        }
        /// <summary>
        /// Performs the single CodesetTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CodesetDataContract[]> ReadCodesetFromSource(Request<ReadCodesetFromThirdPartyDataContract> request)
        {
            // The request type is ReadCodesetFromThirdPartyDataContract, even though the method
            // name says Source.
            return this.Execute<Request<ReadCodesetFromThirdPartyDataContract>, Response<CodesetDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadCodesetFromSource,
                request);
        }
        /// <summary>
        /// Performs the single CommunicationResponse call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CommunicationResponseCodeDataContract> ReadCommunicationResponseCode(Request<DataContractBase> request)
        {
            // The request is the plain DataContractBase, as in the other single-item reads such as
            // ReadCodeset and ReadDevice.
            return this.Execute<Request<DataContractBase>, Response<CommunicationResponseCodeDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCommunicationResponseCode,
                request);
        }
        /// <summary>
        /// Performs the single CompoundRecipeTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CompoundRecipeDataContract> ReadCompoundRecipe(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<CompoundRecipeDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundRecipe,
                request);
        }
        /// <summary>
        /// Performs the single CompoundRecipeIngredientTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CompoundRecipeIngredientDataContract> ReadCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<CompoundRecipeIngredientDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundRecipeIngredient,
                request);
        }
        /// <summary>
        /// Performs the single CompoundRecipeIngredientTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CompoundRecipeDataContract> ReadCompoundRecipeWithIngredients(Request<ReadCompoundRecipeWithIngredientsDataContract> request)
        {
            // This call returns the same response type as ReadCompoundRecipe, but it takes its own
            // request contract instead of DataContractBase.
            return this.Execute<Request<ReadCompoundRecipeWithIngredientsDataContract>, Response<CompoundRecipeDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundRecipeWithIngredients,
                request);
        }
        /// <summary>
        /// Performs the single CompoundingDetailTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CompoundingDetailDataContract> ReadCompoundingDetail(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<CompoundingDetailDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundingDetail,
                request);
        }
        /// <summary>
        /// Performs the single ReadCompoundingInfosResultTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ReadCompoundingInfosResultDataContract> ReadCompoundingInfos(Request<ReadCompoundingInfosDataContract> request)
        {
            return this.Execute<Request<ReadCompoundingInfosDataContract>, Response<ReadCompoundingInfosResultDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundingInfos,
                request);
        }
        /// <summary>
        /// Performs the single CompoundingTypeTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CompoundingTypeDataContract> ReadCompoundingType(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<CompoundingTypeDataContract>>(
                ((IPharmacyCdmService)Channel).ReadCompoundingType,
                request);
        }
        /// <summary>
        /// Performs the single ConfigurationTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ConfigurationDataContract> ReadConfiguration(Request<ReadConfigurationDataContract> request)
        {
            // ReadConfiguration, ReadConfigurationCascade and ReadConfigurations each use a
            // different request contract. The three return a single configuration, an array of
            // configurations and a ConfigurationsDataContract, in that order.
            return this.Execute<Request<ReadConfigurationDataContract>, Response<ConfigurationDataContract>>(
                ((IPharmacyCdmService)Channel).ReadConfiguration,
                request);
        }
        /// <summary>
        /// Performs the single ConfigurationTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ConfigurationDataContract[]> ReadConfigurationCascade(Request<ReadConfigurationCascadeDataContract> request)
        {
            // The Cascade variant returns an array. Any ordering among its entries is decided by
            // the service, since this client passes the array through unchanged.
            return this.Execute<Request<ReadConfigurationCascadeDataContract>, Response<ConfigurationDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadConfigurationCascade,
                request);
        }
        /// <summary>
        /// Performs the single ConfigurationTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ConfigurationsDataContract> ReadConfigurations(Request<ReadConfigurationsDataContract> request)
        {
            return this.Execute<Request<ReadConfigurationsDataContract>, Response<ConfigurationsDataContract>>(
                ((IPharmacyCdmService)Channel).ReadConfigurations,
                request);
        }
        /// <summary>
        /// Performs the single ConnectedUsers call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<List<ConnectedUserDataContract>> ReadConnectedUsers(Request<EmptyDataContract> request)
        {
            // EmptyDataContract is the request payload because this read takes no parameters. The
            // request wrapper is still required by the contract signature.
            return this.Execute<Request<EmptyDataContract>, Response<List<ConnectedUserDataContract>>>(
                ((IPharmacyCdmService)Channel).ReadConnectedUsers,
                request);
        }
        /// <summary>
        /// Performs the single ConsentFormTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ConsentFormDataContract> ReadConsentForm(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ConsentFormDataContract>>(
                ((IPharmacyCdmService)Channel).ReadConsentForm,
                request);
        }
        /// <summary>
        /// Performs the single ReadDecodedSigTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DecodedSigDataContract[]> ReadDecodedSig(Request<ReadDecodedSigDataContract> request)
        {
            return this.Execute<Request<ReadDecodedSigDataContract>, Response<DecodedSigDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadDecodedSig,
                request);
        }
        /// <summary>
        /// Performs the single InventoryDefaultTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<InventoryDataContract> ReadDefaultInventory(Request<Guid?> request)
        {
            // The payload is a nullable Guid, so the request can carry no identifier at all. What
            // the service returns in that case is decided by the service, not by this client.
            return this.Execute<Request<Guid?>, Response<InventoryDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDefaultInventory,
                request);
        }
        /// <summary>
        /// Performs the single DeviceTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DeviceDataContract> ReadDevice(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DeviceDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDevice,
                request);
        }
        /// <summary>
        /// Performs the single DeviceConfigurationTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DeviceConfigurationDataContract[]> ReadDeviceConfigurationByProperties(Request<ReadDeviceConfigurationByPropertyDataContract> request)
        {
            // This line ends with a trailing space after the comma. It has no effect on the call.
            return this.Execute<Request<ReadDeviceConfigurationByPropertyDataContract>, Response<DeviceConfigurationDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadDeviceConfigurationByProperties, 
                request);
        }
        /// <summary>
        /// Performs the single DeviceForProductPackTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<ProductPackForDeviceAggregateDataContract[]> ReadDeviceForPacks(Request<IEnumerable<Guid>> request)
        {
            // The payload is an IEnumerable of Guid. WCF serializes this collection when the call
            // is sent, so a lazily built sequence is enumerated at that point.
            return this.Execute<Request<IEnumerable<Guid>>, Response<ProductPackForDeviceAggregateDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadDeviceForPacks,
                request);
        }
        /// <summary>
        /// Performs the single DeviceTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DeviceDataContract[]> ReadDevices(Request<DeviceReadParamDataContract> request)
        {
            // Devices are filtered through DeviceReadParamDataContract. The same device type is
            // read singly by ReadDevice using DataContractBase.
            return this.Execute<Request<DeviceReadParamDataContract>, Response<DeviceDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadDevices,
                request);
        }
        /// <summary>
        /// Performs the single DisPrescriptionTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CdmDisPrescriptionDataContract> ReadDisPrescription(Request<ReadDisPrescriptionDataContract> request)
        {
            // The response type uses the Cdm-prefixed prescription contract.
            // ReadDisPrescriptionRequest below follows the same pattern.
            return this.Execute<Request<ReadDisPrescriptionDataContract>, Response<CdmDisPrescriptionDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDisPrescription,
                request);
        }
        /// <summary>
        /// Performs the single DisPrescriptionRequestTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<CdmDisPrescriptionRequestDataContract> ReadDisPrescriptionRequest(Request<ReadDisPrescriptionRequestDataContract> request)
        {
            return this.Execute<Request<ReadDisPrescriptionRequestDataContract>, Response<CdmDisPrescriptionRequestDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDisPrescriptionRequest,
                request);
        }
        /// <summary>
        /// Performs the single DispensingOptionTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DispensingOptionDataContract> ReadDispensingOption(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DispensingOptionDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDispensingOption,
                request);
        }
        /// <summary>
        /// Performs the single DomainTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DomainDataContract> ReadDomain(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<DomainDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDomain,
                request);
        }
        /// <summary>
        /// Performs the single DomainByNameTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<DomainDataContract> ReadDomainByName(Request<string> request)
        {
            // The domain name is sent as a bare string payload. Matching, letter case and the
            // result for an unknown or empty name are handled by the service.
            return this.Execute<Request<string>, Response<DomainDataContract>>(
                ((IPharmacyCdmService)Channel).ReadDomainByName,
                request);
        }
        /// <summary>
        /// Performs the single EstablishmentTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<EstablishmentDataContract> ReadEstablishment(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<EstablishmentDataContract>>(
                ((IPharmacyCdmService)Channel).ReadEstablishment,
                request);
        }
        /// <summary>
        /// Performs the single EstablishmentTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<EstablishmentDataContract> ReadEstablishmentAndThirdParty(Request<ReadEstablishmentAndThirdPartyDataContract> request)
        {
            // ReadEstablishmentAndThirdParty and ReadEstablishmentThirdParty take the same request
            // contract but return different response types. Choosing the wrong operation name here
            // would fail to compile, because the delegate type would not match.
            return this.Execute<Request<ReadEstablishmentAndThirdPartyDataContract>, Response<EstablishmentDataContract>>(
                ((IPharmacyCdmService)Channel).ReadEstablishmentAndThirdParty,
                request);
        }
        /// <summary>
        /// Performs the single EstablishmentTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<EstablishmentDataContract> ReadEstablishmentByTenantId(Request<TenantDataContract> request)
        {
            // The establishment is looked up through a TenantDataContract payload rather than a
            // DataContractBase.
            return this.Execute<Request<TenantDataContract>, Response<EstablishmentDataContract>>(
                ((IPharmacyCdmService)Channel).ReadEstablishmentByTenantId,
                request);
        }
        /// <summary>
        /// Performs the single EstablishmentThirdPartyTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<EstablishmentThirdPartyDataContract> ReadEstablishmentThirdParty(Request<ReadEstablishmentAndThirdPartyDataContract> request)
        {
            return this.Execute<Request<ReadEstablishmentAndThirdPartyDataContract>, Response<EstablishmentThirdPartyDataContract>>(
                ((IPharmacyCdmService)Channel).ReadEstablishmentThirdParty,
                request);
        }
        /// <summary>
        /// Performs the single EstablishmentTypeTypeDataContract call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<EstablishmentTypeDataContract> ReadEstablishmentType(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<EstablishmentTypeDataContract>>(
                ((IPharmacyCdmService)Channel).ReadEstablishmentType,
                request);
        }
        /// <summary>
        /// Performs the single ExtendedHealthCareProfessional call to the CDM business layer (BL) service.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response from the CDM business layer (BL) service.</returns>
        public Response<HealthProfessionalExtendedDataContract[]> ReadExtendedListOfHealthProfessionals(Request<GuidListDataContract> request)
        {
            // The Guid list is wrapped in GuidListDataContract rather than sent as an IEnumerable,
            // unlike ReadDeviceForPacks. The extended professionals come back as an array in
            // whatever order the service supplies.
            return this.Execute<Request<GuidListDataContract>, Response<HealthProfessionalExtendedDataContract[]>>(
                ((IPharmacyCdmService)Channel).ReadExtendedListOfHealthProfessionals,
                request);
        }
    }
}
