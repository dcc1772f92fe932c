using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Session;
using Infrastructure.Interface;
using Unity;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient
    {
        #region Methodes

        		/// <summary>
		/// Reads a ClinicalServiceSubTypeClaim by using the ProfessionalServiceSubtype.
		/// </summary>
		/// <param name="request">Request is ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract.</param>
		/// <returns>Returns ClinicalServiceSubTypeClaimDataContract.</returns>
		public ClinicalServiceSubTypeClaimDataContract ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract request)
		{
			// The session is checked before anything touches the channel, so no repair and no
			// service call happen for a user whose session is not active. Callers must treat null
			// as "no active session" as well as "nothing found", because this method gives the
			// same answer for both.
			if (!_userContextSensitive.IsActive)
				return null;
			// The channel is repaired before the call, and it is passed by reference so a rebuilt
			// client replaces the stored one for every later method on this proxy.
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// Execute also takes the client by reference and the container, so it may replace
			// _client again during the call. The request wraps the caller's data contract
			// unchanged. Null is not checked here, so any null handling is left to the service.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype, new Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract> { DataContract = request });
			// The session is checked again because it can end while the service call is in
			// progress. Any result received after that is thrown away, so data is never handed to
			// a session that is no longer active.
			if (!_userContextSensitive.IsActive)
				return null;
			// Only the payload is returned. The Request and response wrappers are never exposed to
			// callers of this proxy.
			return result.DataContract;
		}

		/// <summary>
		/// Reads the ClinicalServiceSubTypes by using the Clinical Service Ids.
		/// </summary>
		/// <param name="request">Request is ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract.</param>
		/// <returns>Returns ClinicalServiceSubTypeDataContract.</returns>
		public IEnumerable<ClinicalServiceSubTypeDataContract> ReadClinicalServiceSubTypesByClinicalServiceIds(ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract request)
		{
			// The same guard as the other reads applies here. An inactive session returns null,
			// not an empty sequence, so callers that enumerate the result must check for null
			// first.
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadClinicalServiceSubTypesByClinicalServiceIds, new Request<ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract> { DataContract = request });
			// A result that arrives after the session has ended is dropped, and the caller gets
			// null.
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a codeset using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the codeset.</param>
		/// <returns>Returns CodesetDataContract.</returns>
		public CodesetDataContract ReadCodeset(Guid uniqueId)
		{
			// An inactive session gives null before the id is even wrapped, so Guid.Empty and
			// valid ids act the same until this check passes.
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The service takes a DataContractBase for lookups by id, so only UniqueId is set. The
			// other members keep their default values.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCodeset, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}
        /// <summary>
        /// Reads codeset with the provided parameter
        /// </summary>
        /// <param name="request">ReadCodesetFromReferenceDataContract</param>
        /// <returns>CodesetDataContract[]</returns>
        public CodesetDataContract[] ReadCodesetFromCodeSystem(ReadCodesetFromReferenceDataContract request)
        {
            // Both ReadCodesetFromCodeSystem and ReadCodesetFromReference take
            // ReadCodesetFromReferenceDataContract. The service operation that is called decides
            // how the same request is read.
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCodesetFromCodeSystem, new Request<ReadCodesetFromReferenceDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads a codeset using its reference UniqueId.
        /// </summary>
        /// <param name="request">Request is ReadCodesetFromReferenceDataContract.</param>
        /// <returns>Returns CodesetDataContract[].</returns>
        public CodesetDataContract[] ReadCodesetFromReference(ReadCodesetFromReferenceDataContract request)
		{
			// The guard order is the same as in every read: check the session, repair the channel,
			// call the service, check the session again.
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCodesetFromReference, new Request<ReadCodesetFromReferenceDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

        /// <summary>
        /// Reads codeset with the provided parameter
        /// </summary>
        /// <param name="request">ReadCodesetFromReferencesDataContract</param>
        /// <returns>Dictionary of CodesetDataContract[] by reference UniqueId</returns>
        public Dictionary<Guid, CodesetDataContract[]> ReadCodesetFromReferences(ReadCodesetFromReferencesDataContract request)
		{
			// The result is keyed by reference UniqueId. Null from this method means the session
			// is inactive, or the service itself sent null, not an empty dictionary.
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCodesetFromReferences, new Request<ReadCodesetFromReferencesDataContract> { DataContract = request });
			// If the session ends during the call, the whole dictionary is discarded rather than
			// returned in part.
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

        /// <summary>
        /// Reads codeset with the provided parameter
        /// </summary>
        /// <param name="request">ReadCodesetFromThirdPartyDataContract</param>
        /// <returns>CodesetDataContract[]</returns>
        public CodesetDataContract[] ReadCodesetFromSource(ReadCodesetFromThirdPartyDataContract request)
		{
			// This is the only read that takes ReadCodesetFromThirdPartyDataContract, which is
			// passed through unchanged.
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCodesetFromSource, new Request<ReadCodesetFromThirdPartyDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a CommunicationResponseCode by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the communication response code.</param>
		/// <returns>Returns CommunicationResponseCodeDataContract.</returns>
		public CommunicationResponseCodeDataContract ReadCommunicationResponseCode(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The communication response code is looked up through a DataContractBase that carries
			// only the id.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCommunicationResponseCode, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a compounded recipe by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the compound recipe.</param>
		/// <returns>Returns CompoundRecipeDataContract.</returns>
		public CompoundRecipeDataContract ReadCompoundRecipe(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// Only the recipe is looked up by id here. ReadCompoundRecipeWithIngredients uses its
			// own request contract instead.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipe, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a compound recipe ingredient by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the compound recipe ingredient.</param>
		/// <returns>Returns CompoundRecipeIngredientDataContract.</returns>
		public CompoundRecipeIngredientDataContract ReadCompoundRecipeIngredient(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The ingredient is looked up by its own id, not by the id of the recipe it belongs
			// to.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipeIngredient, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a compound recipe with ingredients.
		/// </summary>
		/// <param name="request">Request is ReadCompoundRecipeWithIngredientsDataContract.</param>
		/// <returns>Returns CompoundRecipeDataContract.</returns>
		public CompoundRecipeDataContract ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The contents of the request decide what the service includes. This proxy passes the
			// request through without changing it.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundRecipeWithIngredients, new Request<ReadCompoundRecipeWithIngredientsDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a compounding detail by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the compounding detail.</param>
		/// <returns>Returns CompoundingDetailDataContract.</returns>
		public CompoundingDetailDataContract ReadCompoundingDetail(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The compounding detail is looked up through a DataContractBase that carries only the
			// id.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundingDetail, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads compounding infos.
		/// </summary>
		/// <param name="request">Request is ReadCompoundingInfosDataContract.</param>
		/// <returns>Returns ReadCompoundingInfosResultDataContract.</returns>
		public ReadCompoundingInfosResultDataContract ReadCompoundingInfos(ReadCompoundingInfosDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The service returns a result contract, not an array. A null caused by an inactive
			// session looks the same as a null sent by the service.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundingInfos, new Request<ReadCompoundingInfosDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a compounding type by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the compounding type.</param>
		/// <returns>Returns CompoundingTypeDataContract.</returns>
		public CompoundingTypeDataContract ReadCompoundingType(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The compounding type is looked up through a DataContractBase that carries only the
			// id.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadCompoundingType, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

        /// <summary>
        /// Reads the configuration of the specified configuration definition
        /// </summary>
        /// <param name="request">ReadConfigurationDataContract</param>
        /// <returns>ConfigurationDataContract</returns>
        public ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            // ReadConfiguration returns one ConfigurationDataContract. ReadConfigurationCascade
            // and ReadConfigurations return collections for related requests.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadConfiguration, new Request<ReadConfigurationDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
		/// Reads the cascading configurations of the specified organization and definition.
		/// </summary>
		/// <param name="request">UniqueIds of respective Organization and ConfigurationDefinition</param>
		/// <returns>Returns ConfigurationDataContract[]</returns>
		public ConfigurationDataContract[] ReadConfigurationCascade(ReadConfigurationCascadeDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The service builds the cascade order in the returned array, and this proxy keeps
			// that order as it is.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadConfigurationCascade, new Request<ReadConfigurationCascadeDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

        /// <summary>
        /// Reads the configurations of the specified organization and definitions.
        /// </summary>
        /// <param name="request">UniqueIds of respective Organization and ConfigurationDefinition(s)</param>
        /// <returns>Returns ConfigurationsDataContract</returns>
        public ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
                return null;
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
            // Several definitions are read in a single round trip, which is cheaper than calling
            // ReadConfiguration once for each definition.
            var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadConfigurations, new Request<ReadConfigurationsDataContract> { DataContract = request });
            if (!_userContextSensitive.IsActive)
                return null;
            return result.DataContract;
        }

        /// <summary>
		/// Reads the connected users.
		/// </summary>
		/// <returns>Returns a list of ConnectedUserDataContract.</returns>
		public List<ConnectedUserDataContract> ReadConnectedUsers()
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// This operation has no input, but the Request wrapper still needs a payload, so a new
			// EmptyDataContract is sent.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadConnectedUsers, new Request<EmptyDataContract> { DataContract = new EmptyDataContract() });
			// The list of connected users is dropped if the session ended during the call, so an
			// inactive session never sees who is connected.
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads a consent form by using its UniqueId.
		/// </summary>
		/// <param name="uniqueId">UniqueId of the consent form.</param>
		/// <returns>Returns ConsentFormDataContract.</returns>
		public ConsentFormDataContract ReadConsentForm(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The consent form is looked up through a DataContractBase that carries only the id.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadConsentForm, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}

		/// <summary>
		/// Reads decoded sigs by using ReadDecodedSigDataContract information.
		/// </summary>
		/// <param name="request">Request is ReadDecodedSigDataContract.</param>
		/// <returns>Returns DecodedSigDataContract.</returns>
		public DecodedSigDataContract[] ReadDecodedSig(ReadDecodedSigDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The service may return several decoded sigs for one request, so the result is an
			// array.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDecodedSig, new Request<ReadDecodedSigDataContract> { DataContract = request });
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}
		/// <summary>
		/// Reads a default inventory by using a UniqueId.
		/// </summary>
		/// <param name="request">Request is Guid.</param>
		/// <returns>Returns InventoryDataContract.</returns>
		public InventoryDataContract ReadDefaultInventory(Guid? request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container);
			// The nullable Guid is sent as the payload just as it is given. A null id reaches the
			// service unchanged, and the service decides which inventory is the default.
			var result = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadDefaultInventory, new Request<Guid?> { DataContract = request });
			// The inventory is returned only while the session is still active after the call.
			if (!_userContextSensitive.IsActive)
				return null;
			return result.DataContract;
		}
		#endregion
	}
}
