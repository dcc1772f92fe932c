/*
 * Forwards update requests for CDM entities to the service channel. Each public method takes the
 * caller's request and passes it, together with the matching operation on Channel as a delegate,
 * to the inherited Execute helper. It then returns whatever response Execute produces. No method
 * here keeps state or inspects the request, so how null input, failures or faulted channels are
 * handled depends on Execute and the channel. The methods differ only in payload type and response
 * type. Most return Response<DataContractBase>, while the health professional, bulk inventory and
 * default supplier updates return other types.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;

    using DataContractClasses = Infrastructure.DataContract.CDM;

    using Message = Infrastructure.DataContract.Message;

	internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>,
		IEndPointAddress, ICdmService
	{
        /// <summary>
        /// Channel.UpdateAdjudicatorConfiguration is passed as a method group, not invoked here: it
        /// becomes a delegate, and the call itself happens inside Execute. The two explicit type
        /// arguments have to match that channel operation's parameter and return types, or the
        /// method group cannot convert and the line will not compile.
        /// </summary>
        public Response<DataContractBase> UpdateAdjudicatorConfiguration(Request<AdjudicatorConfigurationDataContract> request) { return Execute<Request<AdjudicatorConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateAdjudicatorConfiguration, request); }
        /// <summary>
        /// Same shape as the line above: only the payload type and the channel operation change,
        /// and the result of Execute is returned without any further handling.
        /// </summary>
        public Response<DataContractBase> UpdateAdministrationRoute(Request<AdministrationRouteDataContract> request) { return Execute<Request<AdministrationRouteDataContract>, Response<DataContractBase>>(Channel.UpdateAdministrationRoute, request); }
        public Response<DataContractBase> UpdateAllergenTypeDetail(Request<AllergenTypeDetailDataContract> request) { return Execute<Request<AllergenTypeDetailDataContract>, Response<DataContractBase>>(Channel.UpdateAllergenTypeDetail, request); }
        public Response<DataContractBase> UpdateApplicationNode(Request<ApplicationNodeDataContract> request) { return Execute<Request<ApplicationNodeDataContract>, Response<DataContractBase>>(Channel.UpdateApplicationNode, request); }
        /// <summary>
        /// The request is handed over as given, with no validation in this method, so an incomplete
        /// ApplicationUserDataContract reaches the channel exactly as the caller built it.
        /// </summary>
        public Response<DataContractBase> UpdateApplicationUser(Request<ApplicationUserDataContract> request) { return Execute<Request<ApplicationUserDataContract>, Response<DataContractBase>>(Channel.UpdateApplicationUser, request); }
        public Response<DataContractBase> UpdateAppointmentType(Request<AppointmentTypeDataContract> request) { return Execute<Request<AppointmentTypeDataContract>, Response<DataContractBase>>(Channel.UpdateAppointmentType, request); }
        /// <summary>
        /// When adding a new update in this style, the channel operation name and both type
        /// arguments must change together; copying a line and renaming only the method would still
        /// route to the old operation.
        /// </summary>
        public Response<DataContractBase> UpdateCard(Request<CardDataContract> request) { return Execute<Request<CardDataContract>, Response<DataContractBase>>(Channel.UpdateCard, request); }
        public Response<DataContractBase> UpdateCardBeneficiary(Request<CardBeneficiaryDataContract> request) { return Execute<Request<CardBeneficiaryDataContract>, Response<DataContractBase>>(Channel.UpdateCardBeneficiary, request); }
        public Response<DataContractBase> UpdateChain(Request<ChainDataContract> request) { return Execute<Request<ChainDataContract>, Response<DataContractBase>>(Channel.UpdateChain, request); }
        public Response<DataContractBase> UpdateClassification(Request<ClassificationDataContract> request) { return Execute<Request<ClassificationDataContract>, Response<DataContractBase>>(Channel.UpdateClassification, request); }
        /// <summary>
        /// Like its neighbours, this does not catch exceptions, so anything thrown by Execute or
        /// the channel reaches the caller unchanged.
        /// </summary>
        public Response<DataContractBase> UpdateCodeset(Request<CodesetDataContract> request) { return Execute<Request<CodesetDataContract>, Response<DataContractBase>>(Channel.UpdateCodeset, request); }
        public Response<DataContractBase> UpdateCommunicationResponseCode(Request<CommunicationResponseCodeDataContract> request) { return Execute<Request<CommunicationResponseCodeDataContract>, Response<DataContractBase>>(Channel.UpdateCommunicationResponseCode, request); }
        public Response<DataContractBase> UpdateCompoundRecipe(Request<CompoundRecipeDataContract> request) { return Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>(Channel.UpdateCompoundRecipe, request); }
        public Response<DataContractBase> UpdateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> request) { return Execute<Request<CompoundRecipeIngredientDataContract>, Response<DataContractBase>>(Channel.UpdateCompoundRecipeIngredient, request); }
        public Response<DataContractBase> UpdateConfiguration(Request<ConfigurationDataContract> request) { return Execute<Request<ConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateConfiguration, request); }
        /// <summary>
        /// A device update with the usual Response&lt;DataContractBase&gt; result; the wrapper adds
        /// nothing beyond routing to Channel.UpdateDevice.
        /// </summary>
        public Response<DataContractBase> UpdateDevice(Request<DeviceDataContract> request) { return Execute<Request<DeviceDataContract>, Response<DataContractBase>>(Channel.UpdateDevice, request); }
        public Response<DataContractBase> UpdateDispensingOption(Request<DispensingOptionDataContract> request) { return Execute<Request<DispensingOptionDataContract>, Response<DataContractBase>>(Channel.UpdateDispensingOption, request); }
        public Response<DataContractBase> UpdateDomain(Request<DomainDataContract> request) { return Execute<Request<DomainDataContract>, Response<DataContractBase>>(Channel.UpdateDomain, request); }
        public Response<DataContractBase> UpdateEstablishment(Request<EstablishmentDataContract> request) { return Execute<Request<EstablishmentDataContract>, Response<DataContractBase>>(Channel.UpdateEstablishment, request); }
        /// <summary>
        /// This forwards a single EstablishmentThirdPartyDataContract; there is no bulk form of
        /// this update among the members here.
        /// </summary>
        public Response<DataContractBase> UpdateEstablishmentThirdParty(Request<EstablishmentThirdPartyDataContract> request) { return Execute<Request<EstablishmentThirdPartyDataContract>, Response<DataContractBase>>(Channel.UpdateEstablishmentThirdParty, request); }
        public Response<DataContractBase> UpdateEstablishmentType(Request<EstablishmentTypeDataContract> request) { return Execute<Request<EstablishmentTypeDataContract>, Response<DataContractBase>>(Channel.UpdateEstablishmentType, request); }
        public Response<DataContractBase> UpdateFeeCode(Request<FeeCodeDataContract> request) { return Execute<Request<FeeCodeDataContract>, Response<DataContractBase>>(Channel.UpdateFeeCode, request); }
        public Response<DataContractBase> UpdateFeeSession(Request<FeeSessionDataContract> request) { return Execute<Request<FeeSessionDataContract>, Response<DataContractBase>>(Channel.UpdateFeeSession, request); }
        public Response<DataContractBase> UpdateForm(Request<FormDataContract> request) { return Execute<Request<FormDataContract>, Response<DataContractBase>>(Channel.UpdateForm, request); }
        /// <summary>
        /// Unlike its neighbours, this update returns
        /// Response&lt;HealthProfessionalDataContract&gt;, so callers receive a typed health
        /// professional rather than a DataContractBase. The second type argument follows the return
        /// type of Channel.UpdateHealthProfessional and must change with it.
        /// </summary>
        public Response<HealthProfessionalDataContract> UpdateHealthProfessional(Request<HealthProfessionalDataContract> request) { return Execute<Request<HealthProfessionalDataContract>, Response<HealthProfessionalDataContract>>(Channel.UpdateHealthProfessional, request); }
        /// <summary>
        /// The related health professional updates (configuration, establishment, license,
        /// restriction, specialty) each use their own channel operation, so each part is updated by
        /// a separate call.
        /// </summary>
        public Response<DataContractBase> UpdateHealthProfessionalConfiguration(Request<HealthProfessionalConfigurationDataContract> request) { return Execute<Request<HealthProfessionalConfigurationDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalConfiguration, request); }
        public Response<DataContractBase> UpdateHealthProfessionalEstablishment(Request<HealthProfessionalEstablishmentDataContract> request) { return Execute<Request<HealthProfessionalEstablishmentDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalEstablishment, request); }
        public Response<DataContractBase> UpdateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request) { return Execute<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalLicense, request); }
        public Response<DataContractBase> UpdateHealthProfessionalRestriction(Request<HealthProfessionalRestrictionDataContract> request) { return Execute<Request<HealthProfessionalRestrictionDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalRestriction, request); }
        public Response<DataContractBase> UpdateHealthProfessionalSpecialty(Request<HealthProfessionalSpecialtyDataContract> request) { return Execute<Request<HealthProfessionalSpecialtyDataContract>, Response<DataContractBase>>(Channel.UpdateHealthProfessionalSpecialty, request); }
        /// <summary>
        /// An ingredient update; compound recipe ingredients go through
        /// UpdateCompoundRecipeIngredient instead, with a different payload type.
        /// </summary>
        public Response<DataContractBase> UpdateIngredient(Request<IngredientDataContract> request) { return Execute<Request<IngredientDataContract>, Response<DataContractBase>>(Channel.UpdateIngredient, request); }
        /// <summary>
        /// Sends a whole array of UpdateInventoryDataContract in one request and returns
        /// Response&lt;EmptyDataContract&gt;, so the result carries no entity data. An empty or
        /// null array is passed to Execute without any check here.
        /// </summary>
        public Response<EmptyDataContract> UpdateInventories(Request<UpdateInventoryDataContract[]> request) { return Execute<Request<UpdateInventoryDataContract[]>, Response<EmptyDataContract>>(Channel.UpdateInventories, request); }
        /// <summary>
        /// The single-inventory counterpart of UpdateInventories, with an InventoryDataContract
        /// payload and a DataContractBase response.
        /// </summary>
        public Response<DataContractBase> UpdateInventory(Request<InventoryDataContract> request) { return Execute<Request<InventoryDataContract>, Response<DataContractBase>>(Channel.UpdateInventory, request); }
        /// <summary>
        /// Returns Response&lt;int&gt; because the channel operation yields a plain integer payload
        /// rather than a data contract. Its meaning is defined by the service, not by this wrapper.
        /// </summary>
        public Response<int> UpdateInventoryDefaultSupplier(Request<UpdateInventoryDefaultSupplierDataContract> request) { return Execute<Request<UpdateInventoryDefaultSupplierDataContract>, Response<int>>(Channel.UpdateInventoryDefaultSupplier, request); }
        /// <summary>
        /// Updates one inventory-device link through its own operation, separate from
        /// UpdateInventory and UpdateDevice.
        /// </summary>
        public Response<DataContractBase> UpdateInventoryDevice(Request<InventoryDeviceDataContract> request) { return Execute<Request<InventoryDeviceDataContract>, Response<DataContractBase>>(Channel.UpdateInventoryDevice, request); }
        /// <summary>
        /// A list item update, forwarded without change like the rest.
        /// </summary>
        public Response<DataContractBase> UpdateListItem(Request<ListItemDataContract> request) { return Execute<Request<ListItemDataContract>, Response<DataContractBase>>(Channel.UpdateListItem, request); }
        /// <summary>
        /// The ManufacturerDataContract request is forwarded unchanged, following the same
        /// delegate-and-request pattern as every other update in this class.
        /// </summary>
        public Response<DataContractBase> UpdateManufacturer(Request<ManufacturerDataContract> request) { return Execute<Request<ManufacturerDataContract>, Response<DataContractBase>>(Channel.UpdateManufacturer, request); }
    }
}
