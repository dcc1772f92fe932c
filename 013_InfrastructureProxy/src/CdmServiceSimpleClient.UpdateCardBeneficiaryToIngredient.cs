/*
 * Each public method here sends one update to the remote ICdmService through the shared _client
 * field and returns a small part of the reply. Every method runs the same steps: check
 * _userContextSensitive.IsActive, call ServiceRepair<ICdmService>.AutoRepair on _client and
 * _container, wrap the argument in a Request<T>, pass it with the matching client operation to
 * ServiceRepair.Execute, check IsActive again, then unwrap the Response. Every method passes
 * _client by reference, so if either ServiceRepair call replaces it, all later calls on the
 * instance use the new value. All methods but UpdateHealthProfessional return the UniqueId from
 * the reply; that one returns the reply's whole data contract.
 */
namespace Infrastructure.Proxy
{
    using System;
    using System.ServiceModel;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using Unity;

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Sends the card beneficiary to the service and returns the UniqueId from the reply. If
        /// the user context is inactive before or after the remote call, it returns new Guid()
        /// instead.
        /// </summary>
        public Guid UpdateCardBeneficiary(CardBeneficiaryDataContract request)
        {
            // Only UniqueId is read from the reply, and DataContractBase exposes it, so the base
            // contract type is enough here.
            Response<DataContractBase> result;

            // An inactive context stops the method before any repair or remote work, so no request
            // is built and the service is not called.
            if (!_userContextSensitive.IsActive)
                return new Guid();

            // This runs before the operation delegate below is formed, so the delegate is taken
            // from whatever _client holds after this call.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The service operation takes the contract wrapped in Request<T>. The argument is
            // stored as it is, with no null check in this method.
            var requestObject = new Request<CardBeneficiaryDataContract>
            {
                DataContract = request
            };
            // _client.UpdateCardBeneficiary becomes a delegate bound to the object _client holds
            // when the arguments are evaluated. If Execute later assigns a new object through the
            // ref parameter, this delegate still targets the object it was bound to.
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateCardBeneficiary, requestObject);

            // The context is checked again after the remote call. If it became inactive while the
            // call ran, the reply is dropped and new Guid() is returned, even though the request
            // was already handed to Execute.
            if (!_userContextSensitive.IsActive)
                return new Guid();

