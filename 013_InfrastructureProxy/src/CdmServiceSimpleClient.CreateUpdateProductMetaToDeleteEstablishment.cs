/*
 * Forwards create, update, priority and delete requests to an ICdmService client held in _client,
 * one method per service operation. Each method follows the same sequence: it returns a default
 * value at once when _userContextSensitive.IsActive is false, lets
 * ServiceRepair<ICdmService>.AutoRepair work on _client with _container, then passes the bound
 * service operation and a Request<T> wrapper to ServiceRepair<ICdmService>.Execute. The _client
 * field is passed by ref to both helpers, so either may leave a different client instance in place
 * for later calls. After the call the active flag is checked again, and a value is read from the
 * response's DataContract only if the flag still holds. Deletes keyed by a single Guid wrap the
 * key in a new DataContractBase carrying only UniqueId.
 */
namespace Infrastructure.Proxy
{
    using Common.Context;
    using Common.Service;
    using DataContract;
    using DataContract.CDM;
    using DataContract.CDM.Meta;
    using DataContract.Common;
    using DataContract.Enum;
    using DataContract.Message;
    using Interface;
    using Unity;
    using System;

    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient
    {
        /// <summary>
        /// Sends the product meta contract inside a Request and returns the UniqueId read from the
        /// response contract. AutoRepair must run before Execute: the argument
        /// _client.CreateUpdateProductMeta becomes a delegate bound to whatever instance _client
        /// holds when the Execute arguments are evaluated, which is after AutoRepair has returned.
        /// If the context is inactive before the call, or turns inactive during it, the default
        /// Guid is returned instead.
        /// </summary>
        public Guid CreateUpdateProductMeta(ProductMetaDataContract request)
        {
            // Returning here, before AutoRepair, means an inactive context causes no client work
            // and no service call at all.
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The trailing true is passed by every method in this class whose response is read;
            // DeleteConfigurations, which ignores its response, passes false.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateUpdateProductMeta, new Request<ProductMetaDataContract> { DataContract = request }, true);

            // Checked a second time because the context may change while the remote call runs; in
            // that case the response is dropped, so no id from it reaches the caller.
            if (!_userContextSensitive.IsActive) return new Guid();
            // The returned id comes from the service's response contract, not from the request
            // contract the caller passed in.
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Same sequence as CreateUpdateProductMeta for a warning code contract; the request
        /// contract is passed through as given and the response's UniqueId is returned.
        /// </summary>
        public Guid CreateWarningCode(WarningCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateWarningCode, new Request<WarningCodeDataContract> { DataContract = request }, true);

            // As in the other methods, a default Guid here means the call was made but its
            // response was discarded because the context went inactive.
            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Same sequence for a workstation contract, returning the UniqueId from the response, or
        /// the default Guid when the context is inactive before or after the call.
        /// </summary>
        public Guid CreateWorkStation(WorkStationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateWorkStation, new Request<WorkStationDataContract> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }


        /// <summary>
        /// Sends the bare Guid as the Request payload, not wrapped in a DataContractBase, and
        /// returns the whole array from the response. An inactive context yields null, so callers
        /// must be ready for null as well as for whatever array the service sends.
        /// </summary>
        public ProductsGroupPackDataContract[] DecreaseProductsGroupPackPriority(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DecreaseProductsGroupPackPriority, new Request<Guid> { DataContract = request }, true);

            // Null is returned rather than an empty array, matching the early exit above.
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Wraps uniqueId in a fresh DataContractBase whose other members keep their defaults and
        /// returns the UniqueId of the response contract. Every Delete method in this class that
        /// takes a single Guid uses this same shape, differing only in the service operation handed
        /// to Execute.
        /// </summary>
        public Guid DeleteAdjudicatorConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The wrapper is built at the call site, so the caller never constructs a
            // DataContractBase for a delete.
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteAdjudicatorConfiguration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteAdministrationRoute(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteAdministrationRoute, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Sends the PriceType value directly as the payload and returns the int the service places
        /// in the response. For example, an inactive context yields 0, which a caller cannot tell
        /// apart from a response whose DataContract is 0.
        /// </summary>
        public int DeleteAllPricesByType(PriceType request)
        {
            if (!_userContextSensitive.IsActive) return 0;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteAllPricesByType, new Request<PriceType> { DataContract = request }, true);

            if (!_userContextSensitive.IsActive) return 0;
            // The int is taken from the response as is; no check or adjustment is made on it here.
            return result.DataContract;
        }
        public Guid DeleteAllergenTypeDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteAllergenTypeDetail, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteApplicationNode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteApplicationNode, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteApplicationUser(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteApplicationUser, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteAppointmentType(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteAppointmentType, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Same single-Guid delete shape; the uniqueId argument is not checked here, so a default
        /// Guid is sent to the service like any other value.
        /// </summary>
        public Guid DeleteCard(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCard, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteCardBeneficiary(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCardBeneficiary, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteChain(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteChain, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteClassification(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteClassification, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Same single-Guid delete shape, returning the response's UniqueId or the default Guid
        /// when inactive.
        /// </summary>
        public Guid DeleteCodeset(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCodeset, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteCommunicationResponseCode(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCommunicationResponseCode, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteCompoundRecipe(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCompoundRecipe, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteCompoundRecipeIngredient(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteCompoundRecipeIngredient, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Single-item form of configuration deletion; see DeleteConfigurations below for the batch
        /// form, which returns nothing.
        /// </summary>
        public Guid DeleteConfiguration(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteConfiguration, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Batch delete that forwards the caller's DataContractBase array inside a Request without
        /// any check on it here, null or empty included. Execute's return value is ignored, so the
        /// caller gets no confirmation of which items were removed.
        /// </summary>
        public void DeleteConfigurations(DataContractBase[] request)
        {
            // Only this early check applies; with no result to return, there is no second IsActive
            // check after the call.
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // False is passed as the last argument here, unlike every other method in this class,
            // where true is passed and the response is read.
            ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteConfigurations, new Request<DataContractBase[]> { DataContract = request }, false);
        }
        /// <summary>
        /// Same single-Guid delete shape as DeleteAdjudicatorConfiguration.
        /// </summary>
        public Guid DeleteDevice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteDevice, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteDispensingOption(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteDispensingOption, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        public Guid DeleteDomain(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteDomain, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
        /// <summary>
        /// Same single-Guid delete shape; the guard, AutoRepair, Execute and second guard must stay
        /// in this order, as in the methods above, for the bound delegate and the inactive-context
        /// handling to work.
        /// </summary>
        public Guid DeleteEstablishment(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return new Guid();
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.DeleteEstablishment, new Request<DataContractBase> { DataContract = new DataContractBase { UniqueId = uniqueId } }, true);

            // If the context became inactive during the call, the delete request has already been
            // sent, but the default Guid is returned in place of the response's UniqueId.
            if (!_userContextSensitive.IsActive) return new Guid();
            return result.DataContract.UniqueId;
        }
    }
}
