/*
 * Forwards read-only queries to an ICdmService client held in _client, with one public method per
 * service operation, each returning the payload of the service response. Every method follows the
 * same sequence: it checks _userContextSensitive.IsActive, then calls
 * ServiceRepair<ICdmService>.AutoRepair on the client. Next it wraps the argument in a Request<T>
 * and hands it, with a delegate bound to the matching _client operation, to
 * ServiceRepair<ICdmService>.Execute. Last, it checks IsActive again before returning
 * response.DataContract. The client, the container and the user-context object are fields shared
 * by all methods, and _client is passed by ref, so the helpers may replace the instance. When the
 * context is inactive at either check, the method returns null.
 */
namespace Infrastructure.Proxy
{
	using System;
	using System.Collections.Generic;
	using Interface;
	using Common.Context;
	using Common.Service;
	using DataContract;
	using Infrastructure.DataContract.CDM;
	using DataContract.Common;
	using DataContract.Message;

	public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		/// <summary>
		/// Reads every pharmacy link network; it takes no argument, so the request carries a fresh
		/// EmptyDataContract as its payload.
		/// </summary>
		public IEnumerable<PharmacyLinkNetworkDataContract> ReadAllPharmacyLinkNetwork()
		{
			// Guard before any network work: when the user context is not active, no repair or
			// service call happens and the method falls through to the default return.
			if (_userContextSensitive.IsActive)
			{
				// Runs before the delegate below is built, because a delegate binds to whatever
				// instance _client references when it is created; built earlier, it would keep
				// targeting an instance that AutoRepair may have replaced through the ref
				// parameter.
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				// Execute gets the client by ref, the container, a delegate to the service
				// operation and the wrapped request; the delegate's generic arguments, here
				// Request<EmptyDataContract> and
				// Response<IEnumerable<PharmacyLinkNetworkDataContract>>, must match the
				// operation's signature exactly.
				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<IEnumerable<PharmacyLinkNetworkDataContract>>>(_client.ReadAllPharmacyLinkNetwork),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				// Second check after the call returns: if the context became inactive while the
				// call was running, the received data is dropped and null is returned instead.
				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			// The default of a reference type is null, so callers get null both when the context
			// was inactive before the call and when it turned inactive during it, and cannot tell
			// either case from a service that returned null.
			return default(IEnumerable<PharmacyLinkNetworkDataContract>);
		}

		/// <summary>
		/// Reads application users for the given tenant Guid, which is sent unchanged as the
		/// request payload; returns null if the context is inactive at either check.
		/// </summary>
		public ApplicationUserDataContract[] ReadAllPharmacyUsersByTenant(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				// Executes with the Guid as payload; the true flag matches the one every other
				// read in this class passes to Execute.
				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ApplicationUserDataContract[]>>(_client.ReadAllPharmacyUsersByTenant),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ApplicationUserDataContract[]);
		}

		/// <summary>
		/// Reads prices for one Guid key; the Guid is wrapped in Request&lt;Guid&gt; and the array
		/// from the response is returned as received.
		/// </summary>
		public PriceDataContract[] ReadAllPrice(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<PriceDataContract[]>>(_client.ReadAllPrice),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(PriceDataContract[]);
		}

		/// <summary>
		/// Same flow as ReadAllPrice, but the delegate targets the by-quantity operation, so the
		/// response type is Response&lt;PriceByQuantityDataContract[]&gt;.
		/// </summary>
		public PriceByQuantityDataContract[] ReadAllPriceByQuantity(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<PriceByQuantityDataContract[]>>(_client.ReadAllPriceByQuantity),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(PriceByQuantityDataContract[]);
		}

		/// <summary>
		/// Takes a whole ReadPriceForDateDataContract instead of a key and assigns that reference
		/// as the request payload with no check; a null argument reaches Execute as a null payload.
		/// </summary>
		public PriceDataContract[] ReadAllPriceWithDefaultAac(ReadPriceForDateDataContract request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<ReadPriceForDateDataContract>, Response<PriceDataContract[]>>(_client.ReadAllPriceWithDefaultAac),
					new Request<ReadPriceForDateDataContract>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(PriceDataContract[]);
		}

