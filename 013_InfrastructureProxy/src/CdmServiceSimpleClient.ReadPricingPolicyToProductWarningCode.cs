/*
 * Forwards read requests for pricing and product records to a remote CDM service, with one method
 * per record type. Each method takes the same four steps: it returns null at once if the user
 * context is inactive, then lets ServiceRepair<ICdmService>.AutoRepair check the shared channel in
 * _client and replace it if needed. It then wraps the argument in a Request envelope and runs the
 * matching operation through ServiceRepair.Execute, and last it checks the context again before
 * returning the payload or null. Every method shares _client and _container, and passing _client
 * by ref allows the repair helper to assign a channel that all later calls then use.
 */
using System;
using System.ServiceModel;
using System.Security.Principal;
using Unity;
using Infrastructure.Cache;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, Infrastructure.Interface.IEndPointAddress, Infrastructure.Common.Context.ISimpleClientUpdatableUserContext
    {
        #region Service Operation Methods


        #region CDM


		/// <summary>
		/// ReadPricingPolicy by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.PricingPolicyDataContract ReadPricingPolicy(System.Guid uniqueId)
		{
			// Returning here, before AutoRepair and Execute, means an inactive context causes no
			// repair attempt and no remote call. The caller gets null, the same value it would get
			// if the service sent back no policy, so null alone does not say which of the two
			// happened.
			if (!_userContextSensitive.IsActive) return null;

			// AutoRepair takes _client by ref, so any channel it assigns is written to the shared
			// field and is then used by every other read method in this class, not just by this
			// call.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The delegate _client.ReadPricingPolicy is created when the arguments are evaluated,
			// which is after AutoRepair has run, so it targets whatever channel AutoRepair left in
			// _client. The body is a new DataContractBase with only UniqueId set, so for an id g
			// the service receives Request { DataContract = { UniqueId = g } }.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.PricingPolicyDataContract>>
				(ref _client, _container, _client.ReadPricingPolicy, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			// The context is read again after the call because it can change while the request is
			// in flight. If it is inactive now, the payload already received is dropped and null
			// is returned instead.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadPricingPolicyByPriceCode by priceCode
		/// </summary>
		/// <param name="request">The price code.</param>
		public DataContract.CDM.PricingPolicyDataContract ReadPricingPolicyByPriceCode(string request)
		{
			// A null or empty price code is not checked here and is sent to the service as it is.
			if (!_userContextSensitive.IsActive) return null;

			// This step must stay above Execute, because the operation delegate below is taken
			// from _client only after the repair has had its chance to replace the channel.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The price code goes straight into a Request<string> envelope, with no
			// DataContractBase around it. The generic arguments given to Execute must match the
			// parameter and return types of the ReadPricingPolicyByPriceCode operation, or the
			// call will not compile.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<System.String>, DataContract.Message.Response<DataContract.CDM.PricingPolicyDataContract>>
				(ref _client, _container, _client.ReadPricingPolicyByPriceCode, new DataContract.Message.Request<System.String>(){DataContract = request});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadPricingProductGridMeta by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.Meta.PricingProductGridMetaDataContract ReadPricingProductGridMeta(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// Product, quantity, rounding and unit grid meta are each fetched by their own round
			// trip. None of these methods caches or combines results, so reading all four grids
			// takes four remote calls, each with its own guard and repair step.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.Meta.PricingProductGridMetaDataContract>>
				(ref _client, _container,_client.ReadPricingProductGridMeta, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadPricingQuantityGridMeta by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.Meta.PricingQuantityGridMetaDataContract ReadPricingQuantityGridMeta(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// Only UniqueId is set on the request body and every other DataContractBase member
			// keeps its default value, so the id is the only lookup data this request carries.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.Meta.PricingQuantityGridMetaDataContract>>
				(ref _client, _container,_client.ReadPricingQuantityGridMeta, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadPricingRoundingGridMeta by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.Meta.PricingRoundingGridMetaDataContract ReadPricingRoundingGridMeta(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.Meta.PricingRoundingGridMetaDataContract>>
				(ref _client, _container,_client.ReadPricingRoundingGridMeta, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			// The value returned is the DataContract object taken from the response envelope. This
			// method neither copies nor stores it, so each call hands back the payload of a new
			// remote call.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadPricingUnitGridMeta by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.Meta.PricingUnitGridMetaDataContract ReadPricingUnitGridMeta(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// Response<PricingUnitGridMetaDataContract> is only the envelope. Just its
			// DataContract property is passed on, so callers of this method cannot see any other
			// members the envelope has.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.Meta.PricingUnitGridMetaDataContract>>
				(ref _client, _container,_client.ReadPricingUnitGridMeta, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadProduct by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductDataContract ReadProduct(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// ReadProduct and the other reads keyed by Guid build this same request shape inline
			// rather than through a shared helper. A change to how the id is sent therefore has to
			// be repeated in each of those methods.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductDataContract>>
				(ref _client, _container,_client.ReadProduct, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadProductCategory by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductCategoryDataContract ReadProductCategory(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The category id travels the same way as a product id: it is wrapped in a
			// DataContractBase as UniqueId, not sent as a bare Guid.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductCategoryDataContract>>
				(ref _client, _container,_client.ReadProductCategory, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductClassification


		/// <summary>
		/// ReadProductClassification by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductClassificationDataContract ReadProductClassification(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductClassificationDataContract>>
				(ref _client, _container,_client.ReadProductClassification, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			// Returning null rather than throwing means a caller whose context went inactive
			// during the call simply gets no classification data, so it must check for null before
			// using the result.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductConfiguration


		/// <summary>
		/// ReadProductConfiguration by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductConfigurationDataContract ReadProductConfiguration(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductConfigurationDataContract>>
				(ref _client, _container,_client.ReadProductConfiguration, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadProductConfigurationByProductUniqueId by uniqueId
		/// </summary>
		/// <param name="uniqueId">The product unique identifier.</param>
		public DataContract.CDM.ProductConfigurationDataContract ReadProductConfigurationByProductUniqueId(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The argument here is a product id, yet it is sent in the same
			// DataContractBase.UniqueId field that ReadProductConfiguration uses for a
			// configuration id. Only the service operation invoked tells the two meanings apart.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductConfigurationDataContract>>
				(ref _client, _container,_client.ReadProductConfigurationByProductUniqueId, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductFile


		/// <summary>
		/// ReadProductFile by request
		/// </summary>
		/// <param name="request">The request.</param>
		public DataContract.CDM.ProductFileDataContract[] ReadProductFile(DataContract.CDM.ReadProductFileDataContract request)
		{
			// The request object is passed to the service as given, and a null request is not
			// rejected here.
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The caller's ReadProductFileDataContract is placed in the envelope as is, and this
			// method neither reads nor changes any of its fields.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadProductFileDataContract>, DataContract.Message.Response<DataContract.CDM.ProductFileDataContract[]>>
				(ref _client, _container,_client.ReadProductFile, new DataContract.Message.Request<DataContract.CDM.ReadProductFileDataContract>(){DataContract = request});

			// When the context is inactive the caller gets null, not an empty array, so it must
			// check the result for null before looping over it.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductIdentifier


		/// <summary>
		/// ReadProductIdentifier by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductIdentifierDataContract ReadProductIdentifier(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductIdentifierDataContract>>
				(ref _client, _container,_client.ReadProductIdentifier, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		/// <summary>
		/// ReadProductIdentifierByProductUniqueId by product uniqueId
		/// </summary>
		/// <param name="request">The product unique identifier.</param>
		public DataContract.CDM.ProductIdentifierDataContract ReadProductIdentifierByProductUniqueId(System.Guid request)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// Unlike ReadProductConfigurationByProductUniqueId, the product id is sent as a bare
			// Guid in a Request<Guid>, matching the type arguments given to Execute. Wrapping it
			// in a DataContractBase instead would not match Request<Guid>.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<System.Guid>, DataContract.Message.Response<DataContract.CDM.ProductIdentifierDataContract>>
				(ref _client, _container,_client.ReadProductIdentifierByProductUniqueId, new DataContract.Message.Request<System.Guid>(){DataContract = request});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductImage


		/// <summary>
		/// ReadProductImage by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductImageDataContract ReadProductImage(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The image record is looked up by its own id in the same way as the other
			// single-record reads, through a new DataContractBase that carries only UniqueId.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductImageDataContract>>
				(ref _client, _container,_client.ReadProductImage, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductIngredient


		/// <summary>
		/// ReadProductIngredient by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductIngredientDataContract ReadProductIngredient(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// A new request object is built on every call, so nothing from an earlier
			// ReadProductIngredient call is reused.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductIngredientDataContract>>
				(ref _client, _container,_client.ReadProductIngredient, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - Inventory


		/// <summary>
		/// ReadProductPacksInventory by request
		/// </summary>
		/// <param name="request">The request.</param>
		public DataContract.CDM.InventoryPackDataContract[] ReadProductPacksInventory(DataContract.CDM.ReadInventoryPackDataContract request)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The whole ReadInventoryPackDataContract goes into the envelope unchanged. The result
			// is an array of InventoryPackDataContract, so one request can return several packs.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.CDM.ReadInventoryPackDataContract>, DataContract.Message.Response<DataContract.CDM.InventoryPackDataContract[]>>
				(ref _client, _container,_client.ReadProductPacksInventory, new DataContract.Message.Request<DataContract.CDM.ReadInventoryPackDataContract>(){DataContract = request});

			// Inventory results follow the same rule as ReadProductFile: a context that is
			// inactive after the call gives null, not an empty array.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductPersonalized


		/// <summary>
		/// ReadProductPersonalized by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductPersonalizedDataContract ReadProductPersonalized(System.Guid uniqueId)
		{
			// The guard only reads the shared _userContextSensitive state and this method never
			// sets it, so the context is switched on and off outside these read methods.
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductPersonalizedDataContract>>
				(ref _client, _container,_client.ReadProductPersonalized, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductSig


		/// <summary>
		/// ReadProductSig by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductSigDataContract ReadProductSig(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// The operation delegate and the request envelope are both built here, in the argument
			// list, so each call to ReadProductSig sends its own request.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductSigDataContract>>
				(ref _client, _container,_client.ReadProductSig, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductThirdPartyCoverage


		/// <summary>
		/// ReadProductThirdPartyCoverage by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductThirdPartyCoverageDataContract ReadProductThirdPartyCoverage(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			// The repair check runs on every call that passes the guard, not only after an earlier
			// call has failed.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductThirdPartyCoverageDataContract>>
				(ref _client, _container,_client.ReadProductThirdPartyCoverage, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductThirdPartyProgram


		/// <summary>
		/// ReadProductThirdPartyProgram by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductThirdPartyProgramDataContract ReadProductThirdPartyProgram(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductThirdPartyProgramDataContract>>
				(ref _client, _container,_client.ReadProductThirdPartyProgram, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			// A payload is returned only if the context is active both before and after the remote
			// call. If it is active and then inactive, the result is null; if it is inactive at
			// the start, the result is null and no call is made.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductThirdPartySpecialConsideration


		/// <summary>
		/// ReadProductThirdPartySpecialConsideration by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract ReadProductThirdPartySpecialConsideration(System.Guid uniqueId)
		{
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			// Nothing in this method catches exceptions, so a failure raised by Execute reaches
			// the caller directly and the second IsActive check never runs.
			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductThirdPartySpecialConsiderationDataContract>>
				(ref _client, _container,_client.ReadProductThirdPartySpecialConsideration, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion

		#region CDM - ProductWarningCode


		/// <summary>
		/// ReadProductWarningCode by uniqueId
		/// </summary>
		/// <param name="uniqueId">The unique identifier.</param>
		public DataContract.CDM.ProductWarningCodeDataContract ReadProductWarningCode(System.Guid uniqueId)
		{
			// The guard stays first here as in the other reads, so an inactive context costs
			// neither a repair check nor a remote call.
			if (!_userContextSensitive.IsActive) return null;

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container); // Repair the service if required.

			var response = ServiceRepair<ICdmService>.Execute<DataContract.Message.Request<DataContract.DataContractBase>, DataContract.Message.Response<DataContract.CDM.ProductWarningCodeDataContract>>
				(ref _client, _container,_client.ReadProductWarningCode, new DataContract.Message.Request<DataContract.DataContractBase>(){DataContract = new DataContract.DataContractBase(){UniqueId = uniqueId}});

			// A null payload from the service passes straight through, and the caller cannot tell
			// it apart from the null given for an inactive context.
			return !_userContextSensitive.IsActive ? null : response.DataContract;
		}


		#endregion


		#endregion

	}
}
