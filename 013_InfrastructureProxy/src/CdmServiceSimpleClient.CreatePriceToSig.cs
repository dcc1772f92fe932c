/*
 * Sends create requests for a set of CDM records to the remote ICdmService and returns the
 * identifier the service gives each new record. Every method follows the same sequence. It returns
 * default(Guid) at once when the shared user context is not active. Otherwise it calls
 * ServiceRepair.AutoRepair on the shared _client with _container, then sends the data contract
 * wrapped in a Request<T> through ServiceRepair.Execute. It checks the user context again before
 * reading UniqueId from the response's DataContract. Both helpers take _client by ref, so any call
 * may leave a different client instance for the calls that follow.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using System;

namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient
    {
        #region Public methods
        
        /// <summary>
        /// Creates a price record through the service's CreatePrice operation and returns the
        /// UniqueId taken from the reply.
        /// </summary>
        public Guid CreatePrice(PriceDataContract request)
        {
            // This guard comes first, so an inactive user context causes no remote call, and the
            // caller gets default(Guid) instead of an identifier.
            if (!_userContextSensitive.IsActive) return default(Guid);
            // AutoRepair must run before the next line, because that line reads _client to build
            // the delegate. The delegate therefore targets the client as it stands after any
            // repair. The false argument is passed to the helper unchanged.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            // The method group _client.CreatePrice is bound to whichever instance _client holds
            // when the arguments are evaluated. The caller's contract is carried in the
            // DataContract property of a new Request<PriceDataContract>, and the trailing true is
            // handed to Execute as is.
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreatePrice, new Request<PriceDataContract> { DataContract = request }, true);
            // IsActive is read a second time after the remote call. If the context has become
            // inactive in the meantime, the response is discarded and default(Guid) is returned,
            // even though the service may already have created the record.
            if (!_userContextSensitive.IsActive) return default(Guid);
            // The returned identifier comes from the DataContract inside the response, not from
            // anything set on the request that was sent.
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a quantity-based price through CreatePriceByQuantity, with the same guard,
        /// repair, execute and recheck steps as CreatePrice.
        /// </summary>
        public Guid CreatePriceByQuantity(PriceByQuantityDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreatePriceByQuantity, new Request<PriceByQuantityDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a PricingGridDataContract to CreatePricingGrid and returns the new record's
        /// UniqueId, or default(Guid) when the context is inactive before or after the call.
        /// </summary>
        public Guid CreatePricingGrid(PricingGridDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreatePricingGrid, new Request<PricingGridDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a pricing policy through CreatePricingPolicy. The identifier is read only after
        /// the second context check passes.
        /// </summary>
        public Guid CreatePricingPolicy(PricingPolicyDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreatePricingPolicy, new Request<PricingPolicyDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a product through CreateProduct. The request is wrapped in
        /// Request&lt;ProductDataContract&gt; before Execute sends it.
        /// </summary>
        public Guid CreateProduct(ProductDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProduct, new Request<ProductDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a product category through CreateProductCategory and returns its UniqueId when
        /// the context stays active throughout.
        /// </summary>
        public Guid CreateProductCategory(ProductCategoryDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductCategory, new Request<ProductCategoryDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a ProductClassificationDataContract to CreateProductClassification. The client may
        /// be replaced by AutoRepair before the delegate is taken.
        /// </summary>
        public Guid CreateProductClassification(ProductClassificationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductClassification, new Request<ProductClassificationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a product configuration through CreateProductConfiguration. An inactive context
        /// returns default(Guid) without contacting the service.
        /// </summary>
        public Guid CreateProductConfiguration(ProductConfigurationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductConfiguration, new Request<ProductConfigurationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a product identifier record through CreateProductIdentifier and returns the
        /// UniqueId from the response contract.
        /// </summary>
        public Guid CreateProductIdentifier(ProductIdentifierDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductIdentifier, new Request<ProductIdentifierDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a ProductImageDataContract to CreateProductImage and follows the same four steps
        /// as the other create methods.
        /// </summary>
        public Guid CreateProductImage(ProductImageDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductImage, new Request<ProductImageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        
        /// <summary>
        /// Creates a product ingredient through CreateProductIngredient. A context that turns
        /// inactive during the call makes the method return default(Guid).
        /// </summary>
        public Guid CreateProductIngredient(ProductIngredientDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductIngredient, new Request<ProductIngredientDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a personalized product entry through CreateProductPersonalized and returns the
        /// service-assigned UniqueId.
        /// </summary>
        public Guid CreateProductPersonalized(ProductPersonalizedDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductPersonalized, new Request<ProductPersonalizedDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a ProductSigDataContract to CreateProductSig, wrapped in
        /// Request&lt;ProductSigDataContract&gt;.
        /// </summary>
        public Guid CreateProductSig(ProductSigDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductSig, new Request<ProductSigDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a third-party coverage record through CreateProductThirdPartyCoverage, with
        /// context checks before and after the remote call.
        /// </summary>
        public Guid CreateProductThirdPartyCoverage(ProductThirdPartyCoverageDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductThirdPartyCoverage, new Request<ProductThirdPartyCoverageDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a third-party program record through CreateProductThirdPartyProgram and returns
        /// its UniqueId.
        /// </summary>
        public Guid CreateProductThirdPartyProgram(ProductThirdPartyProgramDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductThirdPartyProgram, new Request<ProductThirdPartyProgramDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a ProductThirdPartySpecialConsiderationDataContract to
        /// CreateProductThirdPartySpecialConsideration, using the same repair-then-execute order.
        /// </summary>
        public Guid CreateProductThirdPartySpecialConsideration(ProductThirdPartySpecialConsiderationDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductThirdPartySpecialConsideration, new Request<ProductThirdPartySpecialConsiderationDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a product warning code through CreateProductWarningCode. The delegate is taken
        /// from _client only after AutoRepair has run.
        /// </summary>
        public Guid CreateProductWarningCode(ProductWarningCodeDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductWarningCode, new Request<ProductWarningCodeDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a products group through CreateProductsGroup and returns default(Guid) whenever
        /// the user context is inactive at either check.
        /// </summary>
        public Guid CreateProductsGroup(ProductsGroupDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductsGroup, new Request<ProductsGroupDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a products group pack through CreateProductsGroupPack, wrapping the contract in
        /// Request&lt;ProductsGroupPackDataContract&gt;.
        /// </summary>
        public Guid CreateProductsGroupPack(ProductsGroupPackDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProductsGroupPack, new Request<ProductsGroupPackDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a professional type through CreateProfessionalType and returns the UniqueId
        /// found in the response's DataContract.
        /// </summary>
        public Guid CreateProfessionalType(ProfessionalTypeDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProfessionalType, new Request<ProfessionalTypeDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a ProvinceDataContract to CreateProvince. The call is skipped entirely when the
        /// context is inactive on entry.
        /// </summary>
        public Guid CreateProvince(ProvinceDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateProvince, new Request<ProvinceDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a role through CreateRole, with the same guard, repair, execute and recheck
        /// sequence.
        /// </summary>
        public Guid CreateRole(RoleDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateRole, new Request<RoleDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Creates a role access entry through CreateRoleAccess and returns its UniqueId when the
        /// context remains active.
        /// </summary>
        public Guid CreateRoleAccess(RoleAccessDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateRoleAccess, new Request<RoleAccessDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }
        
        /// <summary>
        /// Sends a SigDataContract to CreateSig, the last create method here. It returns the
        /// response's UniqueId, or default(Guid) if either context check fails.
        /// </summary>
        public Guid CreateSig(SigDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
            var response = ServiceRepair<ICdmService>.Execute(ref _client, _container, _client.CreateSig, new Request<SigDataContract> { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return response.DataContract.UniqueId;

        }

        #endregion
    }
}
