/*
 * Forwards read requests for medical conditions, packs, pack configurations, parameters, pharmacy
 * link networks, prices and pricing grids to an ICdmService client, and returns the DataContract
 * payload of each response. Every method follows the same sequence: check
 * _userContextSensitive.IsActive, pass _client and _container by reference to
 * ServiceRepair.AutoRepair, call the matching service operation through ServiceRepair.Execute
 * inside a Request wrapper, then check IsActive again. All methods share the fields _client,
 * _container and _userContextSensitive. Because _client is passed by reference, the repair and
 * execute helpers can replace the instance that later calls use. An inactive context gives null at
 * either check.
 */
using Infrastructure.Cache;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;

using System;
using System.Net.Http;
using Infrastructure.DataContract;
using CDM = Infrastructure.DataContract.CDM;

namespace Infrastructure.Proxy
{
	public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
///<summary>
///ReadMedicalCondition
///</summary>
 public CDM.MedicalConditionDataContract ReadMedicalCondition( Guid uniqueId )
		{
			// The early check returns null before _client is touched, so an inactive context never
			// triggers a repair or a service call.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			// This must run before the Execute arguments are built. C# evaluates
			// _client.ReadMedicalCondition only after AutoRepair returns, so the delegate binds to
			// whatever instance AutoRepair left in _client.
			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// Reads by identifier wrap the Guid in a new DataContractBase with only UniqueId set.
			// The wrapper type has to match the parameter type of the service operation the
			// delegate names.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadMedicalCondition,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			// The second check covers a context that becomes inactive while the call is in flight.
			// The received payload is then dropped and null is returned, the same result as the
			// early exit.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			// Only the payload is handed back; the rest of the response object is not exposed to
			// callers.
			return response.DataContract;
		}
///<summary>
///ReadPack
///</summary>
 public CDM.PackDataContract ReadPack( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			// The sequence is the same as in ReadMedicalCondition. Keeping AutoRepair ahead of the
			// delegate argument matters here too, for the same binding reason.
			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPack,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackByCriteria
///</summary>
 public CDM.PackDataContract[] ReadPackByCriteria( CDM.ReadPackByCriteriaDataContract request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The criteria contract is placed in the request unchanged. If request is null, a
			// Request whose DataContract is null is sent; this client adds no validation of its
			// own.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackByCriteria,
				new Request<CDM.ReadPackByCriteriaDataContract>
				    {
					    DataContract =
						    request
				    } );
			// For array results, null here means the context went inactive, not that no packs
			// matched. Callers cannot tell that apart from a null array returned by the service.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackConfiguration
///</summary>
 public CDM.PackConfigurationDataContract ReadPackConfiguration( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// Like ReadPack, this wraps the id in DataContractBase. The ByPackUniqueId variants
			// below send a bare Guid instead.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackConfiguration,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackConfigurationByPackUniqueId
///</summary>
 public CDM.PackConfigurationDataContract ReadPackConfigurationByPackUniqueId( Guid request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The Guid is sent unwrapped as Request<Guid> rather than inside a DataContractBase,
			// so the Request type must stay Request<Guid> to match this operation's signature.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackConfigurationByPackUniqueId,
				new Request<Guid>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackConfigurationByPackUniqueIdOrDefault
///</summary>
 public CDM.PackConfigurationDataContract ReadPackConfigurationByPackUniqueIdOrDefault( Guid request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The request shape is identical to ReadPackConfigurationByPackUniqueId. The two
			// methods differ only in which service operation the delegate targets, so any fallback
			// behaviour happens in the service, not in this client.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackConfigurationByPackUniqueIdOrDefault,
				new Request<Guid>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackPrescriptionUnitInformations
///</summary>
 public CDM.ReadPackPrescriptionUnitInformationsDataContract ReadPackPrescriptionUnitInformations( Guid request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// This also sends a bare Guid. The result is a dedicated contract type rather than an
			// array.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackPrescriptionUnitInformations,
				new Request<Guid>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackSize
///</summary>
 public CDM.PackSizeDataContract ReadPackSize( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The usual DataContractBase wrapping applies, with UniqueId taken from the argument
			// and no other field set.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackSize,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackThirdPartyCoverage
///</summary>
 public CDM.PackThirdPartyCoverageDataContract ReadPackThirdPartyCoverage( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The Execute call receives the delegate, the container and the request. The request
			// object is built fresh for each call and is not cached or reused.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackThirdPartyCoverage,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPackUnit
///</summary>
 public CDM.PackUnitDataContract ReadPackUnit( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// This follows the same repair-then-execute order as the methods above.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPackUnit,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPacksInformations
///</summary>
 public CDM.PacksInformationsDataContract ReadPacksInformations( CDM.ReadPacksInformationsDataContract request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The criteria contract passes through unchanged, exactly as in ReadPackByCriteria.
			// Only the operation and the result type differ.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPacksInformations,
				new Request<CDM.ReadPacksInformationsDataContract>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadParameter
///</summary>
 public CDM.ParameterDataContract ReadParameter( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// DataContractBase carries the identifier, matching the other single-item reads.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadParameter,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadParameterByProperty
///</summary>
 public CDM.ParameterDataContract ReadParameterByProperty( Guid request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// A bare Guid is sent in Request<Guid>. The method name alone does not show what the
			// Guid refers to, so check the service operation before changing the request type.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadParameterByProperty,
				new Request<Guid>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPharmacyLinkNetwork
///</summary>
 public CDM.PharmacyLinkNetworkDataContract ReadPharmacyLinkNetwork( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The usual wrapped-identifier read is used here.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPharmacyLinkNetwork,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPrice
///</summary>
 public CDM.PriceDataContract ReadPrice( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The single price read wraps its id. ReadPriceByType below sends a criteria contract
			// instead.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPrice,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPriceByQuantity
///</summary>
 public CDM.PriceByQuantityDataContract ReadPriceByQuantity( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The wrapping matches ReadPrice, but the operation returns a single
			// PriceByQuantityDataContract.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPriceByQuantity,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPriceByQuantityChildTenant
///</summary>
 public CDM.PriceByQuantityDataContract[] ReadPriceByQuantityChildTenant( Guid request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// A bare Guid in Request<Guid> returns an array of PriceByQuantityDataContract, unlike
			// ReadPriceByQuantity, which returns one item for a wrapped id.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPriceByQuantityChildTenant,
				new Request<Guid>
				    {
					    DataContract =
						    request
				    } );
			// As with the other array reads, null after this check cannot be told apart from a
			// null array coming back from the service.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPriceByType
///</summary>
 public CDM.PriceDataContract ReadPriceByType( CDM.ReadPriceByTypeDataContract request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The ReadPriceByTypeDataContract passes through unchanged and yields a single
			// PriceDataContract rather than an array.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPriceByType,
				new Request<CDM.ReadPriceByTypeDataContract>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingCostGridMeta
///</summary>
 public CDM.Meta.PricingCostGridMetaDataContract ReadPricingCostGridMeta( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// Grid-meta reads return types from the CDM.Meta namespace. The request is still the
			// plain DataContractBase wrapper.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingCostGridMeta,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingDaysSupplyGridMeta
///</summary>
 public CDM.Meta.PricingDaysSupplyGridMetaDataContract ReadPricingDaysSupplyGridMeta( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// This grid-meta read is identical in shape to ReadPricingCostGridMeta; only the
			// operation and the result type change.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingDaysSupplyGridMeta,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingFixedGridMeta
///</summary>
 public CDM.Meta.PricingFixedGridMetaDataContract ReadPricingFixedGridMeta( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// This one also matches the other grid-meta reads.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingFixedGridMeta,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingGrid
///</summary>
 public CDM.PricingGridDataContract ReadPricingGrid( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// It reads a pricing grid by identifier. ReadPricingGridByPath below returns the same
			// contract type from a string key.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingGrid,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingGridByPath
///</summary>
 public CDM.PricingGridDataContract ReadPricingGridByPath( string request )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// The path string is sent unchanged in Request<string>. No trimming, normalisation or
			// null check happens in this client, so the service receives it exactly as passed.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingGridByPath,
				new Request<string>
				    {
					    DataContract =
						    request
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			return response.DataContract;
		}
///<summary>
///ReadPricingMixedGridMeta
///</summary>
 public CDM.Meta.PricingMixedGridMetaDataContract ReadPricingMixedGridMeta( Guid uniqueId )
		{
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			ServiceRepair<ICdmService>.AutoRepair( ref _client, _container );
			// This is the last grid-meta read and uses the same wrapped-identifier request.
			var response = ServiceRepair<ICdmService>.Execute( ref _client,
				_container,
				_client.ReadPricingMixedGridMeta,
				new Request<DataContractBase>
				    {
					    DataContract =
						    new DataContractBase { UniqueId = uniqueId }
				    } );
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}
			// As in every method here, a payload is returned only when the context was active both
			// before and after the call.
			return response.DataContract;
		}
}
}
