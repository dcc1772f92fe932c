/*
 * Forwards search, update, undelete and access calls to an IPharmacyCdmService client held in
 * _client, one public method per service operation. Each method first checks
 * _userContextSensitive.IsActive and then passes _client by ref to ServiceRepair.AutoRepair, so
 * the field may hold a different instance afterwards. It then wraps the argument in a Request<T>,
 * runs the operation through ServiceRepair.Execute and checks the session again before unwrapping
 * the Response<T>. When the session is inactive, methods return null, 0 or a default Guid rather
 * than throwing. Every method shares the same _client, _container and _userContextSensitive, so
 * AutoRepair must run before the operation is taken from _client.
 */
using System;
using System.Linq;
using System.ServiceModel.Channels;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Common;
using Infrastructure.Interface;
using Unity;

namespace Infrastructure.Proxy
{

    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient
    {
        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{ProvinceDataContract} from a ProvinceSearchCriteriaDataContract using IPharmacyCdmService.SearchProvince
        /// </summary>
        ///<returns>return value of SearchProvince method</returns>
		public AggregateSearchResultDataContract<ProvinceDataContract> SearchProvince(ProvinceSearchCriteriaDataContract request)
		{
			// Session gate before any service work: with an inactive user context the criteria are
			// never sent and null comes back, the same value a caller would see if the service
			// replied with no data contract.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            // AutoRepair receives the field by ref, so it can replace _client; it has to run
            // before the Execute argument list is built, because the delegate below is read from
            // whatever _client holds at that moment. Every AutoRepair call in this file passes
            // false.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // C# evaluates arguments left to right, so _client.SearchProvince is bound to the
            // instance AutoRepair left in the field, while Execute also gets the field by ref
            // together with the container. The trailing true is passed by every method here whose
            // response is read, and false only by the two void methods.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ProvinceSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ProvinceDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchProvince,
            	new Request<ProvinceSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Second check after the round trip: if the session ended while the call was in
            // flight, the search result is dropped and null is returned, so results only reach
            // callers whose context is still active.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			// Unwraps the envelope, so the caller gets the AggregateSearchResultDataContract
			// itself rather than the Response wrapper.
			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{SpecialConsiderationDataContract} from a SpecialConsiderationSearchCriteriaDataContract using IPharmacyCdmService.SearchSpecialConsiderations
        /// </summary>
        ///<returns>return value of SearchSpecialConsiderations method</returns>
		public AggregateSearchResultDataContract<SpecialConsiderationDataContract> SearchSpecialConsiderations(SpecialConsiderationSearchCriteriaDataContract request)
		{
			// Same gate as SearchProvince; with no active session the special consideration
			// criteria are never sent.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            // Runs before the delegate is read so that _client.SearchSpecialConsiderations targets
            // the instance that is current after this step.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The criteria object goes into the Request unchanged; this client applies no
            // filtering of its own, so any narrowing of the result set comes from the service
            // reply.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<SpecialConsiderationSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialConsiderationDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchSpecialConsiderations,
            	new Request<SpecialConsiderationSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Discards the service answer if the user context went inactive during the call,
            // returning null instead.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{SpecialProgramTypeDataContract} from a SpecialProgramTypeSearchCriteriaDataContract using IPharmacyCdmService.SearchSpecialProgramTypes
        /// </summary>
        ///<returns>return value of SearchSpecialProgramTypes method</returns>
		public AggregateSearchResultDataContract<SpecialProgramTypeDataContract> SearchSpecialProgramTypes(SpecialProgramTypeSearchCriteriaDataContract request)
		{
			// Inactive session returns null before any channel work for special program types.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Same Request/Response pairing as the other searches; only the operation delegate and
            // the generic arguments differ, so a new search method must keep those three in step.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<SpecialProgramTypeSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialProgramTypeDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchSpecialProgramTypes,
            	new Request<SpecialProgramTypeSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Post-call session check; the result object is not returned when the context ended
            // during the call.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{SpecialProgramDataContract} from a SpecialProgramSearchCriteriaDataContract using IPharmacyCdmService.SearchSpecialPrograms
        /// </summary>
        ///<returns>return value of SearchSpecialPrograms method</returns>
		public AggregateSearchResultDataContract<SpecialProgramDataContract> SearchSpecialPrograms(SpecialProgramSearchCriteriaDataContract request)
		{
			// Gate for special program searches; null here means the call was never made.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The delegate comes from _client after AutoRepair, and the ref argument lets Execute
            // leave a different client in the field for the next method.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<SpecialProgramSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SpecialProgramDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchSpecialPrograms,
            	new Request<SpecialProgramSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Drops the result if the session ended in flight, keeping the pre-call and post-call
            // behaviour the same.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{SupplierDataContract} from a SupplierSearchCriteriaDataContract using IPharmacyCdmService.SearchSuppliers
        /// </summary>
        ///<returns>return value of SearchSuppliers method</returns>
		public AggregateSearchResultDataContract<SupplierDataContract> SearchSuppliers(SupplierSearchCriteriaDataContract request)
		{
			// Supplier search is skipped entirely, with null returned, while the user context is
			// inactive.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Criteria are wrapped, not copied into a new contract, so the caller's
            // SupplierSearchCriteriaDataContract instance is the one placed in the Request.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<SupplierSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<SupplierDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchSuppliers,
            	new Request<SupplierSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // A result that arrives after the session ended is not handed out.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{ThirdPartyDataContract} from a ThirdPartySearchCriteriaDataContract using IPharmacyCdmService.SearchThirdParties
        /// </summary>
        ///<returns>return value of SearchThirdParties method</returns>
		public AggregateSearchResultDataContract<ThirdPartyDataContract> SearchThirdParties(ThirdPartySearchCriteriaDataContract request)
		{
			// Gate for third party searches; returns null without touching _client.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Same call shape as the other searches, with the result typed as an aggregate of
            // ThirdPartyDataContract.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ThirdPartySearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ThirdPartyDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchThirdParties,
            	new Request<ThirdPartySearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Second session check; the service has already answered, but its answer is discarded
            // here.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Constructs a AggregateSearchResultDataContract{ThirdPartySpecialConsiderationDataContract} from a ThirdPartySpecialConsiderationSearchCriteriaDataContract using IPharmacyCdmService.SearchThirdPartySpecialConsideration
        /// </summary>
        ///<returns>return value of SearchThirdPartySpecialConsideration method</returns>
		public AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract request)
		{
			// Gate for the third party special consideration search; the operation name is
			// singular on both sides, unlike SearchSpecialConsiderations.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Request and Response generics must match the signature of
            // _client.SearchThirdPartySpecialConsideration for the delegate to bind.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ThirdPartySpecialConsiderationSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>>>
			(	 
				ref _client,
                _container,  
				_client.SearchThirdPartySpecialConsideration,
            	new Request<ThirdPartySpecialConsiderationSearchCriteriaDataContract> { DataContract = request }, 
				true
            );  

            // Result dropped if the context became inactive during the call.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

        /// <summary>
        /// Sends a SetUserCyvivexAccessDataContract using IPharmacyCdmService.SetUserCyvivexAccess
        /// </summary>
		public void SetUserCyvivexAccess(SetUserCyvivexAccessDataContract request)
		{
			// SetUserCyvivexAccess returns nothing, so there is no second session check; once sent,
			// the request goes ahead even if the session ends meanwhile.
			if (!_userContextSensitive.IsActive)
			{
				// Returns before any service call, so nothing is sent for an inactive session.
				return;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The reply is typed Response<EmptyDataContract> and is not stored, and the final
            // argument is false, unlike the methods that read a response.
            ServiceRepair<IPharmacyCdmService>.Execute<Request<SetUserCyvivexAccessDataContract>, Response<EmptyDataContract>>
			(	 
				ref _client,
                _container,  
				_client.SetUserCyvivexAccess,
            	new Request<SetUserCyvivexAccessDataContract> { DataContract = request }, 
				false
            );  
        }
		

        /// <summary>
        /// Constructs a System.Int32 from a UndeleteDataContract using IPharmacyCdmService.Undelete
        /// </summary>
        ///<returns>return value of Undelete method</returns>
		public int Undelete(UndeleteDataContract request)
		{
			// An int cannot be null, so 0 is the inactive-session value; a caller cannot tell it
			// apart from a service reply of 0.
			if (!_userContextSensitive.IsActive)
			{
				return 0;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Response<System.Int32> carries the number directly as its DataContract, and it is
            // returned without conversion.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<UndeleteDataContract>, Response<System.Int32>>
			(	 
				ref _client,
                _container,  
				_client.Undelete,
            	new Request<UndeleteDataContract> { DataContract = request }, 
				true
            );  

            // The undelete request has already been sent at this point; if the session ended
            // meanwhile, the caller still gets 0 even though the service may have acted on it.
            if (!_userContextSensitive.IsActive)
			{
				return 0;
			}

			return response.DataContract; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a ApplicationUserDataContract using IPharmacyCdmService.UpdateApplicationUser
        /// </summary>
        ///<returns>return value of UpdateApplicationUser method</returns>
		public System.Guid UpdateApplicationUser(ApplicationUserDataContract request)
		{
			// Guid results use default(System.Guid) as the no-session value.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The reply is typed Response<DataContractBase>, not the request type, so only base
            // members are read; for example, a reply whose UniqueId is G makes this method return
            // G.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ApplicationUserDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateApplicationUser,
            	new Request<ApplicationUserDataContract> { DataContract = request }, 
				true
            );  

            // The update was already sent; an ended session only hides its identifier by returning
            // the default Guid.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			// Only the identifier of the reply reaches the caller; the rest of the returned
			// contract is not exposed.
			return response.DataContract.UniqueId; 
        }
		

        /// <summary>
        /// Sends a ApplicationUserAcceptedDisclaimerDataContract using IPharmacyCdmService.UpdateApplicationUserDisclaimer
        /// </summary>
		public void UpdateApplicationUserDisclaimer(ApplicationUserAcceptedDisclaimerDataContract request)
		{
			// With no active session the disclaimer update is not sent.
			if (!_userContextSensitive.IsActive)
			{
				return;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Fire-and-forget from the caller's view: the EmptyDataContract reply is ignored and
            // false is passed, matching SetUserCyvivexAccess.
            ServiceRepair<IPharmacyCdmService>.Execute<Request<ApplicationUserAcceptedDisclaimerDataContract>, Response<EmptyDataContract>>
			(	 
				ref _client,
                _container,  
				_client.UpdateApplicationUserDisclaimer,
            	new Request<ApplicationUserAcceptedDisclaimerDataContract> { DataContract = request }, 
				false
            );  
        }
		

		/// <summary>
        /// Constructs a System.Guid from a CompoundRecipeDataContract using IPharmacyCdmService.UpdateCompoundRecipe
        /// </summary>
        ///<returns>return value of UpdateCompoundRecipe method</returns>
		public System.Guid UpdateCompoundRecipe(CompoundRecipeDataContract request)
		{
			// Returns the default Guid without calling the service when the context is inactive.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Same DataContractBase reply shape as UpdateApplicationUser; the compound recipe's
            // identifier is read from it below.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<CompoundRecipeDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateCompoundRecipe,
            	new Request<CompoundRecipeDataContract> { DataContract = request }, 
				true
            );  

            // Session check after the round trip; the recipe change may already be saved even when
            // the default Guid is returned.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a CompoundRecipeIngredientDataContract using IPharmacyCdmService.UpdateCompoundRecipeIngredient
        /// </summary>
        ///<returns>return value of UpdateCompoundRecipeIngredient method</returns>
		public System.Guid UpdateCompoundRecipeIngredient(CompoundRecipeIngredientDataContract request)
		{
			// Ingredient updates are also skipped while the session is inactive.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The reply type stays DataContractBase, so the ingredient contract itself is not
            // returned, only its UniqueId.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<CompoundRecipeIngredientDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateCompoundRecipeIngredient,
            	new Request<CompoundRecipeIngredientDataContract> { DataContract = request }, 
				true
            );  

            // Late session end yields the default Guid, not the identifier from the reply.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a ConfigurationDataContract using IPharmacyCdmService.UpdateConfiguration
        /// </summary>
        ///<returns>return value of UpdateConfiguration method</returns>
		public System.Guid UpdateConfiguration(ConfigurationDataContract request)
		{
			// Configuration updates never reach the service without an active context.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The delegate is taken from the repaired _client, and the reply is read through
            // DataContractBase.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ConfigurationDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateConfiguration,
            	new Request<ConfigurationDataContract> { DataContract = request }, 
				true
            );  

            // Post-call check, same rule as the other Guid-returning updates.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a DeviceDataContract using IPharmacyCdmService.UpdateDevice
        /// </summary>
        ///<returns>return value of UpdateDevice method</returns>
		public System.Guid UpdateDevice(DeviceDataContract request)
		{
			// Device updates stop here when the session is inactive.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // For example, an active session and a reply with UniqueId D make UpdateDevice return
            // D; if the session ends in flight, the update is sent but the default Guid is
            // returned.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<DeviceDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateDevice,
            	new Request<DeviceDataContract> { DataContract = request }, 
				true
            );  

            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a EstablishmentDataContract from a EstablishmentDataContract using IPharmacyCdmService.UpdateEstablishment
        /// </summary>
        ///<returns>return value of UpdateEstablishment method</returns>
		public EstablishmentDataContract UpdateEstablishment(EstablishmentDataContract request)
		{
			// Returns null with no service call when the session is inactive.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Request and reply share EstablishmentDataContract; the method returns the contract
            // from the reply, not the argument it was given.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>
			(	 
				ref _client,
                _container,  
				_client.UpdateEstablishment,
            	new Request<EstablishmentDataContract> { DataContract = request }, 
				true
            );  

            // If the session ended during the call, the establishment returned by the service is
            // discarded.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

		/// <summary>
        /// Constructs a EstablishmentDataContract from a EstablishmentDataContract using IPharmacyCdmService.UpdateEstablishmentAndThirdParty
        /// </summary>
        ///<returns>return value of UpdateEstablishmentAndThirdParty method</returns>
		public EstablishmentDataContract UpdateEstablishmentAndThirdParty(EstablishmentDataContract request)
		{
			// Same gate as UpdateEstablishment.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Identical types to UpdateEstablishment; the only difference is the operation
            // invoked, UpdateEstablishmentAndThirdParty.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<EstablishmentDataContract>, Response<EstablishmentDataContract>>
			(	 
				ref _client,
                _container,  
				_client.UpdateEstablishmentAndThirdParty,
            	new Request<EstablishmentDataContract> { DataContract = request }, 
				true
            );  

            // Post-call session check, returning null.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a ExternalProviderConfigurationDataContract using IPharmacyCdmService.UpdateExternalProviderConfiguration
        /// </summary>
        ///<returns>return value of UpdateExternalProviderConfiguration method</returns>
		public System.Guid UpdateExternalProviderConfiguration(ExternalProviderConfigurationDataContract request)
		{
			// External provider configuration updates are skipped while inactive.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Reply read through DataContractBase, as in the other Guid-returning updates.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ExternalProviderConfigurationDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateExternalProviderConfiguration,
            	new Request<ExternalProviderConfigurationDataContract> { DataContract = request }, 
				true
            );  

            // The default Guid is returned when the context ended during the call.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a System.Guid from a HealthProfessionalLicenseDataContract using IPharmacyCdmService.UpdateHealthProfessionalLicense
        /// </summary>
        ///<returns>return value of UpdateHealthProfessionalLicense method</returns>
		public System.Guid UpdateHealthProfessionalLicense(HealthProfessionalLicenseDataContract request)
		{
			// License updates need an active session to be sent.
			if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Only the UniqueId of the DataContractBase reply is returned for the license.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<HealthProfessionalLicenseDataContract>, Response<DataContractBase>>
			(	 
				ref _client,
                _container,  
				_client.UpdateHealthProfessionalLicense,
            	new Request<HealthProfessionalLicenseDataContract> { DataContract = request }, 
				true
            );  

            // Drops the license identifier if the session ended in flight.
            if (!_userContextSensitive.IsActive)
			{
				return default(System.Guid);
			}

			return response.DataContract.UniqueId; 
        }
		

		/// <summary>
        /// Constructs a HealthProfessionalThirdPartyDataContract from a HealthProfessionalThirdPartyDataContract using IPharmacyCdmService.UpdateHealthProfessionalThirdParty
        /// </summary>
        ///<returns>return value of UpdateHealthProfessionalThirdParty method</returns>
		public HealthProfessionalThirdPartyDataContract UpdateHealthProfessionalThirdParty(HealthProfessionalThirdPartyDataContract request)
		{
			// Returns null before contacting the service when inactive.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Request and reply are both HealthProfessionalThirdPartyDataContract; the caller
            // receives the reply's instance.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<HealthProfessionalThirdPartyDataContract>, Response<HealthProfessionalThirdPartyDataContract>>
			(	 
				ref _client,
                _container,  
				_client.UpdateHealthProfessionalThirdParty,
            	new Request<HealthProfessionalThirdPartyDataContract> { DataContract = request }, 
				true
            );  

            // Result discarded on a session that ended mid-call.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return response.DataContract; 
        }
		

		/// <summary>
        /// Constructs a HealthProfessionalDataContract from a HealthProfessionalDataContract using IPharmacyCdmService.UpdateHealthProfessionalWithThirdParty
        /// </summary>
        ///<returns>return value of UpdateHealthProfessionalWithThirdParty method</returns>
		public HealthProfessionalDataContract UpdateHealthProfessionalWithThirdParty(HealthProfessionalDataContract request)
		{
			// Gate for the combined health professional and third party update.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Uses the UpdateHealthProfessionalWithThirdParty operation, with
            // HealthProfessionalDataContract on both sides.
            var response = ServiceRepair<IPharmacyCdmService>.Execute<Request<HealthProfessionalDataContract>, Response<HealthProfessionalDataContract>>
			(	 
				ref _client,
                _container,  
				_client.UpdateHealthProfessionalWithThirdParty,
            	new Request<HealthProfessionalDataContract> { DataContract = request }, 
				true
            );  

            // Last post-call check; the update may have been applied even though null is returned.
            if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			// Returns the health professional contract from the service reply.
			return response.DataContract; 
        }
		

    }

}
