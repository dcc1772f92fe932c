namespace Infrastructure.Proxy
{
    using System;
    using System.Configuration.Provider;
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.CDM.Meta;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;

    /// <summary>
    /// Class defines the wrapper methods that interact with requisite provider in order to gather
    /// data.
    /// </summary>
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, ICdmService
    {
        /// <summary>
        /// Method to perform the read Pharmacy Link Network Information.
        /// </summary>
        /// <param name="request">request contains Pharmacy Link Network Information</param>
        /// <returns>return Pharmacy Link Network Information</returns>
        public Response<PharmacyLinkNetworkDataContract> ReadPharmacyLinkNetwork(Request<DataContractBase> request)
        {
            // Every method in this class follows one pattern. It passes the matching operation of
            // this.Channel as a method group, with the caller's request, to this.Execute. The
            // response then goes back to the caller unchanged. The two generic arguments must name
            // the request and response types of that channel operation exactly, or the method
            // group will not convert to the delegate Execute expects.
            return this.Execute<Request<DataContractBase>, Response<PharmacyLinkNetworkDataContract>>(this.Channel.ReadPharmacyLinkNetwork, request);
        }

        /// <summary>
        /// Gets the Price using the identifier
        /// </summary>
        /// <param name="request">DataContractBase containing PriceUniqueId</param>
        /// <returns>PriceDataContract</returns>
        public Response<PriceDataContract> ReadPrice(Request<DataContractBase> request)
        {
            // Price is read through a DataContractBase request. ReadPriceByType below uses its own
            // request type for the same response contract.
            return this.Execute<Request<DataContractBase>, Response<PriceDataContract>>(this.Channel.ReadPrice, request);
        }

        /// <summary>
        /// Gets the Price By Quantity Records using Price
        /// </summary>
        /// <param name="request">DataContractBase containing PriceUniqueId</param>
        /// <returns>PriceByQuantityDataContract</returns>
        public Response<PriceByQuantityDataContract> ReadPriceByQuantity(Request<DataContractBase> request)
        {
            // This returns a single PriceByQuantityDataContract. The child-tenant variant below
            // returns an array, so the two are not interchangeable.
            return this.Execute<Request<DataContractBase>, Response<PriceByQuantityDataContract>>(this.Channel.ReadPriceByQuantity, request);
        }

        /// <summary>
        /// Gets price by quantity for all the child tenants.
        /// </summary>
        /// <param name="request">The request message containing the price unique identifier.</param>
        /// <returns>
        /// The message containing an array of price by quantity entities.
        /// </returns>
        public Response<PriceByQuantityDataContract[]> ReadPriceByQuantityChildTenant(Request<Guid> request)
        {
            // This operation takes a bare Guid, not a DataContractBase, so its generic arguments
            // differ from its neighbours. The result is an array with one entry per child tenant,
            // so callers must allow for any number of entries, including none.
            return this.Execute<Request<Guid>, Response<PriceByQuantityDataContract[]>>(this.Channel.ReadPriceByQuantityChildTenant, request);
        }

        /// <summary>
        /// Gets the Price using the category
        /// </summary>
        /// <param name="request">The request message containing the price request.</param>
        /// <returns>PriceDataContract</returns>
        public Response<PriceDataContract> ReadPriceByType(Request<ReadPriceByTypeDataContract> request)
        {
            // The request type is ReadPriceByTypeDataContract rather than DataContractBase, while
            // the response type matches ReadPrice.
            return this.Execute<Request<ReadPriceByTypeDataContract>, Response<PriceDataContract>>(this.Channel.ReadPriceByType, request);
        }

        /// <summary>
        /// Reads the Pricing Cost Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the  Pricing Cost Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingCostGridMetaDataContract"/></returns>
        public Response<PricingCostGridMetaDataContract> ReadPricingCostGridMeta(Request<DataContractBase> request)
        {
            // The grid meta reads that follow differ only in their response contract and channel
            // operation. Each pair must stay consistent with the other.
            return this.Execute<Request<DataContractBase>, Response<PricingCostGridMetaDataContract>>(this.Channel.ReadPricingCostGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Days Supply Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Days Supply Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingDaysSupplyGridMetaDataContract"/></returns>
        public Response<PricingDaysSupplyGridMetaDataContract> ReadPricingDaysSupplyGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingDaysSupplyGridMetaDataContract>>(this.Channel.ReadPricingDaysSupplyGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Fixed Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Fixed Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingFixedGridMetaDataContract"/></returns>
        public Response<PricingFixedGridMetaDataContract> ReadPricingFixedGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingFixedGridMetaDataContract>>(this.Channel.ReadPricingFixedGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Grid Details for selected Price Grid
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Grid.</param>
        /// <returns>An instance of <see cref="PricingGridDataContract"/></returns>
        public Response<PricingGridDataContract> ReadPricingGrid(Request<DataContractBase> request)
        {
            // This reads the grid itself, not its meta layout. It returns PricingGridDataContract,
            // the same type that ReadPricingGridByPath returns.
            return this.Execute<Request<DataContractBase>, Response<PricingGridDataContract>>(this.Channel.ReadPricingGrid, request);
        }

        /// <summary>
        /// Reads the pricing grid by node path.
        /// </summary>
        /// <param name="request">The criteria to read the pricing grid by node path.</param>
        /// <returns>An instance of <see cref="PricingGridDataContract"/></returns>
        public Response<PricingGridDataContract> ReadPricingGridByPath(Request<string> request)
        {
            // The key here is a string node path rather than an identifier held in a data
            // contract. The path goes to the channel exactly as the caller gave it. Nothing here
            // trims, validates or checks it for null or empty first.
            return this.Execute<Request<string>, Response<PricingGridDataContract>>(this.Channel.ReadPricingGridByPath, request);
        }

        /// <summary>
        /// Reads the Pricing Mixed Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Mixed Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingMixedGridMetaDataContract"/></returns>
        public Response<PricingMixedGridMetaDataContract> ReadPricingMixedGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingMixedGridMetaDataContract>>(this.Channel.ReadPricingMixedGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Policy Details for selected Price Policy
        /// </summary>
        /// <param name="request">DataContractBase containing PricingUniqueId</param>
        /// <returns>PricingPolicyDataContract</returns>
        public Response<PricingPolicyDataContract> ReadPricingPolicy(Request<DataContractBase> request)
        {
            // The policy is keyed by a DataContractBase here. ReadPricingPolicyByPriceCode reaches
            // the same response type through a string key.
            return this.Execute<Request<DataContractBase>, Response<PricingPolicyDataContract>>(this.Channel.ReadPricingPolicy, request);
        }

        /// <summary>
        /// Reads the Pricing Policy Details for selected Price Policy
        /// </summary>
        /// <param name="request">The request containing the price code</param>
        /// <returns>PricingPolicyDataContract</returns>
        public Response<PricingPolicyDataContract> ReadPricingPolicyByPriceCode(Request<string> request)
        {
            // As with the grid lookup by path, the price code is a plain string passed through as
            // given. Any handling of an unknown or empty code belongs to the channel operation,
            // not to this method.
            return this.Execute<Request<string>, Response<PricingPolicyDataContract>>(this.Channel.ReadPricingPolicyByPriceCode, request);
        }

        /// <summary>
        /// Reads the Pricing Product Grid Meta data requested.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Product Grid Meta data.</param>
        /// <returns>An instance of <see cref="PricingProductGridMetaDataContract"/></returns>
        public Response<PricingProductGridMetaDataContract> ReadPricingProductGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingProductGridMetaDataContract>>(this.Channel.ReadPricingProductGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Quantity Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Quantity Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingQuantityGridMetaDataContract"/></returns>
        public Response<PricingQuantityGridMetaDataContract> ReadPricingQuantityGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingQuantityGridMetaDataContract>>(this.Channel.ReadPricingQuantityGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Rounding Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Rounding Grid Meta.</param>
        /// <returns>An instance of <see cref="PricingRoundingGridMetaDataContract"/></returns>
        public Response<PricingRoundingGridMetaDataContract> ReadPricingRoundingGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingRoundingGridMetaDataContract>>(this.Channel.ReadPricingRoundingGridMeta, request);
        }

        /// <summary>
        /// Reads the Pricing Unit Grid Meta.
        /// </summary>
        /// <param name="request">The criteria to read the Pricing Unit Grid Meta</param>
        /// <returns>An instance of <see cref="PricingUnitGridMetaDataContract"/></returns>
        public Response<PricingUnitGridMetaDataContract> ReadPricingUnitGridMeta(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<PricingUnitGridMetaDataContract>>(this.Channel.ReadPricingUnitGridMeta, request);
        }

        /// <summary>
        /// Gets the information about the Product selected.
        /// </summary>
        /// <param name="request">DataContractBase containing ProductUniqueId</param>
        /// <returns>ProductDataContract</returns>
        public Response<ProductDataContract> ReadProduct(Request<DataContractBase> request)
        {
            // Product reads keyed by a DataContractBase share this shape. Only the response
            // contract and channel operation change from one to the next.
            return this.Execute<Request<DataContractBase>, Response<ProductDataContract>>(this.Channel.ReadProduct, request);
        }

        /// <summary>
        /// Gets the category information for the products.
        /// </summary>
        /// <param name="request">DataContractBase containing ProductUniqueId</param>
        /// <returns>Product category collection.</returns>
        public Response<ProductCategoryDataContract> ReadProductCategory(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductCategoryDataContract>>(this.Channel.ReadProductCategory, request);
        }

        /// <summary>
        /// Gets product classification for the selected product unique identifier.
        /// </summary>
        /// <param name="request">The data request contains the selected product unique identifier.</param>
        /// <returns>The product classification collection.</returns>
        public Response<ProductClassificationDataContract> ReadProductClassification(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductClassificationDataContract>>(this.Channel.ReadProductClassification, request);
        }

        /// <summary>
        /// Gets configuration details for the selected Product UniqueId
        /// </summary>
        /// <param name="request">DataContractBase containing Product UniqueId</param>
        /// <returns>The product configuration data contract collection.</returns>
        public Response<ProductConfigurationDataContract> ReadProductConfiguration(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductConfigurationDataContract>>(this.Channel.ReadProductConfiguration, request);
        }

        /// <summary>
        /// Gets product configuration product unique identifier.
        /// </summary>
        /// <param name="request">The request contains product unique identifier.</param>
        /// <returns>A collection of ProductConfigurationDataContract</returns>
        public Response<ProductConfigurationDataContract> ReadProductConfigurationByProductUniqueId(Request<DataContractBase> request)
        {
            // The response type is the same as in ReadProductConfiguration, and the request is
            // also a DataContractBase. The channel operation is the only thing that tells the two
            // apart.
            return this.Execute<Request<DataContractBase>, Response<ProductConfigurationDataContract>>(this.Channel.ReadProductConfigurationByProductUniqueId, request);
        }

        /// <summary>
        /// Gets product file information for the selected product unique identifier.
        /// </summary>
        /// <param name="request">The request message containing the request message.</param>
        /// <returns>The product file data.</returns>
        public Response<ProductFileDataContract[]> ReadProductFile(Request<ReadProductFileDataContract> request)
        {
            // This request uses its own contract type, ReadProductFileDataContract, and the result
            // is an array of files rather than a single contract. Changing either side means
            // changing both generic arguments together.
            return this.Execute<Request<ReadProductFileDataContract>, Response<ProductFileDataContract[]>>(this.Channel.ReadProductFile, request);
        }

        /// <summary>
        /// Gets the product identifier information for the selected product unique identifier.
        /// </summary>
        /// <param name="request">The request message containing the selected product unique identifier.</param>
        /// <returns>The product identifier information.</returns>
        public Response<ProductIdentifierDataContract> ReadProductIdentifier(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductIdentifierDataContract>>(this.Channel.ReadProductIdentifier, request);
        }

        /// <summary>
        /// Gets the product identifier by product unique identifier.
        /// </summary>
        /// <param name="request">The request contains the product unique identifier.</param>
        /// <returns>The product identifier information.</returns>
        public Response<ProductIdentifierDataContract> ReadProductIdentifierByProductUniqueId(Request<Guid> request)
        {
            // This overload takes a Guid, whereas ReadProductIdentifier takes a DataContractBase.
            // Both return ProductIdentifierDataContract, so the two methods differ only in how the
            // product is keyed.
            return this.Execute<Request<Guid>, Response<ProductIdentifierDataContract>>(this.Channel.ReadProductIdentifierByProductUniqueId, request);
        }

        /// <summary>
        /// Gets the image information for the selected product unique identifier.
        /// </summary>
        /// <param name="request">Request containing the data to gather information for.</param>
        /// <returns>Image data that has been received.</returns>
        public Response<ProductImageDataContract> ReadProductImage(Request<DataContractBase> request)
        {
            // The image contract is passed back exactly as the channel returns it, with nothing
            // added or removed here.
            return this.Execute<Request<DataContractBase>, Response<ProductImageDataContract>>(this.Channel.ReadProductImage, request);
        }

        /// <summary>
        /// Gets the information about the ingredient.
        /// </summary>
        /// <param name="request">DataContractBase containing ProductUniqueId</param>
        /// <returns>ProductIngredientDataContract</returns>
        public Response<ProductIngredientDataContract> ReadProductIngredient(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductIngredientDataContract>>(this.Channel.ReadProductIngredient, request);
        }

        /// <summary>
        /// Gets product pack inventory for the specified criteria.
        /// </summary>
        /// <param name="request">The request message containing the selected criteria.</param>
        /// <returns>The message containing product inventory information.</returns>
        public Response<InventoryPackDataContract[]> ReadProductPacksInventory(Request<ReadInventoryPackDataContract> request)
        {
            // Pack inventory is the only read here keyed by ReadInventoryPackDataContract, and it
            // returns an array. The array shape comes straight from the channel operation.
            return this.Execute<Request<ReadInventoryPackDataContract>, Response<InventoryPackDataContract[]>>(this.Channel.ReadProductPacksInventory, request);
        }

        /// <summary>
        /// Gets the product personalized for selected product unique identifier.
        /// </summary>
        /// <param name="request">The request message containing the request message.</param>
        /// <returns>The product personalization data.</returns>
        public Response<ProductPersonalizedDataContract> ReadProductPersonalized(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductPersonalizedDataContract>>(this.Channel.ReadProductPersonalized, request);
        }

        /// <summary>
        /// Gets the product SIG information for the selected product unique identifier.
        /// </summary>
        /// <param name="request">Request containing the data to gather information for.</param>
        /// <returns>The SIG information that has been received.</returns>
        public Response<ProductSigDataContract> ReadProductSig(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductSigDataContract>>(this.Channel.ReadProductSig, request);
        }

        /// <summary>
        /// Gets the product third party coverage for the selected product unique identifier.
        /// </summary>
        /// <param name="request">Request containing the data to gather information for.</param>
        /// <returns>The product third party coverage collection.</returns>
        public Response<ProductThirdPartyCoverageDataContract> ReadProductThirdPartyCoverage(Request<DataContractBase> request)
        {
            // The three third-party reads that follow all take a DataContractBase. Each one maps
            // to its own channel operation and response contract.
            return this.Execute<Request<DataContractBase>, Response<ProductThirdPartyCoverageDataContract>>(this.Channel.ReadProductThirdPartyCoverage, request);
        }

        /// <summary>
        /// Gets the product third party details for the selected product unique identifier.
        /// </summary>
        /// <param name="request">The request containing the product unique identifiers.</param>
        /// <returns>The product third party collection.</returns>
        public Response<ProductThirdPartyProgramDataContract> ReadProductThirdPartyProgram(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductThirdPartyProgramDataContract>>(this.Channel.ReadProductThirdPartyProgram, request);
        }

        /// <summary>
        /// Gets the product third party special consideration for the selected product unique identifier.
        /// </summary>
        /// <param name="request">The request containing the product unique identifiers.</param>
        /// <returns>The product third party special consideration collection.</returns>
        public Response<ProductThirdPartySpecialConsiderationDataContract> ReadProductThirdPartySpecialConsideration(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductThirdPartySpecialConsiderationDataContract>>(this.Channel.ReadProductThirdPartySpecialConsideration, request);
        }

        /// <summary>
        /// Gets the product warning codes for the selected product unique identifier.
        /// </summary>
        /// <param name="request">Request containing the data to gather information for.</param>
        /// <returns>The product warning codes information that has been received.</returns>
        public Response<ProductWarningCodeDataContract> ReadProductWarningCode(Request<DataContractBase> request)
        {
            // Warning codes are read and returned as one contract. Any collection inside it comes
            // from the channel unchanged.
            return this.Execute<Request<DataContractBase>, Response<ProductWarningCodeDataContract>>(this.Channel.ReadProductWarningCode, request);
        }

        /// <summary>
        /// Gets the information about the Product Group selected.
        /// </summary>
        /// <param name="request">DataContractBase containing ProductUniqueId</param>
        /// <returns>ProductsGroupDataContractList</returns>
        public Response<ProductsGroupDataContract> ReadProductsGroup(Request<DataContractBase> request)
        {
            return this.Execute<Request<DataContractBase>, Response<ProductsGroupDataContract>>(this.Channel.ReadProductsGroup, request);
        }

        /// <summary>
        /// Gets the information about the Product Group for the selected pack.
        /// </summary>
        /// <param name="request">The request containing the pack unique identifier</param>
        /// <returns>ProductsGroupDataContractList</returns>
        public Response<ProductsGroupDataContract> ReadProductsGroupByPackUniqueId(Request<Guid> request)
        {
            // This operation is keyed by a pack Guid. ReadProductsGroup just above takes a
            // DataContractBase and returns the same contract type, so keep the two generic
            // argument lists apart when editing either one.
            return this.Execute<Request<Guid>, Response<ProductsGroupDataContract>>(this.Channel.ReadProductsGroupByPackUniqueId, request);
        }
    }
}