            // result and its DataContract are dereferenced without a null check. Execute must
            // return a response whose DataContract is set, or this line throws
            // NullReferenceException.
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Uses the same steps as UpdateCardBeneficiary for a ChainDataContract. ServiceRepair
        /// keeps ICdmService as its type argument, while the Request type argument follows the
        /// parameter type.
        /// </summary>
        public Guid UpdateChain(ChainDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<ChainDataContract>
            {
                DataContract = request
            };
            // The client operation passed here must match the Request<ChainDataContract> built
            // just above, or the call does not compile.
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateChain, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The returned Guid comes from the service's reply, not from the
        /// ClassificationDataContract passed in.
        /// </summary>
        public Guid UpdateClassification(ClassificationDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<ClassificationDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateClassification, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Both inactive paths return new Guid() rather than throwing, so callers get an ordinary
        /// return value in that case.
        /// </summary>
        public Guid UpdateCodeset(CodesetDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<CodesetDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateCodeset, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The request object is created only after the first guard and AutoRepair, so nothing is
        /// allocated when the context is already inactive.
        /// </summary>
        public Guid UpdateCommunicationResponseCode(CommunicationResponseCodeDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<CommunicationResponseCodeDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateCommunicationResponseCode, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Nothing here catches exceptions, so anything raised by AutoRepair or Execute goes
        /// straight to the caller, and the second IsActive check is skipped.
        /// </summary>
        public Guid UpdateCompoundRecipe(CompoundRecipeDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<CompoundRecipeDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateCompoundRecipe, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Each call does its own AutoRepair and Execute. The only state carried between calls is
        /// the _client field, which earlier calls may have reassigned through the ref parameters.
        /// </summary>
        public Guid UpdateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<CompoundRecipeIngredientDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateCompoundRecipeIngredient, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// This method uses the same _client and _container fields as every other method here.
        /// Concurrent calls on one instance therefore share, and through ref may reassign, the same
        /// client reference.
        /// </summary>
        public Guid UpdateConfiguration(ConfigurationDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<ConfigurationDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateConfiguration, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Follows the same order of steps: guard, repair, wrap, execute, guard, unwrap.
        /// </summary>
        public Guid UpdateDevice(DeviceDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<DeviceDataContract>
            {
                DataContract = request
            };
            // The DeviceDataContract reaches the service only inside requestObject. The argument
            // itself is not passed to Execute.
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateDevice, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns the reply's UniqueId for the dispensing option, or new Guid() when the context
        /// is inactive before or after the call.
        /// </summary>
        public Guid UpdateDispensingOption(DispensingOptionDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<DispensingOptionDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateDispensingOption, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same steps for a DomainDataContract. Only the Request type argument and the client
        /// operation differ from the other Guid-returning methods.
        /// </summary>
        public Guid UpdateDomain(DomainDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<DomainDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateDomain, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Sends an EstablishmentDataContract. The reply is read through DataContractBase, so the
        /// caller gets only its UniqueId.
        /// </summary>
        public Guid UpdateEstablishment(EstablishmentDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<EstablishmentDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateEstablishment, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The reply is typed as DataContractBase, so any fields the service sets beyond UniqueId
        /// are not returned to the caller.
        /// </summary>
        public Guid UpdateEstablishmentThirdParty(EstablishmentThirdPartyDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<EstablishmentThirdPartyDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateEstablishmentThirdParty, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// If the context turns inactive after Execute returns, the UniqueId is discarded even
        /// though the service call completed.
        /// </summary>
        public Guid UpdateEstablishmentType(EstablishmentTypeDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<EstablishmentTypeDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateEstablishmentType, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// AutoRepair runs on every call, not only after a failure, because this method does not
        /// check the state of _client itself.
        /// </summary>
        public Guid UpdateFeeCode(FeeCodeDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<FeeCodeDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateFeeCode, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same steps for a FeeSessionDataContract, returning the UniqueId from the reply.
        /// </summary>
        public Guid UpdateFeeSession(FeeSessionDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<FeeSessionDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateFeeSession, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Sends a FormDataContract. The first guard keeps an inactive context from reaching
        /// AutoRepair at all.
        /// </summary>
        public Guid UpdateForm(FormDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<FormDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateForm, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Unlike the other methods, this one returns the reply's full
        /// HealthProfessionalDataContract. When the context is inactive it returns null instead of
        /// new Guid(), so callers must handle null.
        /// </summary>
        public HealthProfessionalDataContract UpdateHealthProfessional(HealthProfessionalDataContract request)
        {
            // The reply is typed to the specific contract so the whole object can be returned
            // without a cast.
            Response<HealthProfessionalDataContract> result;

            if (!_userContextSensitive.IsActive)
                return null;

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessional, requestObject);

            // Null here means the context went inactive during the call. A reply whose
            // DataContract is null also comes back as null from the return below.
            if (!_userContextSensitive.IsActive)
                return null;

            // Returns the contract object from the reply, not the request argument, so any changes
            // the service made are visible to the caller.
            return result.DataContract;
        }

        /// <summary>
        /// Goes back to the Guid-returning form: only the reply's UniqueId is returned for the
        /// configuration update.
        /// </summary>
        public Guid UpdateHealthProfessionalConfiguration(HealthProfessionalConfigurationDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalConfigurationDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessionalConfiguration, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same steps for a HealthProfessionalEstablishmentDataContract. On an inactive context the
        /// result is new Guid(), not the null that UpdateHealthProfessional returns.
        /// </summary>
        public Guid UpdateHealthProfessionalEstablishment(HealthProfessionalEstablishmentDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalEstablishmentDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessionalEstablishment, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Sends the license contract wrapped in a Request and returns the UniqueId from the reply.
        /// </summary>
        public Guid UpdateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalLicenseDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessionalLicense, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The second IsActive check follows Execute directly, so the reply is dropped if the
        /// context became inactive during the call.
        /// </summary>
        public Guid UpdateHealthProfessionalRestriction(HealthProfessionalRestrictionDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalRestrictionDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessionalRestriction, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Same steps for a HealthProfessionalSpecialtyDataContract. The delegate is bound after
        /// AutoRepair, as in the other methods.
        /// </summary>
        public Guid UpdateHealthProfessionalSpecialty(HealthProfessionalSpecialtyDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<HealthProfessionalSpecialtyDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateHealthProfessionalSpecialty, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Sends an IngredientDataContract and returns the reply's UniqueId, or new Guid() when the
        /// context is inactive before or after the call.
        /// </summary>
        public Guid UpdateIngredient(IngredientDataContract request)
        {
            Response<DataContractBase> result;

            if (!_userContextSensitive.IsActive)
                return new Guid();

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            var requestObject = new Request<IngredientDataContract>
            {
                DataContract = request
            };
            result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateIngredient, requestObject);

            if (!_userContextSensitive.IsActive)
                return new Guid();

            // Like the other Guid-returning methods, this reads UniqueId from the reply without a
            // null check.
            return result.DataContract.UniqueId;
        }
    }
}
