/*
 * Forwards CDM read requests to an ICdmService client, with one public method per remote operation
 * and every method following the same four steps. Each method first returns null (0 for
 * ReadMarkup) when _userContextSensitive is not active. Otherwise it passes the shared _client
 * field and _container to ServiceRepair<ICdmService>.AutoRepair, runs the remote operation through
 * ServiceRepair<ICdmService>.Execute inside a Request<T> envelope, checks the user context again,
 * and unwraps response.DataContract. Both helpers receive _client by reference, so after either
 * call the field shared by all these methods may hold a different instance.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
	public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		/// <summary>
		/// Returns special programs for the ids in request. The GuidListDataContract goes to the
		/// service untouched inside the Request envelope, so the order and count of the returned
		/// array are whatever the service sends back.
		/// </summary>
		public SpecialProgramDataContract[] ReadListOfSpecialPrograms(GuidListDataContract request)
		{
			// An inactive user context ends the method before any repair or remote work, and the
			// caller gets null.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			// This runs before the call below is built. The method group
			// _client.ReadListOfSpecialPrograms binds to whatever instance _client holds when that
			// argument is evaluated, so a replacement made here is the one the delegate targets.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			// C# evaluates arguments left to right. The field goes in by reference, and the
			// delegate captures the _client value current at this point.
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfSpecialPrograms, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			// The context can turn inactive while the remote call is in flight. The response is
			// then dropped and null returned, the same value a caller gets when the context was
			// inactive from the start.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			// Only the payload leaves this class. A null payload from the service also reaches the
			// caller as null, so null here does not by itself mean the context was inactive.
			return response.DataContract;
		}
		
		/// <summary>
		/// Reads suppliers by id using the same guard, AutoRepair, Execute, guard and unwrap
		/// sequence, with the GuidListDataContract forwarded unchanged.
		/// </summary>
		public SupplierDataContract[] ReadListOfSuppliers(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfSuppliers, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for task progression data records. The request id list is passed through
		/// without filtering or deduplication in this method.
		/// </summary>
		public TaskProgressionDataDataContract[] ReadListOfTaskProgressionDatas(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTaskProgressionDatas, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for task progression details, returning the service's array or null when
		/// the context is inactive before or after the call.
		/// </summary>
		public TaskProgressionDetailDataContract[] ReadListOfTaskProgressionDetails(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTaskProgressionDetails, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for task progressions themselves, which are distinct from the data and
		/// detail reads above.
		/// </summary>
		public TaskProgressionDataContract[] ReadListOfTaskProgressions(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTaskProgressions, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for tenant third-party configurations keyed by the ids in request.
		/// </summary>
		public TenantThirdPartyConfigurationDataContract[] ReadListOfTenantThirdPartyConfigurations(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTenantThirdPartyConfigurations, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		public TenantTypeDataContract[] ReadListOfTenantTypes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTenantTypes, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for tenants. An empty or null id list is still sent to the service,
		/// because nothing here inspects it.
		/// </summary>
		public TenantDataContract[] ReadListOfTenants(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfTenants, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		public ThirdPartyDataContract[] ReadListOfThirdParties(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfThirdParties, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		public ThirdPartySpecialConsiderationDataContract[] ReadListOfThirdPartySpecialConsiderations(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfThirdPartySpecialConsiderations, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		public ThirdPartySupplierDataContract[] ReadListOfThirdPartySuppliers(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfThirdPartySuppliers, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same sequence for warning codes.
		/// </summary>
		public WarningCodeDataContract[] ReadListOfWarningCodes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfWarningCodes, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		public WorkStationDataContract[] ReadListOfWorkStations(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListOfWorkStations, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Reads product groups by id. Its name omits "Of", but the flow matches the ReadListOf
		/// methods.
		/// </summary>
		public ProductsGroupDataContract[] ReadListProductsGroup(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListProductsGroup, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Same as ReadListProductsGroup, but for group packs.
		/// </summary>
		public ProductsGroupPackDataContract[] ReadListProductsGroupPack(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadListProductsGroupPack, new Request<GuidListDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Builds a fresh DataContractBase that carries only uniqueId, so the service receives the
		/// id with no other field set. Guid.Empty is sent as is, because no check happens here.
		/// </summary>
		public ManufacturerDataContract ReadManufacturer(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			// The Request wraps the newly built DataContractBase rather than a caller-supplied
			// object, so the caller never shares that instance with the service call.
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadManufacturer, new Request<DataContractBase>
				{
					DataContract = new DataContractBase
					{
						UniqueId = uniqueId
					}
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}

		/// <summary>
		/// Unlike the ReadListOf methods, the ids travel as a bare Guid[] inside
		/// Request&lt;Guid[]&gt;, and the result is an array of SpecialConsiderationDataContract.
		/// </summary>
		public SpecialConsiderationDataContract[] ReadMany(Guid[] request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMany, new Request<Guid[]>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Uses the same single-id wrapping as ReadManufacturer and returns one
		/// MappingDataContract, or null when the context is inactive before or after the call.
		/// </summary>
		public MappingDataContract ReadMapping(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMapping, new Request<DataContractBase>
				{
					DataContract = new DataContractBase
					{
						UniqueId = uniqueId
					}
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}

		/// <summary>
		/// Takes a ReadMappingDataContract instead of a bare id and passes it along unchanged. It
		/// returns one MappingDataContract through the same guarded sequence.
		/// </summary>
		public MappingDataContract ReadMappingAndChild(ReadMappingDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMappingAndChild, new Request<ReadMappingDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// Forwards the dashboard request object as given and returns a single
		/// MappingDashboardDataContract.
		/// </summary>
		public MappingDashboardDataContract ReadMappingDashboard(ReadMappingDashboardDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMappingDashboard, new Request<ReadMappingDashboardDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}

		/// <summary>
		/// Wraps uniqueId in a new DataContractBase, as ReadManufacturer and ReadMapping do, and
		/// returns one MappingTargetDataContract.
		/// </summary>
		public MappingTargetDataContract ReadMappingTarget(Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMappingTarget, new Request<DataContractBase>
				{
					DataContract = new DataContractBase
					{
						UniqueId = uniqueId
					}
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}

		/// <summary>
		/// Returns a List&lt;MappingTargetDataContract&gt; rather than an array. Null still stands
		/// for an inactive context on either check, or a null payload from the service.
		/// </summary>
		public List<MappingTargetDataContract> ReadMappingTargetsByReference(ReadMappingTargetsByReferenceDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMappingTargetsByReference, new Request<ReadMappingTargetsByReferenceDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			
			return response.DataContract;
		}
		
		/// <summary>
		/// The result is a decimal value type, so the inactive-context paths return 0 instead of
		/// null.
		/// </summary>
		public decimal ReadMarkup(ReadMarkupDataContract request)
		{
			if (!_userContextSensitive.IsActive)
			{
				// A 0 returned here cannot be told apart from a markup of 0 computed by the
				// service.
				return 0;
			}
			
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			
			var response = ServiceRepair<ICdmService>.Execute(
				ref _client, _container, _client.ReadMarkup, new Request<ReadMarkupDataContract>
				{
					DataContract = request
				}, true);
			
			if (!_userContextSensitive.IsActive)
			{
				// Reaching this point means a markup value came back from the service, but it is
				// discarded and replaced by 0 because the context went inactive during the call.
				return 0;
			}
			
			// The payload is returned directly as the decimal markup, with no rounding or scaling
			// applied in this method.
			return response.DataContract;
		}
	}
}
