using System;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Environment;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region CreateCrudOperations

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateAllergenTypeDetail(AllergenTypeDetailDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<AllergenTypeDetailDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateAllergenTypeDetail, new Request<AllergenTypeDetailDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateApplicationNode(ApplicationNodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ApplicationNodeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateApplicationNode, new Request<ApplicationNodeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns the ApplicationUserCreationResult as the service answers it, or null when the user context is inactive.
        /// </summary>
        public ApplicationUserCreationResultDataContract CreateApplicationUser(ApplicationUserDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ApplicationUserDataContract>, Response<ApplicationUserCreationResultDataContract>>(ref _client, _container, _client.CreateApplicationUser, new Request<ApplicationUserDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateAppointmentType(AppointmentTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<AppointmentTypeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateAppointmentType, new Request<AppointmentTypeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCard(CardDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CardDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCard, new Request<CardDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCardBeneficiary(CardBeneficiaryDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CardBeneficiaryDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCardBeneficiary, new Request<CardBeneficiaryDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateChain(ChainDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ChainDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateChain, new Request<ChainDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateClassification(ClassificationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ClassificationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateClassification, new Request<ClassificationDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCodeset(CodesetDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CodesetDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCodeset, new Request<CodesetDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCommunicationResponseCode(CommunicationResponseCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CommunicationResponseCodeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCommunicationResponseCode, new Request<CommunicationResponseCodeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCompoundRecipe(CompoundRecipeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCompoundRecipe, new Request<CompoundRecipeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<CompoundRecipeIngredientDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateCompoundRecipeIngredient, new Request<CompoundRecipeIngredientDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateConfiguration(ConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<ConfigurationDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateConfiguration, new Request<ConfigurationDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateConfiguredTenant(TenantConfiguredDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<TenantConfiguredDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateConfiguredTenant, new Request<TenantConfiguredDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateDevice(DeviceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DeviceDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateDevice, new Request<DeviceDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateDispensingOption(DispensingOptionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DispensingOptionDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateDispensingOption, new Request<DispensingOptionDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateDomain(DomainDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<DomainDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateDomain, new Request<DomainDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns the Establishment as the service answers it, or null when the user context is inactive.
        /// </summary>
        public EstablishmentDataContract CreateEstablishment(EstablishmentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>(ref _client, _container, _client.CreateEstablishment, new Request<EstablishmentDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Returns the EstablishmentThirdParty as the service answers it, or null when the user context is inactive.
        /// </summary>
        public EstablishmentThirdPartyDataContract CreateEstablishmentThirdParty(EstablishmentThirdPartyDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<EstablishmentThirdPartyDataContract>, Response<EstablishmentThirdPartyDataContract>>(ref _client, _container, _client.CreateEstablishmentThirdParty, new Request<EstablishmentThirdPartyDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateEstablishmentType(EstablishmentTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<EstablishmentTypeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateEstablishmentType, new Request<EstablishmentTypeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateFeeCode(FeeCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<FeeCodeDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateFeeCode, new Request<FeeCodeDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateFeeSession(FeeSessionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<FeeSessionDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateFeeSession, new Request<FeeSessionDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Same contract as CreateAllergenType.
        /// </summary>
        public Guid CreateForm(FormDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<FormDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateForm, new Request<FormDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return Guid.Empty;

            return response.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns the HealthProfessional as the service answers it, or null when the user context is inactive.
        /// </summary>
        public HealthProfessionalDataContract CreateHealthProfessional(HealthProfessionalDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute<Request<HealthProfessionalDataContract>, Response<HealthProfessionalDataContract>>(ref _client, _container, _client.CreateHealthProfessional, new Request<HealthProfessionalDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive)
                return null;

            return response.DataContract;
        }

        #endregion
    }
}
