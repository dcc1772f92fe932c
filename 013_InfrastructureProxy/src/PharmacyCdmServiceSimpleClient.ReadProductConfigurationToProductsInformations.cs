/*
 * Forwards read requests for product data to a remote IPharmacyCdmService through the client field
 * _client, shared with the rest of the partial class. Every method here runs the same steps in
 * order: it returns null if _userContextSensitive is not active, calls ServiceRepair.AutoRepair on
 * _client, then sends the call through ServiceRepair.Execute with the argument wrapped in a
 * Request<T>. After the call it checks the user context a second time and returns the reply's
 * DataContract payload. Guid lookups go out either inside a DataContractBase carrying UniqueId or
 * as a bare Request<Guid>, depending on the service operation.
 */
using Infrastructure.Common.Service;
using Unity;
using System;
using Infrastructure.Interface;
using Infrastructure.Common.Context;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;

namespace Infrastructure.Proxy
{
	public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		/// <summary>
		/// Fetches one product configuration by its UniqueId and returns the reply's payload. This
		/// method is the pattern for every other method in the file, so any change to its steps
		/// likely belongs in all of them.
		/// </summary>
		public ProductConfigurationDataContract ReadProductConfiguration(Guid uniqueId) {
		        // Skips the remote call entirely when the user context is inactive, so no request
		        // goes out for a context that cannot use the answer.
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    // Runs before Execute so the call goes through a client the helper has been able to
		    // check. Because _client is passed by ref, the helper may assign a different client
		    // instance to the shared field.
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    // The Guid is not sent bare: it is placed in a new DataContractBase as UniqueId, which
		    // is the request shape this operation takes. The method group names the service
		    // operation that Execute invokes with the wrapped request.
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductConfiguration, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        // The context is checked again because it can stop being active while the remote
		        // call is running. In that case the reply is dropped and null is returned.
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        // Both inactive paths also return null, so a caller cannot tell "context inactive"
		        // apart from a reply whose payload is null.
		        return response.DataContract;

		} 