		/// <summary>
		/// The string argument goes into Request&lt;string&gt; as is; the pricing grids come back
		/// as an IEnumerable that is returned without being enumerated here.
		/// </summary>
		public IEnumerable<PricingGridDataContract> ReadAllPricingGrid(string request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<string>, Response<IEnumerable<PricingGridDataContract>>>(_client.ReadAllPricingGrid),
					new Request<string>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(IEnumerable<PricingGridDataContract>);
		}

		/// <summary>
		/// Returns the service's dictionary of StringDataContract values keyed by string, for the
		/// given request string.
		/// </summary>
		public Dictionary<string, StringDataContract> ReadAllPricingGridFeeCode(string request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<string>, Response<Dictionary<string, StringDataContract>>>(_client.ReadAllPricingGridFeeCode),
					new Request<string>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(Dictionary<string, StringDataContract>);
		}

		/// <summary>
		/// Parameterless read returning a string array; like the other parameterless reads, it
		/// sends an EmptyDataContract.
		/// </summary>
		public string[] ReadAllPricingMarkUpGrid()
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<string[]>>(_client.ReadAllPricingMarkUpGrid),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(string[]);
		}

		/// <summary>
		/// Unlike the Guid-keyed reads, the Guid is not sent bare: the operation expects
		/// Request&lt;DataContractBase&gt;, so the Guid becomes the UniqueId of a new
		/// DataContractBase. Example: uniqueId X yields a Request whose DataContract is a
		/// DataContractBase with UniqueId X.
		/// </summary>
		public IEnumerable<PricingPolicyDataContract> ReadAllPricingPolicies(Guid uniqueId)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<DataContractBase>, Response<IEnumerable<PricingPolicyDataContract>>>(_client.ReadAllPricingPolicies),
					new Request<DataContractBase>
					{
						DataContract = new DataContractBase
						{
							UniqueId = uniqueId
						}
					}, true);

				// Checked again after Execute so that data fetched for a context that has since
				// gone inactive is not handed back.
				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(IEnumerable<PricingPolicyDataContract>);
		}

		/// <summary>
		/// Reads product categories for the Guid key, returned as an array straight from
		/// response.DataContract.
		/// </summary>
		public ProductCategoryDataContract[] ReadAllProductCategories(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductCategoryDataContract[]>>(_client.ReadAllProductCategories),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductCategoryDataContract[]);
		}

		/// <summary>
		/// Reads product classifications for the Guid key; the delegate type must name
		/// ProductClassificationDataContract[] to match the _client operation, or the method group
		/// conversion fails to compile.
		/// </summary>
		public ProductClassificationDataContract[] ReadAllProductClassifications(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductClassificationDataContract[]>>(_client.ReadAllProductClassifications),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductClassificationDataContract[]);
		}

		/// <summary>
		/// Parameterless read of the product conversion keys, sent with an EmptyDataContract
		/// payload.
		/// </summary>
		public ProductConversionKeyDataContract[] ReadAllProductConversionKeys()
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<ProductConversionKeyDataContract[]>>(_client.ReadAllProductConversionKeys),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductConversionKeyDataContract[]);
		}

		/// <summary>
		/// Sends the whole Guid array in one request, so many images are fetched in a single
		/// service call; the array reference goes into the request unchanged, null or empty alike.
		/// </summary>
		public ProductImageDataContract[] ReadAllProductImages(Guid[] request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid[]>, Response<ProductImageDataContract[]>>(_client.ReadAllProductImages),
					new Request<Guid[]>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductImageDataContract[]);
		}

		/// <summary>
		/// Reads product ingredients for a single Guid key.
		/// </summary>
		public ProductIngredientDataContract[] ReadAllProductIngredients(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductIngredientDataContract[]>>(_client.ReadAllProductIngredients),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductIngredientDataContract[]);
		}

		/// <summary>
		/// Reads the product Sig records for the Guid key; the result array is returned exactly as
		/// the response carries it.
		/// </summary>
		public ProductSigDataContract[] ReadAllProductSigs(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductSigDataContract[]>>(_client.ReadAllProductSigs),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductSigDataContract[]);
		}

		/// <summary>
		/// Reads third-party coverages for the Guid key; null comes back when the user context is
		/// inactive before or after the call.
		/// </summary>
		public ProductThirdPartyCoverageDataContract[] ReadAllProductThirdPartyCoverages(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductThirdPartyCoverageDataContract[]>>(_client.ReadAllProductThirdPartyCoverages),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductThirdPartyCoverageDataContract[]);
		}

		/// <summary>
		/// Parameterless read whose element type, ProductThirdPartyProgramInfoForConversion, is
		/// carried through the same Response wrapper as the data contract types.
		/// </summary>
		public ProductThirdPartyProgramInfoForConversion[] ReadAllProductThirdPartyProgramForConversion()
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<ProductThirdPartyProgramInfoForConversion[]>>(_client.ReadAllProductThirdPartyProgramForConversion),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductThirdPartyProgramInfoForConversion[]);
		}

		/// <summary>
		/// Reads third-party programs for the Guid key.
		/// </summary>
		public ProductThirdPartyProgramDataContract[] ReadAllProductThirdPartyPrograms(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductThirdPartyProgramDataContract[]>>(_client.ReadAllProductThirdPartyPrograms),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductThirdPartyProgramDataContract[]);
		}

		/// <summary>
		/// Reads third-party special considerations for the Guid key, following the same check,
		/// repair, execute and recheck order.
		/// </summary>
		public ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderations(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(_client.ReadAllProductThirdPartySpecialConsiderations),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductThirdPartySpecialConsiderationDataContract[]);
		}

		/// <summary>
		/// Reads warning codes for the Guid key.
		/// </summary>
		public ProductWarningCodeDataContract[] ReadAllProductWarningCodes(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductWarningCodeDataContract[]>>(_client.ReadAllProductWarningCodes),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductWarningCodeDataContract[]);
		}

		/// <summary>
		/// Reads every products group with an EmptyDataContract payload;
		/// ReadAllProductsGroupWithPacks returns the same element type from a different service
		/// operation.
		/// </summary>
		public ProductsGroupDataContract[] ReadAllProductsGroup()
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<ProductsGroupDataContract[]>>(_client.ReadAllProductsGroup),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductsGroupDataContract[]);
		}

		/// <summary>
		/// Reads products group packs for the Guid key.
		/// </summary>
		public ProductsGroupPackDataContract[] ReadAllProductsGroupPack(Guid request)
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<Guid>, Response<ProductsGroupPackDataContract[]>>(_client.ReadAllProductsGroupPack),
					new Request<Guid>
					{
						DataContract = request
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductsGroupPackDataContract[]);
		}

		/// <summary>
		/// Has the same return type as ReadAllProductsGroup; the only difference is the bound
		/// operation, ReadAllProductsGroupWithPacks, so any difference in the returned content
		/// comes from the service side.
		/// </summary>
		public ProductsGroupDataContract[] ReadAllProductsGroupWithPacks()
		{
			if (_userContextSensitive.IsActive)
			{
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<ProductsGroupDataContract[]>>(_client.ReadAllProductsGroupWithPacks),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			return default(ProductsGroupDataContract[]);
		}

		public ProfessionalTypeDataContract[] ReadAllProfessionalTypes()
		{
			if (_userContextSensitive.IsActive)
			{
				// As in every method here, AutoRepair is passed false and Execute is passed true.
				ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);

				var response = ServiceRepair<ICdmService>.Execute(
					ref _client,
					_container,
					new ExecuteServiceCallDelegate<Request<EmptyDataContract>, Response<ProfessionalTypeDataContract[]>>(_client.ReadAllProfessionalTypes),
					new Request<EmptyDataContract>
					{
						DataContract = new EmptyDataContract()
					}, true);

				// Returns the professional types only while the context is still active after the
				// call.
				if (_userContextSensitive.IsActive)
				{
					return response.DataContract;
				}
			}

			// Reached when the context was inactive at either check, and yields null.
			return default(ProfessionalTypeDataContract[]);
		}
	}
}
