/*
 * Forwards a block of read operations of the CDM service contract to the channel supplied by the
 * CredentialChannel base class. Each public method takes a typed Request wrapper and passes it
 * unchanged to Execute, together with the channel operation of the same name. It then returns
 * whatever Response Execute produces. No method here inspects, validates or reshapes its request
 * or response, so any checks or error mapping happen in Execute or beyond the channel. The methods
 * keep no state of their own and can be called in any order; the Channel property is read afresh
 * on each call.
 */
namespace Infrastructure.Proxy
{
    using System;
    using Infrastructure.Cache;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    internal partial class CdmServiceClient
          : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, Infrastructure.Interface.ICdmService, IRequestResponseService
    {
        /// <summary>
        /// The Guid payload goes through as is, so an empty Guid reaches the service like any other
        /// value. The result is an array inside a Response, so callers deal with two layers: the
        /// Response and the array it carries.
        /// </summary>
        public Response<ThirdPartySpecialConsiderationDataContract[]> ReadAllThirdPartySpecialConsiderations( Request<Guid> request)
        {
            // The explicit type arguments pin Execute to a Request<Guid> input and an array
            // response. If the channel operation's signature changes, the method group conversion
            // fails at compile time here rather than at run time.
            return Execute<Request<Guid>, Response<ThirdPartySpecialConsiderationDataContract[]>>(Channel.ReadAllThirdPartySpecialConsiderations, request);
        }

        /// <summary>
        /// EmptyDataContract requests carry no query data, so the wrapper alone defines the call.
        /// ReadAllWorkStations, ReadCdmMasterTenant, ReadCdmVersion and
        /// ReadDefaultPackConfiguration share this shape.
        /// </summary>
        public Response<ThirdPartySupplierDataContract[]> ReadAllThirdPartySupplier( Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ThirdPartySupplierDataContract[]>>(Channel.ReadAllThirdPartySupplier, request);
        }

        public Response<WorkStationDataContract[]> ReadAllWorkStations( Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<WorkStationDataContract[]>>(Channel.ReadAllWorkStations, request);
        }

        /// <summary>
        /// A DataContractBase parameter accepts any derived contract. The proxy passes the caller's
        /// instance through without narrowing it, so any field the service reads must already be
        /// set by the caller.
        /// </summary>
        public Response<AllergenTypeDataContract> ReadAllergenType( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AllergenTypeDataContract>>(Channel.ReadAllergenType, request);
        }

        public Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetail( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AllergenTypeDetailDataContract>>(Channel.ReadAllergenTypeDetail, request);
        }

        /// <summary>
        /// Unlike ReadAllergenTypeDetail, this overload takes a dedicated criteria contract, but it
        /// returns the same AllergenTypeDetailDataContract response type.
        /// </summary>
        public Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetailByStandardType( Request<ReadAllergenTypeDetailByStandardTypeDataContract> request)
        {
            return Execute<Request<ReadAllergenTypeDetailByStandardTypeDataContract>, Response<AllergenTypeDetailDataContract>>(Channel.ReadAllergenTypeDetailByStandardType, request);
        }

        /// <summary>
        /// Its request and response types match ReadAllergenType exactly; only the channel
        /// operation differs. Passing the wrong method group here would still compile, so the name
        /// after Channel is the only thing that selects the operation.
        /// </summary>
        public Response<AllergenTypeDataContract> ReadAllergenTypeForAllergenTypeDetail( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AllergenTypeDataContract>>(Channel.ReadAllergenTypeForAllergenTypeDetail, request);
        }

        public Response<ApplicationNodeDataContract> ReadApplicationNode( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ApplicationNodeDataContract>>(Channel.ReadApplicationNode, request);
        }

        /// <summary>
        /// The request payload is a dedicated contract rather than a bare key, unlike
        /// ReadApplicationUserByLogin, which takes a plain string.
        /// </summary>
        public Response<ApplicationUserDataContract> ReadApplicationUser( Request<ReadApplicationUserRequestDataContract> request)
        {
            return Execute<Request<ReadApplicationUserRequestDataContract>, Response<ApplicationUserDataContract>>(Channel.ReadApplicationUser, request);
        }

        /// <summary>
        /// A null or empty login string is forwarded without trimming or checking; this layer does
        /// nothing to stop it reaching the service.
        /// </summary>
        public Response<ApplicationUserDataContract> ReadApplicationUserByLogin( Request<string> request)
        {
            return Execute<Request<string>, Response<ApplicationUserDataContract>>(Channel.ReadApplicationUserByLogin, request);
        }

        /// <summary>
        /// A Guid input yields an array of users here, whereas the other two user reads return a
        /// single contract. Callers should expect zero or more entries.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadApplicationUserForDisplay( Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(Channel.ReadApplicationUserForDisplay, request);
        }

        public Response<AppointmentTypeDataContract> ReadAppointmentType( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<AppointmentTypeDataContract>>(Channel.ReadAppointmentType, request);
        }

        public Response<CardDataContract> ReadCard( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CardDataContract>>(Channel.ReadCard, request);
        }

        public Response<CardBeneficiaryDataContract> ReadCardBeneficiary( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CardBeneficiaryDataContract>>(Channel.ReadCardBeneficiary, request);
        }

        public Response<TenantDataContract> ReadCdmMasterTenant( Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<TenantDataContract>>(Channel.ReadCdmMasterTenant, request);
        }

        /// <summary>
        /// The response payload is an array of Guid values rather than a data contract, and the
        /// request carries no parameters.
        /// </summary>
        public Response<Guid[]> ReadCdmVersion( Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<Guid[]>>(Channel.ReadCdmVersion, request);
        }

        public Response<ChainDataContract> ReadChain( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ChainDataContract>>(Channel.ReadChain, request);
        }

