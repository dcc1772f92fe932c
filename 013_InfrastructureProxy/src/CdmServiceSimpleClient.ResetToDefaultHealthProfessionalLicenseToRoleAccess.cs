/*
 * Sends reset-to-default requests for many kinds of records to a service channel, one method per
 * kind, each keyed only by a Guid. Each method follows the same four steps. It checks the shared
 * user context and asks ServiceRepair to repair the shared _client channel. It then runs the
 * matching operation through ServiceRepair.Execute with a request carrying just the id, and checks
 * the user context again before returning the UniqueId found in the response. The methods share
 * the instance fields _client, _container and _userContextSensitive. _client is passed by
 * reference to both ServiceRepair calls, so either call can replace the channel that later calls
 * on this object use.
 */
using System;
using System.ServiceModel;
using System.Net.Security;
using Unity;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Cache;
using Infrastructure.Common.Service;
using Infrastructure.Common.Context;
namespace Infrastructure.Proxy
{
    		/// <summary>
		/// This acts as a simple proxy to the WCF client channel.
		/// </summary>
		public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
		{
		/// <summary>
		/// Reset specified healthProfessionalLicense to default values.
		/// </summary>
		public System.Guid ResetToDefaultHealthProfessionalLicense(System.Guid uniqueId) { 
			// An inactive user context ends the call here with the default Guid, before any
			// channel work. Otherwise AutoRepair gets _client by reference, so it may swap in a
			// different channel before the request is sent.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The request wraps a fresh DataContractBase whose only set member is UniqueId. For an
            // id g, the service sees UniqueId g and every other member at its default. The
            // delegate argument picks which service operation Execute invokes.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultHealthProfessionalLicense,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The context is checked again after the call. If it went inactive while the request
			// was in flight, the reset has already been sent but the caller still gets the default
			// Guid. Otherwise the UniqueId from the response is returned, and a null response or
			// null DataContract throws NullReferenceException here.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified healthProfessionalRestriction to default values.
		/// </summary>
		public System.Guid ResetToDefaultHealthProfessionalRestriction(System.Guid uniqueId) { 
			// The guard must come before repair. Reversing the two would run channel repair even
			// for an inactive context.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Only the delegate differs from the other methods.
            // _client.ResetToDefaultHealthProfessionalRestriction decides which service operation
            // receives this request.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultHealthProfessionalRestriction,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The id returned is the one the service sends back, not the argument. The two match
			// only if the response carries the same UniqueId.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified healthProfessionalSpecialty to default values.
		/// </summary>
		public System.Guid ResetToDefaultHealthProfessionalSpecialty(System.Guid uniqueId) { 
			// When the context is inactive, no repair runs and no specialty request is built.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The generic arguments fix both message shapes, so the chosen operation must take
            // Request<DataContractBase> and return Response<DataContractBase>.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultHealthProfessionalSpecialty,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// A context that turned inactive during Execute overrides the response, and the
			// default Guid is returned even though the reset itself completed.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified pack to default values.
		/// </summary>
		public System.Guid ResetToDefaultPack(System.Guid uniqueId) { 
			// Pack resets take the same path: guard, then repair, then execute.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // A new request object is built on each call, so no request instance is shared between
            // calls.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPack,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// Example: for an id g with the context active at both checks, the caller receives
			// result.DataContract.UniqueId. If it is inactive at either check, the caller receives
			// the default Guid.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified packConfiguration to default values.
		/// </summary>
		public System.Guid ResetToDefaultPackConfiguration(System.Guid uniqueId) { 
			// Because the guard runs first, configuration resets do no channel work while the user
			// context is inactive.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Nothing in this method catches exceptions. Anything Execute throws reaches the
            // caller, and the second context check never runs.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPackConfiguration,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The response is only dereferenced after the second guard passes, so an inactive
			// context never reads result.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified packSize to default values.
		/// </summary>
		public System.Guid ResetToDefaultPackSize(System.Guid uniqueId) { 
			// AutoRepair is called on each active call, not only after an earlier failure, because
			// nothing here makes it conditional.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // uniqueId is the only input from the caller, and it goes into the request unchanged.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPackSize,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The exit mirrors the pack reset: the default Guid when inactive, the response id
			// otherwise.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified packThirdPartyCoverage to default values.
		/// </summary>
		public System.Guid ResetToDefaultPackThirdPartyCoverage(System.Guid uniqueId) { 
			// Coverage resets on packs use the same IsActive guard as the other resets.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPackThirdPartyCoverage,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The two guards read IsActive separately, so they can disagree when the context
			// changes during the call.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified price to default values.
		/// </summary>
		public System.Guid ResetToDefaultPrice(System.Guid uniqueId) { 
			// Because _client is passed by ref, a channel replaced during this call is the one
			// later resets on this instance use.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPrice,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The returned id is read from result.DataContract, not copied from uniqueId.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified pricingGrid to default values.
		/// </summary>
		public System.Guid ResetToDefaultPricingGrid(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Every operation here takes the same request shape. Pointing this delegate at another
            // operation would still compile, but would reset a different kind of record with the
            // same id.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPricingGrid,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// Keep both guards when editing, so inactive contexts keep yielding the default Guid
			// instead of a response value.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified pricingPolicy to default values.
		/// </summary>
		public System.Guid ResetToDefaultPricingPolicy(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // uniqueId is not checked here. Any Guid, the default one included, is forwarded to
            // the service as given.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultPricingPolicy,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified product to default values.
		/// </summary>
		public System.Guid ResetToDefaultProduct(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Calls on one instance share _client, so overlapping calls can each see a channel
            // that another call's repair replaced.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProduct,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// The product reset follows the same return rule: the response id if the context
			// stayed active, the default Guid if not.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productCategory to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductCategory(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductCategory,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// An inactive context raises no exception and sets no flag. The only signal is the
			// default Guid result.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productClassification to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductClassification(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Execute receives the container along with the channel reference, the same pair given
            // to AutoRepair just before.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductClassification,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productConfiguration to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductConfiguration(System.Guid uniqueId) { 
			// The configuration reset is skipped entirely, with no repair and no request, when the
			// user context is inactive.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductConfiguration,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productIdentifier to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductIdentifier(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The identifier reset sends the same one-field request shape, with only UniqueId set.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductIdentifier,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productImage to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductImage(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // As with the other resets, no request reaches the service for an image unless the
            // first guard passes.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductImage,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productIngredient to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductIngredient(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // Ingredient resets return whatever UniqueId the service places in the response's
            // DataContract.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductIngredient,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productSig to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductSig(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The delegate _client.ResetToDefaultProductSig is the only thing that makes this call
            // a Sig reset rather than one of the other resets.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductSig,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productThirdPartyCoverage to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductThirdPartyCoverage(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The request is built the same way as for pack coverage. Only the operation delegate
            // tells the two coverage resets apart.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductThirdPartyCoverage,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productThirdPartyProgram to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductThirdPartyProgram(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // If Execute throws, the caller receives the exception rather than the default Guid,
            // because only the context checks return early.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductThirdPartyProgram,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productThirdPartySpecialConsideration to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductThirdPartySpecialConsideration(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The id is passed through unchanged, so the service alone decides which special
            // consideration is affected.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductThirdPartySpecialConsideration,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified productWarningCode to default values.
		/// </summary>
		public System.Guid ResetToDefaultProductWarningCode(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The warning-code reset uses the same ref-passing of _client, so any channel
            // replacement here carries over to later calls.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultProductWarningCode,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified role to default values.
		/// </summary>
		public System.Guid ResetToDefaultRole(System.Guid uniqueId) { 
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The role reset sends the given id, and the result comes from the response after the
            // second context check.
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultRole,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		/// <summary>
		/// Reset specified roleAccess to default values.
		/// </summary>
		public System.Guid ResetToDefaultRoleAccess(System.Guid uniqueId) { 
			// The role-access reset opens with the same guard and AutoRepair call as the other
			// resets.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            Response<DataContractBase> result = ServiceRepair<ICdmService>.Execute<Request<DataContractBase>,Response<DataContractBase>>(
							  ref _client,
							  _container,
							  _client.ResetToDefaultRoleAccess,
							  new Request<DataContractBase>(){ DataContract = new DataContractBase() { UniqueId = uniqueId}},
							  true);
			// Returns the response's UniqueId when the context is still active. An inactive
			// context at this point discards the response and yields the default Guid.
			if (!_userContextSensitive.IsActive) { return new System.Guid(); }			return result.DataContract.UniqueId;		}

		}

}
