/*
 * Reads records and lookup data from an ICdmService for a client that is tied to a user context.
 * Every method follows the same sequence: return null at once if _userContextSensitive is not
 * active, pass the shared _client field by reference to ServiceRepair<ICdmService>.AutoRepair,
 * then hand the client, _container, the matching service method and a Request envelope to
 * ServiceRepair<ICdmService>.Execute. After the call the user context is checked again, and the
 * payload in result.DataContract is returned only if it is still active. Because _client is passed
 * by reference, these calls can replace the one connection that all methods of the class share.
 */
using System;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region ICdmServiceSimpleClient Members
        /// <summary>
        /// Fetches one compound recipe by its unique id; callers must treat null as "context
        /// inactive", not only as "not found".
        /// </summary>
        public CompoundRecipeDataContract ReadCompoundRecipe(Guid uniqueId)
        {
            // This guard skips the service call entirely while the user context is inactive, so no
            // request is sent and no repair is attempted.
            if (!_userContextSensitive.IsActive)
                return null;
            // AutoRepair runs before the delegate argument below is built, so any replacement of
            // _client it makes is what the next call uses.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The method group _client.ReadCompoundRecipe is bound to whatever instance _client
            // holds when the arguments are evaluated, which is after AutoRepair has run; the key
            // travels in a fresh DataContractBase that carries only UniqueId.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipe,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            // The context can change while the remote call is in flight; checking again means a
            // reply that arrives after the context went inactive is dropped and null is returned
            // instead.
            if (!_userContextSensitive.IsActive)
                return null;
            // Only the payload is handed back; the Request/response envelope stays inside this
            // class.
            return result.DataContract;
        }

        /// <summary>
        /// Same guard, repair, execute and re-check sequence as ReadCompoundRecipe, but for a
        /// single ingredient keyed by its unique id.
        /// </summary>
        public CompoundRecipeIngredientDataContract ReadCompoundRecipeIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // As with every id-based read here, the Guid is wrapped in a new DataContractBase
            // rather than sent bare, so the service sees the same request shape for all lookups by
            // id.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipeIngredient,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
        /// <summary>
        /// Unlike the id-based reads, the caller builds the request contract itself, and it is
        /// forwarded unchanged inside the Request envelope.
        /// </summary>
        public CompoundRecipeDataContract ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The request object is referenced, not copied, so a caller that changes it before
            // this returns changes what may be sent.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipeWithIngredients,
                new Request<ReadCompoundRecipeWithIngredientsDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
        /// <summary>
        /// Returns one configuration chosen by the caller's ReadConfigurationDataContract; null
        /// here can mean either an inactive context or whatever the service returns as its payload.
        /// </summary>
        public ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The payload type of this read is what lets the generic Execute call infer
            // ConfigurationDataContract as the result.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadConfiguration,
                new Request<ReadConfigurationDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Returns an array of configurations for a cascade request; a null return from the
        /// inactive-context guards is distinct from any empty array the service might send.
        /// </summary>
        public ConfigurationDataContract[] ReadConfigurationCascade(ReadConfigurationCascadeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The request is forwarded as given; no filtering or ordering of the returned array
            // happens on this side.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadConfigurationCascade,
                new Request<ReadConfigurationCascadeDataContract>
                {
                    DataContract = request
                }, true);
            // An array that arrives after the context became inactive is discarded in favour of
            // null.
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
        /// <summary>
        /// Plural read whose single ConfigurationsDataContract result, not an array, is what the
        /// service returns for a ReadConfigurationsDataContract.
        /// </summary>
        public ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadConfigurations,
                new Request<ReadConfigurationsDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads a consent form by unique id using the same DataContractBase wrapper as the other
        /// id lookups.
        /// </summary>
        public ConsentFormDataContract ReadConsentForm(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadConsentForm,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Sends the caller's ReadDecodedSigDataContract and returns the array of
        /// DecodedSigDataContract the service produces for it.
        /// </summary>
        public DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Nothing is checked or transformed locally; the decoding happens in the service.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDecodedSig,
                new Request<ReadDecodedSigDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// The nullable Guid is placed directly in a Request&lt;Guid?&gt; rather than wrapped in
        /// DataContractBase, so a null argument is sent as null and interpreting it is left to the
        /// service.
        /// </summary>
        public InventoryDataContract ReadDefaultInventory(Guid? request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute is given a Request<Guid?> here, so the envelope type follows the argument
            // type instead of a data contract class.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDefaultInventory,
                new Request<Guid?>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Takes no input, yet the service still receives a Request, carrying an EmptyDataContract
        /// so the envelope has the same shape as every other call.
        /// </summary>
        public PackConfigurationDataContract ReadDefaultPackConfiguration()
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // A new EmptyDataContract is created on every call.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDefaultPackConfiguration,
                new Request<EmptyDataContract>
                {
                    DataContract = new EmptyDataContract()
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one device by unique id.
        /// </summary>
        public DeviceDataContract ReadDevice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDevice,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Takes a caller-built DeviceParameterReadDataContract and returns an array of parameters;
        /// the guards return null rather than an empty array.
        /// </summary>
        public DeviceParameterDataContract[] ReadDeviceParameters(DeviceParameterReadDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDeviceParameters,
                new Request<DeviceParameterReadDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one dispensing option by unique id.
        /// </summary>
        public DispensingOptionDataContract ReadDispensingOption(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDispensingOption,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one domain by unique id.
        /// </summary>
        public DomainDataContract ReadDomain(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadDomain,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one establishment by unique id.
        /// </summary>
        public EstablishmentDataContract ReadEstablishment(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadEstablishment,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads the third-party record of an establishment, looked up by unique id like the plain
        /// establishment read.
        /// </summary>
        public EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadEstablishmentThirdParty,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one establishment type by unique id.
        /// </summary>
        public EstablishmentTypeDataContract ReadEstablishmentType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadEstablishmentType,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// The caller's ReadCdmEventsHistoriesDataContract is forwarded unchanged, and the service
        /// returns a single CdmEventsHistoriesDataContract for it.
        /// </summary>
        public CdmEventsHistoriesDataContract ReadEventsHistories(ReadCdmEventsHistoriesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadEventsHistories,
                new Request<ReadCdmEventsHistoriesDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one fee code by unique id.
        /// </summary>
        public FeeCodeDataContract ReadFeeCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadFeeCode,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one fee session by unique id; ReadFeeSessionByPath returns the same contract type
        /// through a different key.
        /// </summary>
        public FeeSessionDataContract ReadFeeSession(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadFeeSession,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// The path string is sent as-is inside a Request&lt;string&gt;; empty or null strings are
        /// passed through without local checks.
        /// </summary>
        public FeeSessionDataContract ReadFeeSessionByPath(string request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // This is the only read in the set whose key is a string.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadFeeSessionByPath,
                new Request<string>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Sends caller-supplied criteria and returns the service's result contract for final pack
        /// redirections.
        /// </summary>
        public FinalPackRedirectionsResultDataContract ReadFinalPackRedirection(FinalPackRedirectionCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadFinalPackRedirection,
                new Request<FinalPackRedirectionCriteriaDataContract>
                {
                    DataContract = request
                }, true);
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads one form by unique id; like every method here it returns null while the user
        /// context is inactive.
        /// </summary>
        public FormDataContract ReadForm(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.ReadForm,
                new Request<DataContractBase>
                {
                    DataContract = new DataContractBase
                    {
                        UniqueId = uniqueId
                    }
                }, true);
            // The final re-check matches every other read, so all methods handle a context change
            // during the call in the same way.
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }
        #endregion
    }
}
