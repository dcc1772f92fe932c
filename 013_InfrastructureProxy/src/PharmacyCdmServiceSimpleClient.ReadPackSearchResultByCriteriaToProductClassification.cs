/*
 * Exposes read operations of the pharmacy CDM service on a partial client class, each one a thin
 * synchronous wrapper around a remote call. Every method follows the same sequence: it checks that
 * the shared user context is active, lets ServiceRepair.AutoRepair act on the shared _client
 * field, runs the call through ServiceRepair.Execute with the input wrapped in a Request envelope,
 * checks the user context again, and unwraps Response.DataContract. The fields
 * _userContextSensitive, _client and _container are shared with the other parts of the class, and
 * every call reads them or passes them by reference. Lookups by identifier wrap the Guid in a
 * fresh DataContractBase, while other inputs go into the envelope unchanged.
 */
namespace Infrastructure.Proxy
{
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract.Pricing;
    using Infrastructure.DataContract.Search;
    using Infrastructure.Common.Context;
    using Infrastructure.Common.Service;
    using Infrastructure.Interface;
    using Unity;
    using System;

    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Passes the caller's criteria object into the envelope as is. The result is whatever
        /// array the service put in the response. Null is returned whenever the user context is
        /// inactive before or after the call, so a null result does not by itself mean the search
        /// found nothing.
        /// </summary>
        public PackSearchResultDataContract[] ReadPackSearchResultByCriteria(ReadPackSearchResultByCriteriaDataContract request)
        {
            // This guard runs before any remote work, so when the shared user context is inactive
            // no repair and no service call happen at all.
            if (!_userContextSensitive.IsActive)
            {
                // This null is the same value returned after a call whose context went inactive,
                // so callers cannot tell these cases apart from a null payload.
                return null;
            }
            // _client is passed by reference, so AutoRepair may replace the instance held in the
            // field. It runs before the delegate below is built, so the delegate is bound to
            // whatever the field holds after this step.
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Arguments are evaluated left to right, so the delegate is created from
            // _client.ReadPackSearchResultByCriteria at this point and targets the instance in the
            // field at that moment, even though Execute also receives the field by reference. The
            // envelope's DataContract carries the criteria, and the second generic argument fixes
            // the result type of Execute.
            Response<PackSearchResultDataContract[]> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPackSearchResultByCriteriaDataContract>, Response<PackSearchResultDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<ReadPackSearchResultByCriteriaDataContract>, Response<PackSearchResultDataContract[]>>(_client.ReadPackSearchResultByCriteria), new Request<ReadPackSearchResultByCriteriaDataContract>() { DataContract = request }, true);
            // This second check runs after the round trip: if the context became inactive while
            // the call ran, the response is dropped and null is returned instead.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // Only the payload is handed back; no other member of the Response envelope is
            // returned by this method.
            return response.DataContract;
        }
        
        /// <summary>
        /// Lookup by identifier, using the same guard, repair and execute sequence as the search
        /// above, with the Guid as the only input.
        /// </summary>
        public PackSizeDataContract ReadPackSize(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The Guid travels inside a new DataContractBase whose only property set here is
            // UniqueId. Every by-identifier method in this file uses this
            // Request<DataContractBase> envelope type.
            Response<PackSizeDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PackSizeDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PackSizeDataContract>>(_client.ReadPackSize), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Looks up pack sizes by a UPC string. The string goes into the envelope unchanged, with
        /// no trimming or validation here, so null or empty values reach the service as given.
        /// </summary>
        public PackSizeSearchResultsDataContract ReadPackSizeByUpc(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The raw UPC is sent as Request<string>, unlike the identifier lookups, which wrap
            // their Guid in a DataContractBase.
            Response<PackSizeSearchResultsDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<PackSizeSearchResultsDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<string>, Response<PackSizeSearchResultsDataContract>>(_client.ReadPackSizeByUpc), new Request<string>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Batch form of the UPC lookup: one criteria object goes out and one aggregate result
        /// comes back, so a single service call covers the whole list.
        /// </summary>
        public AggregateSearchResultDataContract<PackSizeSearchResultsDataContract> ReadPackSizeByUpcList(PackSizeSearchCriteriaUpcDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The response payload is AggregateSearchResultDataContract closed over
            // PackSizeSearchResultsDataContract, the same result type that ReadPackSizeByUpc
            // returns for a single UPC.
            Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PackSizeSearchCriteriaUpcDataContract>, Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<PackSizeSearchCriteriaUpcDataContract>, Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>>>(_client.ReadPackSizeByUpcList), new Request<PackSizeSearchCriteriaUpcDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads third-party coverage for the criteria in the request object. The request is
        /// forwarded unchanged, and the payload is returned only if the context is still active.
        /// </summary>
        public PackThirdPartyCoverageDataContract ReadPackThirdPartyCoverage(ReadPackThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PackThirdPartyCoverageDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPackThirdPartyCoverageDataContract>, Response<PackThirdPartyCoverageDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<ReadPackThirdPartyCoverageDataContract>, Response<PackThirdPartyCoverageDataContract>>(_client.ReadPackThirdPartyCoverage), new Request<ReadPackThirdPartyCoverageDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Identifier lookup for a pack unit, built the same way as ReadPackSize: guard, repair,
        /// execute with a DataContractBase carrying only UniqueId, then guard again.
        /// </summary>
        public PackUnitDataContract ReadPackUnit(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // A new DataContractBase is created on each call, so no request object is shared
            // between calls or kept on the client.
            Response<PackUnitDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PackUnitDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PackUnitDataContract>>(_client.ReadPackUnit), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Forwards a ReadPacksInformationsDataContract as is and returns the service's
        /// PacksInformationsDataContract, or null if the user context is inactive at either check.
        /// </summary>
        public PacksInformationsDataContract ReadPacksInformations(ReadPacksInformationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PacksInformationsDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPacksInformationsDataContract>, Response<PacksInformationsDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<ReadPacksInformationsDataContract>, Response<PacksInformationsDataContract>>(_client.ReadPacksInformations), new Request<ReadPacksInformationsDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads one parameter by its identifier. The Guid is wrapped in a DataContractBase, unlike
        /// in ReadParameterByProperty below.
        /// </summary>
        public ParameterDataContract ReadParameter(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ParameterDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ParameterDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<ParameterDataContract>>(_client.ReadParameter), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Returns the same ParameterDataContract type as ReadParameter but sends the Guid itself
        /// as the envelope payload, as Request&lt;System.Guid&gt;. The service therefore receives a
        /// bare value rather than a DataContractBase.
        /// </summary>
        public ParameterDataContract ReadParameterByProperty(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // Because Guid is a value type, the envelope holds its own copy of the argument.
            Response<ParameterDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<System.Guid>, Response<ParameterDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<System.Guid>, Response<ParameterDataContract>>(_client.ReadParameterByProperty), new Request<System.Guid>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Forwards the request object and returns a CdmPrescriptionDataContextDataContract. As
        /// elsewhere, the second IsActive check can discard a completed response.
        /// </summary>
        public CdmPrescriptionDataContextDataContract ReadPrescriptionDataContext(ReadPrescriptionDataContextDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<CdmPrescriptionDataContextDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPrescriptionDataContextDataContract>, Response<CdmPrescriptionDataContextDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<ReadPrescriptionDataContextDataContract>, Response<CdmPrescriptionDataContextDataContract>>(_client.ReadPrescriptionDataContext), new Request<ReadPrescriptionDataContextDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Price lookup by identifier via Request&lt;DataContractBase&gt;. ReadPriceByType returns
        /// this same PriceDataContract type.
        /// </summary>
        public PriceDataContract ReadPrice(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PriceDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PriceDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PriceDataContract>>(_client.ReadPrice), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Wraps the identifier the same way as ReadPrice, but calls ReadPriceByQuantity on the
        /// service and yields a PriceByQuantityDataContract.
        /// </summary>
        public PriceByQuantityDataContract ReadPriceByQuantity(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PriceByQuantityDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PriceByQuantityDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PriceByQuantityDataContract>>(_client.ReadPriceByQuantity), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Selects a price through a ReadPriceByTypeDataContract instead of an identifier,
        /// forwarding that object unchanged in the envelope.
        /// </summary>
        public PriceDataContract ReadPriceByType(ReadPriceByTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PriceDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<ReadPriceByTypeDataContract>, Response<PriceDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<ReadPriceByTypeDataContract>, Response<PriceDataContract>>(_client.ReadPriceByType), new Request<ReadPriceByTypeDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads a pricing grid by identifier. ReadPricingGridByPath below returns the same result
        /// type from a string input.
        /// </summary>
        public PricingGridDataContract ReadPricingGrid(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingGridDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PricingGridDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PricingGridDataContract>>(_client.ReadPricingGrid), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Sends the path string as a Request&lt;string&gt; payload; this side does not parse or
        /// check it.
        /// </summary>
        public PricingGridDataContract ReadPricingGridByPath(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingGridDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<PricingGridDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<string>, Response<PricingGridDataContract>>(_client.ReadPricingGridByPath), new Request<string>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Forwards a PricingInfoReadDataContract and returns a PricingPriceCodeDataContract.
        /// Because the input and output types differ, the two generic arguments of Execute must
        /// match the delegate's signature.
        /// </summary>
        public PricingPriceCodeDataContract ReadPricingInfo(PricingInfoReadDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingPriceCodeDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PricingInfoReadDataContract>, Response<PricingPriceCodeDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<PricingInfoReadDataContract>, Response<PricingPriceCodeDataContract>>(_client.ReadPricingInfo), new Request<PricingInfoReadDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads a pricing policy by identifier, wrapped in a DataContractBase like the other Guid
        /// lookups.
        /// </summary>
        public PricingPolicyDataContract ReadPricingPolicy(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingPolicyDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<PricingPolicyDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<PricingPolicyDataContract>>(_client.ReadPricingPolicy), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Selects a pricing policy by a price code string, sent as Request&lt;string&gt;, and
        /// returns the same type as ReadPricingPolicy.
        /// </summary>
        public PricingPolicyDataContract ReadPricingPolicyByPriceCode(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PricingPolicyDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<PricingPolicyDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<string>, Response<PricingPolicyDataContract>>(_client.ReadPricingPolicyByPriceCode), new Request<string>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Looks up a printing template by name; the name string is the whole payload.
        /// </summary>
        public PrintingTemplateDataContract ReadPrintingTemplateByName(string request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<PrintingTemplateDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<string>, Response<PrintingTemplateDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<string>, Response<PrintingTemplateDataContract>>(_client.ReadPrintingTemplateByName), new Request<string>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Looks up a printing template by a PrintingTemplateType enum value, placed directly in
        /// the envelope.
        /// </summary>
        public PrintingTemplateDataContract ReadPrintingTemplateByType(PrintingTemplateType request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            // The enum value goes in as Request<PrintingTemplateType> without a range check here,
            // so any integer cast to the enum is forwarded.
            Response<PrintingTemplateDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<PrintingTemplateType>, Response<PrintingTemplateDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<PrintingTemplateType>, Response<PrintingTemplateDataContract>>(_client.ReadPrintingTemplateByType), new Request<PrintingTemplateType>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads a product by identifier. The last three methods share this exact shape and differ
        /// only in the service method and result type.
        /// </summary>
        public ProductDataContract ReadProduct(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ProductDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductDataContract>>(_client.ReadProduct), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads a product category by identifier, with the same sequence and DataContractBase
        /// wrapping as ReadProduct.
        /// </summary>
        public ProductCategoryDataContract ReadProductCategory(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ProductCategoryDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductCategoryDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductCategoryDataContract>>(_client.ReadProductCategory), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return response.DataContract;
        }
        
        /// <summary>
        /// Reads a product classification by identifier, following the same two-guard pattern as
        /// every other method in this file.
        /// </summary>
        public ProductClassificationDataContract ReadProductClassification(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<IPharmacyCdmService>.AutoRepair(ref _client, _container, false);
            Response<ProductClassificationDataContract> response = ServiceRepair<IPharmacyCdmService>.Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductClassificationDataContract>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<Infrastructure.DataContract.DataContractBase>, Response<ProductClassificationDataContract>>(_client.ReadProductClassification), new Request<Infrastructure.DataContract.DataContractBase>() { DataContract = new Infrastructure.DataContract.DataContractBase() { UniqueId = uniqueId } }, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // As in every method here, the payload is returned only after the post-call IsActive
            // check passes.
            return response.DataContract;
        }
    }
}
