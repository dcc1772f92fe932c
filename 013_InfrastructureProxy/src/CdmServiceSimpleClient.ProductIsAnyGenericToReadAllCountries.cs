/*
 * Passes calls to the ICdmService contract through a shared client field and puts a user-context
 * check around every request. Each method first returns a default (false or null) when
 * _userContextSensitive.IsActive is false. It then passes _client and _container by reference to
 * ServiceRepair.AutoRepair. Next it hands a bound service operation and a wrapped request to
 * ServiceRepair.Execute. Raw Guids go into the generic Request envelope directly, uniqueId
 * parameters become a DataContractBase carrying only UniqueId, and parameterless reads send a new
 * EmptyDataContract. The check is repeated after the call, so a context that went inactive during
 * the call yields the default instead of the payload.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
	public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, Infrastructure.Interface.IEndPointAddress, Infrastructure.Common.Context.ISimpleClientUpdatableUserContext
	{
		/// <summary>
		/// Sends the Guid unwrapped as the request's DataContract and returns the service's boolean
		/// answer. A false result can mean a real negative answer or an inactive user context,
		/// since both paths end in false.
		/// </summary>
		public bool ProductIsAnyGeneric(System.Guid request)
		{
			// Checked before any client work, so an inactive context never triggers a repair
			// attempt or a service call. The same early exit opens every method below.
			if (!_userContextSensitive.IsActive) return false;
			// The client field is passed by reference, so this call may leave _client pointing at
			// a different instance. It must run before the next line reads the method group,
			// because that read binds to whatever _client holds at that moment.
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			// Arguments are evaluated left to right. _client.ProductIsAnyGeneric becomes a
			// delegate bound to the current _client before Execute runs, and Execute also receives
			// _client by reference, alongside _container and the Request envelope.
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ProductIsAnyGeneric, new Infrastructure.DataContract.Message.Request<System.Guid>{DataContract = request}, true);
			// Checked again after the round trip. If the context was deactivated while the call
			// was in flight, the response is dropped and false is returned, so callers never get
			// results fetched for a context that is no longer active.
			if (!_userContextSensitive.IsActive) return false;
			// Only the payload leaves the method; the response envelope itself is never returned.
			return response.DataContract;
		}
		/// <summary>
		/// Passes the caller's IsGenericChangeAllowedDataContract through unchanged, with no null
		/// or field check here. An inactive context returns false, the same value as a refused
		/// change.
		/// </summary>
		public bool ProductIsGenericChangeAllowed(Infrastructure.DataContract.CDM.IsGenericChangeAllowedDataContract request)
		{
			if (!_userContextSensitive.IsActive) return false;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ProductIsGenericChangeAllowed, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.IsGenericChangeAllowedDataContract>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return false;
			return response.DataContract;
		}
		/// <summary>
		/// Reads one configuration by id. The Guid is wrapped in a new DataContractBase whose only
		/// assigned member is UniqueId, and null is returned on an inactive context.
		/// </summary>
		public Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract ReadAdjudicatorConfiguration(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAdjudicatorConfiguration, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>{DataContract = new Infrastructure.DataContract.DataContractBase{UniqueId = uniqueId}}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Follows the same pattern of passing the id inside a DataContractBase, for a single
		/// administration route. A null result can come from an inactive context or from a null
		/// payload.
		/// </summary>
		public Infrastructure.DataContract.CDM.AdministrationRouteDataContract ReadAdministrationRoute(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAdministrationRoute, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>{DataContract = new Infrastructure.DataContract.DataContractBase{UniqueId = uniqueId}}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Parameterless read: a new EmptyDataContract is created on each call, so the Request
		/// envelope always carries a non-null DataContract even though there is no input.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundRecipeDataContract[] ReadAllActiveCompoundRecipes()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllActiveCompoundRecipes, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Sends the same empty request as ReadAllActiveCompoundRecipes but binds the Light
		/// operation. It returns CompoundRecipeResponseDataContract items rather than
		/// CompoundRecipeDataContract ones.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundRecipeResponseDataContract[] ReadAllActiveCompoundRecipesLight()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllActiveCompoundRecipesLight, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Unlike the single-item ReadAdjudicatorConfiguration, this passes the Guid raw in
		/// Request&lt;Guid&gt; rather than inside a DataContractBase. The two adjudicator reads
		/// therefore use different request shapes for their id.
		/// </summary>
		public Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[] ReadAllAdjudicatorConfigurations(System.Guid request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllAdjudicatorConfigurations, new Infrastructure.DataContract.Message.Request<System.Guid>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Empty-request read that returns an array. Null also covers the inactive-context case, so
		/// callers need a null check before iterating.
		/// </summary>
		public Infrastructure.DataContract.CDM.AllergenTypeDataContract[] ReadAllAllergenTypes()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllAllergenTypes, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Same empty-request shape. Only the bound operation and the element type differ from the
		/// read above.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationNodeDataContract[] ReadAllApplicationNodes()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllApplicationNodes, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// The tenant id goes in raw as Request&lt;Guid&gt;, and the user array comes back as the
		/// service returned it.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationUserDataContract[] ReadAllApplicationUsersByTenant(System.Guid request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllApplicationUsersByTenant, new Infrastructure.DataContract.Message.Request<System.Guid>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		public Infrastructure.DataContract.CDM.AppointmentTypeDataContract[] ReadAllAppointmentTypes()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllAppointmentTypes, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Declared as IEnumerable rather than an array, but it still returns null when the context
		/// is inactive. Enumerating the result without a null check can therefore throw.
		/// </summary>
		public IEnumerable<Infrastructure.DataContract.CDM.RoleDataContract> ReadAllAssignableRoles()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllAssignableRoles, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Wraps the id in a DataContractBase like the single-item reads, yet returns an array of
		/// tenants.
		/// </summary>
		public Infrastructure.DataContract.CDM.TenantDataContract[] ReadAllAvalaibleTenantParents(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllAvalaibleTenantParents, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>{DataContract = new Infrastructure.DataContract.DataContractBase{UniqueId = uniqueId}}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// The request body is an EmptyDataContract, so no argument from this method picks which
		/// user's role access is returned. The IEnumerable result may be null.
		/// </summary>
		public IEnumerable<Infrastructure.DataContract.CDM.RoleAccessDataContract> ReadAllByCurrentApplicationUser()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllByCurrentApplicationUser, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Forwards the caller's filter contract unchanged and returns the service's result array,
		/// or null when the context is inactive.
		/// </summary>
		public Infrastructure.DataContract.CDM.ReadAllByProductCategoriesResultDataContract[] ReadAllByProductCategories(Infrastructure.DataContract.CDM.ReadAllByProductCategoriesDataContract request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllByProductCategories, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllByProductCategoriesDataContract>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Passes the Guid raw in Request&lt;Guid&gt;, like ReadAllApplicationUsersByTenant.
		/// </summary>
		public Infrastructure.DataContract.CDM.CardBeneficiaryDataContract[] ReadAllCardBeneficiary(System.Guid request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCardBeneficiary, new Infrastructure.DataContract.Message.Request<System.Guid>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// The ReadAllCardDataContract filter is passed through as-is. Any check on its contents
		/// happens beyond this method.
		/// </summary>
		public Infrastructure.DataContract.CDM.CardDataContract[] ReadAllCards(Infrastructure.DataContract.CDM.ReadAllCardDataContract request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCards, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllCardDataContract>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Empty-request read. The pattern is identical to the other parameterless reads; only the
		/// bound operation differs.
		/// </summary>
		public Infrastructure.DataContract.CDM.ChainDataContract[] ReadAllChains()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllChains, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Passes the Guid raw as Request&lt;Guid&gt; rather than in a DataContractBase. The same
		/// id must therefore be supplied differently here than to ReadAllConfigurationsForDevice.
		/// </summary>
		public Infrastructure.DataContract.CDM.CodesetDataContract[] ReadAllCodeset(System.Guid request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCodeset, new Infrastructure.DataContract.Message.Request<System.Guid>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Parameterless read of codeset third parties, using a new EmptyDataContract on each call.
		/// </summary>
		public Infrastructure.DataContract.CDM.CodesetThirdPartyDataContract[] ReadAllCodesetThirdParties()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCodesetThirdParties, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Same request and element type as ReadAllActiveCompoundRecipes. The method bodies differ
		/// only in which service operation the delegate binds, so any filtering difference is
		/// decided by the service.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundRecipeDataContract[] ReadAllCompoundRecipes()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCompoundRecipes, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Takes a ReadAllConfigurationsDataContract filter, while the device variant below takes
		/// only an id. Both return ConfigurationDataContract arrays.
		/// </summary>
		public Infrastructure.DataContract.CDM.ConfigurationDataContract[] ReadAllConfigurations(Infrastructure.DataContract.CDM.ReadAllConfigurationsDataContract request)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllConfigurations, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.CDM.ReadAllConfigurationsDataContract>{DataContract = request}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Wraps the device id in a DataContractBase with only UniqueId set, then calls the
		/// device-specific operation.
		/// </summary>
		public Infrastructure.DataContract.CDM.ConfigurationDataContract[] ReadAllConfigurationsForDevice(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllConfigurationsForDevice, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>{DataContract = new Infrastructure.DataContract.DataContractBase{UniqueId = uniqueId}}, true);
			if (!_userContextSensitive.IsActive) return null;
			return response.DataContract;
		}
		/// <summary>
		/// Parameterless read of all countries, following the same check, repair, execute and
		/// recheck sequence as every method above.
		/// </summary>
		public Infrastructure.DataContract.CDM.CountryDataContract[] ReadAllCountries()
		{
			if (!_userContextSensitive.IsActive) return null;
			ServiceRepair<Interface.ICdmService>.AutoRepair(ref _client, _container, false);
			var response = ServiceRepair<Interface.ICdmService>.Execute(ref _client, _container, _client.ReadAllCountries, new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>{DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()}, true);
			if (!_userContextSensitive.IsActive) return null;
			// The payload is returned as is, with no copy or null replacement. An empty array from
			// the service stays empty, and a null stays null.
			return response.DataContract;
		}
	}
}
