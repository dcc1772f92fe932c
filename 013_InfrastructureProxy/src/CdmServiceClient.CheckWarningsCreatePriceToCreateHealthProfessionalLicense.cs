/*
 * Forwards CDM create, copy and warning-check calls from callers to a service channel. Each public
 * method passes two things to the inherited Execute: the matching channel operation as a method
 * group, and the caller's request. It then returns whatever Execute produces, and none of the
 * methods inspects or changes the request. The only shared state they touch is the inherited
 * Channel property, which is read once per call when the delegate is built. Requests and responses
 * use the generic Request and Response wrappers, and the payload types differ by operation.
 */
using System.ServiceModel;

using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// Answers with an array of strings rather than a record, unlike the Create methods. The
        /// payload type is the same as CheckWarningsUpdatePrice, so one PriceDataContract instance
        /// can be sent to either check.
        /// </summary>
        public Response<string[]> CheckWarningsCreatePrice(Request<PriceDataContract> request)
        {
            // this.Channel is read when the method group is converted to a delegate, so the call
            // binds to whichever channel instance is current at that moment. Execute receives the
            // delegate uninvoked together with the request, and what happens between the two is
            // left to Execute.
            return this.Execute(this.Channel.CheckWarningsCreatePrice, request);
        }

        /// <summary>
        /// Pairs with CheckWarningsUpdateProductThirdPartyCoverage below. Both take
        /// ProductThirdPartyCoverageDataContract and both return string arrays, so they differ only
        /// in the channel operation handed to Execute.
        /// </summary>
        public Response<string[]> CheckWarningsCreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request)
        {
            return this.Execute(this.Channel.CheckWarningsCreateProductThirdPartyCoverage, request);
        }

        public Response<string[]> CheckWarningsUpdatePrice(Request<PriceDataContract> request)
        {
            return this.Execute(this.Channel.CheckWarningsUpdatePrice, request);
        }

        /// <summary>
        /// Last of the four warning checks. Like the others, it returns warnings only and does not
        /// return a created or updated contract.
        /// </summary>
        public Response<string[]> CheckWarningsUpdateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request)
        {
            return this.Execute(this.Channel.CheckWarningsUpdateProductThirdPartyCoverage, request);
        }

        /// <summary>
        /// The three Copy methods accept the base DataContractBase, so the compiler only checks
        /// that the payload derives from it. Nothing in this method narrows the payload to a
        /// compound recipe, and a mismatched contract type would only surface in the service's
        /// reply.
        /// </summary>
        public Response<DataContractBase> CopyCompoundRecipe(Request<DataContractBase> request)
        {
            return this.Execute(this.Channel.CopyCompoundRecipe, request);
        }

        public Response<DataContractBase> CopyFeeSession(Request<DataContractBase> request)
        {
            return this.Execute(this.Channel.CopyFeeSession, request);
        }

        public Response<DataContractBase> CopyPricingGrid(Request<DataContractBase> request)
        {
            return this.Execute(this.Channel.CopyPricingGrid, request);
        }

        /// <summary>
        /// Most Create methods answer with the base DataContractBase. A caller that needs the
        /// concrete contract back has to cast the returned value, because the wrapper's type
        /// argument does not name it.
        /// </summary>
        public Response<DataContractBase> CreateAdjudicatorConfiguration(Request<AdjudicatorConfigurationDataContract> request)
        {
            return this.Execute(this.Channel.CreateAdjudicatorConfiguration, request);
        }

        public Response<DataContractBase> CreateAdministrationRoute(Request<AdministrationRouteDataContract> request)
        {
            return this.Execute(this.Channel.CreateAdministrationRoute, request);
        }

        public Response<DataContractBase> CreateAllergenType(Request<AllergenTypeDataContract> request)
        {
            return this.Execute(this.Channel.CreateAllergenType, request);
        }

        public Response<DataContractBase> CreateAllergenTypeDetail(Request<AllergenTypeDetailDataContract> request)
        {
            return this.Execute(this.Channel.CreateAllergenTypeDetail, request);
        }

        public Response<DataContractBase> CreateApplicationNode(Request<ApplicationNodeDataContract> request)
        {
            return this.Execute(this.Channel.CreateApplicationNode, request);
        }

        /// <summary>
        /// This is one of the few Create methods with a dedicated result type. The response carries
        /// ApplicationUserCreationResultDataContract rather than the ApplicationUserDataContract
        /// that was sent.
        /// </summary>
        public Response<ApplicationUserCreationResultDataContract> CreateApplicationUser(Request<ApplicationUserDataContract> request)
        {
            return this.Execute(this.Channel.CreateApplicationUser, request);
        }

        public Response<DataContractBase> CreateAppointmentType(Request<AppointmentTypeDataContract> request)
        {
            return this.Execute(this.Channel.CreateAppointmentType, request);
        }

        public Response<DataContractBase> CreateCard(Request<CardDataContract> request)
        {
            return this.Execute(this.Channel.CreateCard, request);
        }

        public Response<DataContractBase> CreateCardBeneficiary(Request<CardBeneficiaryDataContract> request)
        {
            return this.Execute(this.Channel.CreateCardBeneficiary, request);
        }

        public Response<DataContractBase> CreateChain(Request<ChainDataContract> request)
        {
            return this.Execute(this.Channel.CreateChain, request);
        }

        public Response<DataContractBase> CreateClassification(Request<ClassificationDataContract> request)
        {
            return this.Execute(this.Channel.CreateClassification, request);
        }

        public Response<DataContractBase> CreateCodeset(Request<CodesetDataContract> request)
        {
            return this.Execute(this.Channel.CreateCodeset, request);
        }

        public Response<DataContractBase> CreateCommunicationResponseCode(Request<CommunicationResponseCodeDataContract> request)
        {
            return this.Execute(this.Channel.CreateCommunicationResponseCode, request);
        }

        public Response<DataContractBase> CreateCompoundRecipe(Request<CompoundRecipeDataContract> request)
        {
            return this.Execute(this.Channel.CreateCompoundRecipe, request);
        }

        public Response<DataContractBase> CreateCompoundRecipeIngredient(Request<CompoundRecipeIngredientDataContract> request)
        {
            return this.Execute(this.Channel.CreateCompoundRecipeIngredient, request);
        }

        public Response<DataContractBase> CreateConfiguration(Request<ConfigurationDataContract> request)
        {
            return this.Execute(this.Channel.CreateConfiguration, request);
        }

        /// <summary>
        /// The payload type is TenantConfiguredDataContract, whose word order differs from the
        /// method name, so search for that exact name when tracing the contract.
        /// </summary>
        public Response<DataContractBase> CreateConfiguredTenant(Request<TenantConfiguredDataContract> request)
        {
            return this.Execute(this.Channel.CreateConfiguredTenant, request);
        }

        public Response<DataContractBase> CreateDevice(Request<DeviceDataContract> request)
        {
            return this.Execute(this.Channel.CreateDevice, request);
        }

        public Response<DataContractBase> CreateDispensingOption(Request<DispensingOptionDataContract> request)
        {
            return this.Execute(this.Channel.CreateDispensingOption, request);
        }

        public Response<DataContractBase> CreateDomain(Request<DomainDataContract> request)
        {
            return this.Execute(this.Channel.CreateDomain, request);
        }

        /// <summary>
        /// Request and response here share EstablishmentDataContract, so the caller gets back a
        /// contract of the same type it sent rather than the base type.
        /// CreateEstablishmentThirdParty and CreateHealthProfessional follow the same pattern.
        /// </summary>
        public Response<EstablishmentDataContract> CreateEstablishment(Request<EstablishmentDataContract> request)
        {
            return this.Execute(this.Channel.CreateEstablishment, request);
        }

        public Response<EstablishmentThirdPartyDataContract> CreateEstablishmentThirdParty(Request<EstablishmentThirdPartyDataContract> request)
        {
            return this.Execute(this.Channel.CreateEstablishmentThirdParty, request);
        }

        public Response<DataContractBase> CreateEstablishmentType(Request<EstablishmentTypeDataContract> request)
        {
            return this.Execute(this.Channel.CreateEstablishmentType, request);
        }

        public Response<DataContractBase> CreateFeeCode(Request<FeeCodeDataContract> request)
        {
            return this.Execute(this.Channel.CreateFeeCode, request);
        }

        public Response<DataContractBase> CreateFeeSession(Request<FeeSessionDataContract> request)
        {
            return this.Execute(this.Channel.CreateFeeSession, request);
        }

        public Response<DataContractBase> CreateForm(Request<FormDataContract> request)
        {
            return this.Execute(this.Channel.CreateForm, request);
        }

        /// <summary>
        /// The response is typed as HealthProfessionalDataContract, unlike the configuration,
        /// establishment and license creators that follow. Those three return only
        /// DataContractBase.
        /// </summary>
        public Response<HealthProfessionalDataContract> CreateHealthProfessional(Request<HealthProfessionalDataContract> request)
        {
            return this.Execute(this.Channel.CreateHealthProfessional, request);
        }

        public Response<DataContractBase> CreateHealthProfessionalConfiguration(Request<HealthProfessionalConfigurationDataContract> request)
        {
            return this.Execute(this.Channel.CreateHealthProfessionalConfiguration, request);
        }

        public Response<DataContractBase> CreateHealthProfessionalEstablishment(Request<HealthProfessionalEstablishmentDataContract> request)
        {
            return this.Execute(this.Channel.CreateHealthProfessionalEstablishment, request);
        }

        /// <summary>
        /// Adds nothing beyond forwarding, like every other method here. Any validation or error
        /// handling a change needs must go through Execute or the service, because this method has
        /// no body logic of its own to extend.
        /// </summary>
        public Response<DataContractBase> CreateHealthProfessionalLicense(Request<HealthProfessionalLicenseDataContract> request)
        {
            return this.Execute(this.Channel.CreateHealthProfessionalLicense, request);
        }
    }
}