		/// <summary>
		/// Unlike ReadProductConfiguration, this sends the Guid itself as the payload of a
		/// Request&lt;Guid&gt; rather than inside a DataContractBase. This matches the different
		/// parameter type of that service operation.
		/// </summary>
		public ProductConfigurationDataContract ReadProductConfigurationByProductUniqueId(Guid request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductConfigurationByProductUniqueId, new Request<Guid> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// The caller's request object is passed straight into the Request wrapper. It is not
		/// checked or rebuilt here, so a null request is forwarded as a null payload. The result is
		/// an array of coverages, or null when the context is inactive before or after the call.
		/// </summary>
		public ProductCoverageDataContract[] ReadProductCoverages(ReadProductCoveragesDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductCoverages, new Request<ReadProductCoveragesDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Same gate, repair, execute and gate sequence as above. The caller-built
		/// ReadProductFileDataContract goes to the service unchanged.
		/// </summary>
		public ProductFileDataContract[] ReadProductFile(ReadProductFileDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductFile, new Request<ReadProductFileDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Looks up one identifier by UniqueId. As in ReadProductConfiguration, the Guid is wrapped
		/// in a DataContractBase.
		/// </summary>
		public ProductIdentifierDataContract ReadProductIdentifier(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductIdentifier, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Sends the product Guid bare in a Request&lt;Guid&gt;, as
		/// ReadProductConfigurationByProductUniqueId does, not wrapped in a DataContractBase.
		/// </summary>
		public ProductIdentifierDataContract ReadProductIdentifierByProductUniqueId(Guid request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductIdentifierByProductUniqueId, new Request<Guid> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Returns a sequence of identifier strings for one device Guid. A caller that enumerates
		/// the result must first check for null, because null comes back whenever the context is
		/// inactive.
		/// </summary>
		public IEnumerable<string> ReadProductIdentifiersByDeviceUniqueId(Guid request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductIdentifiersByDeviceUniqueId, new Request<Guid> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase. It follows the two-check
		/// pattern.
		/// </summary>
		public ProductImageDataContract ReadProductImage(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductImage, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase. It follows the two-check
		/// pattern.
		/// </summary>
		public ProductIngredientDataContract ReadProductIngredient(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductIngredient, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// The method name says InventoryManagement while the request type is
		/// ReadProductInventoryDataContract. Both pass through unchanged to the service operation
		/// of the same name.
		/// </summary>
		public ProductInventoryDataContract ReadProductInventoryManagement(ReadProductInventoryDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductInventoryManagement, new Request<ReadProductInventoryDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Returns a single pack for a caller-built request. The request object is forwarded as is.
		/// </summary>
		public ProductPackDataContract ReadProductPack(ReadProductPackDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPack, new Request<ReadProductPackDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Returns the reply payload typed as List&lt;ProductPackDataContract&gt;, unlike the array
		/// results of the other multi-record reads here.
		/// </summary>
		public List<ProductPackDataContract> ReadProductPacks(ReadProductPacksDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPacks, new Request<ReadProductPacksDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Takes a GuidListDataContract so several devices can be queried in one round trip. The
		/// result is one aggregate entry per item the service returns.
		/// </summary>
		public ProductPackForDeviceAggregateDataContract[] ReadProductPacksByDevices(GuidListDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPacksByDevices, new Request<GuidListDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Forwards the identifier-based search request unchanged. It returns an array of packs, or
		/// null when the context is inactive.
		/// </summary>
		public ProductPackDataContract[] ReadProductPacksByIdentifier(ReadProductPacksByIdentifierDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPacksByIdentifier, new Request<ReadProductPacksByIdentifierDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// The result maps a Guid key to an array of coverages. It is the payload returned by the
		/// service and is not built or merged in this method.
		/// </summary>
		public Dictionary<Guid, ProductCoverageDataContract[]> ReadProductPacksCoverages(ReadProductPacksCoveragesDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPacksCoverages, new Request<ReadProductPacksCoveragesDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Forwards the inventory request unchanged and returns the service's array of inventory
		/// packs.
		/// </summary>
		public InventoryPackDataContract[] ReadProductPacksInventory(ReadInventoryPackDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductPacksInventory, new Request<ReadInventoryPackDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase.
		/// </summary>
		public ProductSigDataContract ReadProductSig(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductSig, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase.
		/// </summary>
		public ProductThirdPartyCoverageDataContract ReadProductThirdPartyCoverage(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductThirdPartyCoverage, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase.
		/// </summary>
		public ProductThirdPartyProgramDataContract ReadProductThirdPartyProgram(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductThirdPartyProgram, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase.
		/// </summary>
		public ProductThirdPartySpecialConsiderationDataContract ReadProductThirdPartySpecialConsideration(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductThirdPartySpecialConsideration, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Single-record read by UniqueId wrapped in a DataContractBase.
		/// </summary>
		public ProductWarningCodeDataContract ReadProductWarningCode(Guid uniqueId) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductWarningCode, new Request<DataContract.DataContractBase> {DataContract = new DataContract.DataContractBase {UniqueId = uniqueId}}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 

		/// <summary>
		/// Forwards a caller-built ReadProductsInformationsDataContract and returns the combined
		/// information payload. Like every other method here, it returns null if the context is
		/// inactive before the call or becomes inactive during it.
		/// </summary>
		public ProductsInformationsDataContract ReadProductsInformations(ReadProductsInformationsDataContract request) {
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		    ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
		    var response = ServiceRepair<IPharmacyCdmService>.Execute(ref _client, _container, _client.ReadProductsInformations, new Request<ReadProductsInformationsDataContract> {DataContract = request}, true);
		
		        if (!_userContextSensitive.IsActive) {
		            return null;
		        }
		        return response.DataContract;

		} 
	}
}