        /// <summary>
        /// Takes a Guid and returns SpecialConsiderationDataContract items, the same
        /// Request&lt;Guid&gt; input shape as ReadAllThirdPartySpecialConsiderations but with a
        /// different element type.
        /// </summary>
        public Response<SpecialConsiderationDataContract[]> ReadChildren( Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<SpecialConsiderationDataContract[]>>(Channel.ReadChildren, request);
        }

        public Response<ClassificationDataContract> ReadClassification( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ClassificationDataContract>>(Channel.ReadClassification, request);
        }

        /// <summary>
        /// Criteria-based reads like this one, ReadCodesetFromReference and
        /// ReadCodesetFromThirdParty return arrays. The criteria contract is forwarded whole, so an
        /// unset criterion goes to the service as it stands.
        /// </summary>
        public Response<ClassificationDataContract[]> ReadClassificationByValues( Request<ReadClassificationByCriteriaDataContract> request)
        {
            return Execute<Request<ReadClassificationByCriteriaDataContract>, Response<ClassificationDataContract[]>>(Channel.ReadClassificationByValues, request);
        }

        public Response<ClinicalServiceSubTypeClaimDataContract> ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype( Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract> request)
        {
            return Execute<Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract>, Response<ClinicalServiceSubTypeClaimDataContract>>(Channel.ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype, request);
        }

        public Response<CodesetDataContract> ReadCodeset( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CodesetDataContract>>(Channel.ReadCodeset, request);
        }

        public Response<CodesetDataContract[]> ReadCodesetFromReference( Request<ReadCodesetFromReferenceDataContract> request)
        {
            return Execute<Request<ReadCodesetFromReferenceDataContract>, Response<CodesetDataContract[]>>(Channel.ReadCodesetFromReference, request);
        }

        public Response<CodesetDataContract[]> ReadCodesetFromThirdParty( Request<ReadCodesetFromThirdPartyDataContract> request)
        {
            return Execute<Request<ReadCodesetFromThirdPartyDataContract>, Response<CodesetDataContract[]>>(Channel.ReadCodesetFromThirdParty, request);
        }

        public Response<CommunicationResponseCodeDataContract> ReadCommunicationResponseCode( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CommunicationResponseCodeDataContract>>(Channel.ReadCommunicationResponseCode, request);
        }

        public Response<CompoundRecipeDataContract> ReadCompoundRecipe( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CompoundRecipeDataContract>>(Channel.ReadCompoundRecipe, request);
        }

        public Response<CompoundRecipeIngredientDataContract> ReadCompoundRecipeIngredient( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<CompoundRecipeIngredientDataContract>>(Channel.ReadCompoundRecipeIngredient, request);
        }

        /// <summary>
        /// Unlike ReadCompoundRecipe, it takes its own request contract, yet it returns the same
        /// CompoundRecipeDataContract type.
        /// </summary>
        public Response<CompoundRecipeDataContract> ReadCompoundRecipeWithIngredients( Request<ReadCompoundRecipeWithIngredientsDataContract> request)
        {
            return Execute<Request<ReadCompoundRecipeWithIngredientsDataContract>, Response<CompoundRecipeDataContract>>(Channel.ReadCompoundRecipeWithIngredients, request);
        }

        /// <summary>
        /// The three configuration reads each use their own request contract and return, in order,
        /// a single contract, an array and a ConfigurationsDataContract. The response shape depends
        /// on which of them is called.
        /// </summary>
        public Response<ConfigurationDataContract> ReadConfiguration( Request<ReadConfigurationDataContract> request)
        {
            return Execute<Request<ReadConfigurationDataContract>, Response<ConfigurationDataContract>>(Channel.ReadConfiguration, request);
        }

        public Response<ConfigurationDataContract[]> ReadConfigurationCascade( Request<ReadConfigurationCascadeDataContract> request)
        {
            return Execute<Request<ReadConfigurationCascadeDataContract>, Response<ConfigurationDataContract[]>>(Channel.ReadConfigurationCascade, request);
        }

        public Response<ConfigurationsDataContract> ReadConfigurations( Request<ReadConfigurationsDataContract> request)
        {
            return Execute<Request<ReadConfigurationsDataContract>, Response<ConfigurationsDataContract>>(Channel.ReadConfigurations, request);
        }

        public Response<ConsentFormDataContract> ReadConsentForm( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ConsentFormDataContract>>(Channel.ReadConsentForm, request);
        }

        /// <summary>
        /// The decoded result comes back as an array, so one request can yield several
        /// DecodedSigDataContract entries.
        /// </summary>
        public Response<DecodedSigDataContract[]> ReadDecodedSig( Request<ReadDecodedSigDataContract> request)
        {
            return Execute<Request<ReadDecodedSigDataContract>, Response<DecodedSigDataContract[]>>(Channel.ReadDecodedSig, request);
        }

        /// <summary>
        /// The payload type is Guid?, so a request whose value is null is valid at this layer and
        /// is forwarded unchanged to the channel.
        /// </summary>
        public Response<InventoryDataContract> ReadDefaultInventory( Request<Guid?> request)
        {
            return Execute<Request<Guid?>, Response<InventoryDataContract>>(Channel.ReadDefaultInventory, request);
        }

        public Response<PackConfigurationDataContract> ReadDefaultPackConfiguration( Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PackConfigurationDataContract>>(Channel.ReadDefaultPackConfiguration, request);
        }

        /// <summary>
        /// Like every method in this block, it is a single forwarding call. Adding an operation
        /// means matching the Execute type arguments to the channel operation's request and
        /// response types.
        /// </summary>
        public Response<DeviceDataContract> ReadDevice( Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DeviceDataContract>>(Channel.ReadDevice, request);
        }
    }
}
