/*
 * Forwards update requests for inventory, list item, manufacturer, mapping, medical condition,
 * pack, parameter, price, pricing and product records to an ICdmService client, with one wrapper
 * per record type. Each wrapper first checks the shared user context and returns a default
 * (nothing, Guid.Empty or 0) when it is inactive. Otherwise it calls ServiceRepair.AutoRepair and
 * then Execute on the shared _client field, wrapping the record in Request<T>. Both calls take
 * _client by ref, so either may replace the instance this class holds, and Execute runs with
 * whatever AutoRepair left there. After the call the context is checked again, and most wrappers
 * return the UniqueId from the response.
 */
using System;
using Infrastructure.Common.Context;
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
		/// <summary>
		/// Sends a whole array of inventory updates in one request and returns nothing, so the
		/// Response from Execute is discarded; an inactive context returns before any repair or
		/// service call.
		/// </summary>
		public void UpdateInventories(UpdateInventoryDataContract[] request)
		{
			if (!_userContextSensitive.IsActive) { return; }

			// AutoRepair receives _client by ref and may store a different instance; it runs first
			// so the method group on the next line is taken from the client in place after repair.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			// The delegate _client.UpdateInventories is bound to the instance held when this
			// argument is evaluated, which is after AutoRepair; the last argument is false here,
			// while every other wrapper in this file passes true.
			ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateInventories, new Request<UpdateInventoryDataContract[]> {DataContract = request}, false);
		}

		/// <summary>
		/// Updates a single inventory record and returns the UniqueId carried by the response's
		/// DataContractBase, or Guid.Empty when the user context is inactive.
		/// </summary>
		public Guid UpdateInventory(InventoryDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			// Request<T> carries the record in its DataContract property; the Response that comes
			// back is typed as DataContractBase, so only base members such as UniqueId are read.
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateInventory, new Request<InventoryDataContract> {DataContract = request}, true);
			// The context is checked a second time because it can change while the service call is
			// in flight: active at entry but inactive now means the caller gets Guid.Empty, even
			// though the service returned an id.
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}
        /// <summary>
        /// Unlike the Guid wrappers, this one returns the int carried in Response&lt;int&gt;; 0 is
        /// the skipped value, so a service result of 0 reads the same as an inactive context.
        /// </summary>
        public int UpdateInventoryDefaultSupplier(UpdateInventoryDefaultSupplierDataContract request)
        {
            if (!_userContextSensitive.IsActive) { return 0; }

            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
            Response<int> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateInventoryDefaultSupplier, new Request<UpdateInventoryDefaultSupplierDataContract> { DataContract = request }, true);
            // Same second check as in the Guid wrappers, yielding 0 instead of
            // response.DataContract when the context has gone inactive during the call.
            return !_userContextSensitive.IsActive ? 0 : response.DataContract;
        }
        /// <summary>
        /// Inventory device updates follow the common sequence: early Guid.Empty on an inactive
        /// context, repair, execute, recheck, then UniqueId.
        /// </summary>
        public Guid UpdateInventoryDevice(InventoryDeviceDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateInventoryDevice, new Request<InventoryDeviceDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The request is placed unchanged inside Request&lt;ListItemDataContract&gt;; this wrapper
		/// does no checking of its fields, or of null, before sending.
		/// </summary>
		public Guid UpdateListItem(ListItemDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateListItem, new Request<ListItemDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// As in every Guid wrapper here, the only local decision is the user context check; the
		/// record itself is passed through untouched.
		/// </summary>
		public Guid UpdateManufacturer(ManufacturerDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateManufacturer, new Request<ManufacturerDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Only response.DataContract.UniqueId is returned, so any other values the service sets on
		/// the mapping are not visible to the caller.
		/// </summary>
		public Guid UpdateMapping(MappingDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateMapping, new Request<MappingDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Shares _client and _container with the other wrappers, so a client replaced by repair
		/// here is also the client used by later calls on this instance.
		/// </summary>
		public Guid UpdateMappingTarget(MappingTargetDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateMappingTarget, new Request<MappingTargetDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Guid.Empty comes back both when the context is inactive at entry and when it turns
		/// inactive during the call, and the result alone does not tell these apart.
		/// </summary>
		public Guid UpdateMedicalCondition(MedicalConditionDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateMedicalCondition, new Request<MedicalConditionDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The service operation is chosen by passing _client.UpdatePack as the delegate to
		/// Execute; the rest of the sequence matches the other wrappers.
		/// </summary>
		public Guid UpdatePack(PackDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePack, new Request<PackDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The generic argument of ServiceRepair fixes the service contract to ICdmService, the
		/// same for every wrapper in this file.
		/// </summary>
		public Guid UpdatePackConfiguration(PackConfigurationDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePackConfiguration, new Request<PackConfigurationDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Pack size updates reuse the shared pattern; the second context check keeps a late
		/// deactivation from leaking the returned id.
		/// </summary>
		public Guid UpdatePackSize(PackSizeDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePackSize, new Request<PackSizeDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The third-party coverage record is wrapped in its own
		/// Request&lt;PackThirdPartyCoverageDataContract&gt; type, matching the parameter of
		/// _client.UpdatePackThirdPartyCoverage.
		/// </summary>
		public Guid UpdatePackThirdPartyCoverage(PackThirdPartyCoverageDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePackThirdPartyCoverage, new Request<PackThirdPartyCoverageDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Pack unit updates return the id from the response; a caller that needs to know whether
		/// anything was sent has only Guid.Empty as a signal.
		/// </summary>
		public Guid UpdatePackUnit(PackUnitDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePackUnit, new Request<PackUnitDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Parameter updates pass true as the final Execute argument, the same as every
		/// single-record wrapper here.
		/// </summary>
		public Guid UpdateParameter(ParameterDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateParameter, new Request<ParameterDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Price updates go through the same repair-then-execute order; reversing it would call
		/// through a client that has not been repaired.
		/// </summary>
		public Guid UpdatePrice(PriceDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePrice, new Request<PriceDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The price-by-quantity record is sent as one request; no batching or splitting happens in
		/// this wrapper.
		/// </summary>
		public Guid UpdatePriceByQuantity(PriceByQuantityDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePriceByQuantity, new Request<PriceByQuantityDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Pricing grid updates return UniqueId from the base contract type, not a
		/// pricing-grid-specific value.
		/// </summary>
		public Guid UpdatePricingGrid(PricingGridDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePricingGrid, new Request<PricingGridDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Pricing policy updates follow the shared sequence, including the early return before
		/// ServiceRepair is touched.
		/// </summary>
		public Guid UpdatePricingPolicy(PricingPolicyDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdatePricingPolicy, new Request<PricingPolicyDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Product updates use the same ref-passed _client, so AutoRepair and Execute here can
		/// change the instance seen by every other wrapper.
		/// </summary>
		public Guid UpdateProduct(ProductDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProduct, new Request<ProductDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Product category updates return Guid.Empty on an inactive context without creating a
		/// Request or contacting the service.
		/// </summary>
		public Guid UpdateProductCategory(ProductCategoryDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProductCategory, new Request<ProductCategoryDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// The classification record travels in Request&lt;ProductClassificationDataContract&gt;;
		/// the result is read from the base response contract.
		/// </summary>
		public Guid UpdateProductClassification(ProductClassificationDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProductClassification, new Request<ProductClassificationDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Product configuration updates repeat the two context checks, before the call and after
		/// the response arrives.
		/// </summary>
		public Guid UpdateProductConfiguration(ProductConfigurationDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProductConfiguration, new Request<ProductConfigurationDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Product identifier updates return the service-assigned UniqueId when the context stays
		/// active throughout.
		/// </summary>
		public Guid UpdateProductIdentifier(ProductIdentifierDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProductIdentifier, new Request<ProductIdentifierDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}

		/// <summary>
		/// Product ingredient updates use the same sequence as every Guid wrapper: check, repair,
		/// execute, recheck, return UniqueId.
		/// </summary>
		public Guid UpdateProductIngredient(ProductIngredientDataContract request)
		{
			if (!_userContextSensitive.IsActive) { return Guid.Empty; }

			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);
			Response<DataContractBase> response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.UpdateProductIngredient, new Request<ProductIngredientDataContract> {DataContract = request}, true);
			return !_userContextSensitive.IsActive ? Guid.Empty : response.DataContract.UniqueId;
		}
	}
}
