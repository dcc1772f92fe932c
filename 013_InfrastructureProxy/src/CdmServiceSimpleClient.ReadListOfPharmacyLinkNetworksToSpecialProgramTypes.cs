using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System.Collections.Generic;
using Unity;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Cdm service client.
    /// </summary>
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient
    {
        /// <summary>
        /// Reads the list of pharmacy link network.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of pharmacy link network.</returns>
        public PharmacyLinkNetworkDataContract[] ReadListOfPharmacyLinkNetworks(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair runs before the call so that the delegate passed on the next line binds
            // to the repaired client; _client.ReadListOfPharmacyLinkNetworks is read when the
            // arguments are evaluated, so moving this after that point would bind to the client as
            // it was before the repair.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The caller's identifier list is wrapped unchanged in a Request, and _client is
            // passed by reference so that Execute can swap in a new channel through the container.
            // The method group is still bound to the instance read here.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<PharmacyLinkNetworkDataContract[]>>(
                ref _client, _container, _client.ReadListOfPharmacyLinkNetworks,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The session can end while the call is in flight. This second check makes the method
            // return null instead of handing reference data to a caller that no longer has an
            // active user context, even when the service answered.
            if (!_userContextSensitive.IsActive) { return null; }

            // This is reached only when the session was active both before and after the call.
            // Callers must treat null as "no session" as well as whatever the service itself
            // returns.
            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of price by quantities.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of price by quantities.</returns>
        public PriceByQuantityDataContract[] ReadListOfPriceByQuantities(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // This keeps the same order as the other reads: repair first, then bind the
            // ReadListOfPriceByQuantities delegate to the resulting _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The request wraps the identifier list as given; an empty or duplicate list is passed
            // through without any checking on this side.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<PriceByQuantityDataContract[]>>(
                ref _client, _container, _client.ReadListOfPriceByQuantities,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The session is checked again after the round trip, so a logout during the call
            // yields null rather than prices.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of prices.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of prices.</returns>
        public PriceDataContract[] ReadListOfPrices(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair must come before the next statement, because the delegate argument
            // captures the current _client instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // _client is passed by reference so that Execute can replace it; the delegate remains
            // bound to the instance read at this point.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<PriceDataContract[]>>(
                ref _client, _container, _client.ReadListOfPrices,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // A session that ended during the call discards the response and returns null.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of pricing grids.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of pricing grids.</returns>
        public PricingGridDataContract[] ReadListOfPricingGrids(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before the delegate is taken from it.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is forwarded unchanged inside a Request.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<PricingGridDataContract[]>>(
                ref _client, _container, _client.ReadListOfPricingGrids,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Pricing grids are dropped if the user context went inactive during the call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of printing templates.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of printing templates.</returns>
        public PrintingTemplateDataContract[] ReadListOfPrintingTemplates(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired first so that ReadListOfPrintingTemplates binds to the usable
            // instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // Execute may replace _client through the container; this method keeps no other
            // reference to it.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<PrintingTemplateDataContract[]>>(
                ref _client, _container, _client.ReadListOfPrintingTemplates,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The result is withheld when the session ended mid-call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product categories.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product categories.</returns>
        public ProductCategoryDataContract[] ReadListOfProductCategories(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the delegate capture, as in every read in this class.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The request carries the caller's identifiers without filtering them.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductCategoryDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductCategories,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The category list is returned only if the session is still active.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product classifications.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product classifications.</returns>
        public ProductClassificationDataContract[] ReadListOfProductClassifications(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before the delegate is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is passed through unchanged.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductClassificationDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductClassifications,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // A lost session turns the response into null.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product identifiers.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product identifiers.</returns>
        public ProductIdentifierDataContract[] ReadListOfProductIdentifiers(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The order matters here: repair first, then capture
            // _client.ReadListOfProductIdentifiers.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The same Request wrapper and the same trailing argument are used as in the other
            // reads.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductIdentifierDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductIdentifiers,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Identifiers are discarded if the user context became inactive.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product images.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product images.</returns>
        public ProductImageDataContract[] ReadListOfProductImages(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before its delegate is captured.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The image records are requested by the identifier list as given.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductImageDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductImages,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned when the session ended during the call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product ingredients.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product ingredients.</returns>
        public ProductIngredientDataContract[] ReadListOfProductIngredients(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the delegate capture.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The caller's identifiers are wrapped and sent as they are.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductIngredientDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductIngredients,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The response is dropped if the session is no longer active.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product sigs.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product sigs.</returns>
        public ProductSigDataContract[] ReadListOfProductSigs(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired first so that the sig delegate binds to the current instance.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is forwarded unchanged.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductSigDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductSigs,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned if the session ended in flight.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product third party coverages.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product third party coverages.</returns>
        public ProductThirdPartyCoverageDataContract[] ReadListOfProductThirdPartyCoverages(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair must stay ahead of the delegate capture on the next statement.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifiers are passed through inside a Request.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductThirdPartyCoverageDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductThirdPartyCoverages,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Coverage data is withheld once the user context is inactive.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product third party programs.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product third party programs.</returns>
        public ProductThirdPartyProgramDataContract[] ReadListOfProductThirdPartyPrograms(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before the delegate is captured.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The request carries the caller's list unchanged.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductThirdPartyProgramDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductThirdPartyPrograms,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // A session ended during the call yields null.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product third party special considerations.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product third party special considerations.</returns>
        public ProductThirdPartySpecialConsiderationDataContract[] ReadListOfProductThirdPartySpecialConsiderations(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the capture of the delegate from _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is wrapped as given.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductThirdPartySpecialConsiderations,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Considerations are discarded if the session went inactive.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of product warning codes.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of product warning codes.</returns>
        public ProductWarningCodeDataContract[] ReadListOfProductWarningCodes(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired first, then its delegate is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifiers are forwarded without checks.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductWarningCodeDataContract[]>>(
                ref _client, _container, _client.ReadListOfProductWarningCodes,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned when the user context ended mid-call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of products.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of products.</returns>
        public ProductDataContract[] ReadListOfProducts(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // Products use the same order as every read: repair, then bind to _client.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The caller's identifier list is sent as it is.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProductDataContract[]>>(
                ref _client, _container, _client.ReadListOfProducts,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Product data is returned only while the session remains active.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of professional types.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of professional types.</returns>
        public ProfessionalTypeDataContract[] ReadListOfProfessionalTypes(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the delegate capture.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifiers are wrapped unchanged.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProfessionalTypeDataContract[]>>(
                ref _client, _container, _client.ReadListOfProfessionalTypes,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned if the session ended during the call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of provinces.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of provinces.</returns>
        public ProvinceDataContract[] ReadListOfProvinces(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before ReadListOfProvinces is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is passed through.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<ProvinceDataContract[]>>(
                ref _client, _container, _client.ReadListOfProvinces,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Provinces are dropped when the user context is inactive.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of role.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of role.</returns>
        public IEnumerable<RoleDataContract> ReadListOfRole(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair comes first; this read returns IEnumerable rather than an array but
            // otherwise follows the same sequence.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The response type is IEnumerable, so callers must not assume an array here.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<IEnumerable<RoleDataContract>>>(
                ref _client, _container, _client.ReadListOfRole,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Role data is withheld if the session ended mid-call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of role access.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of role access.</returns>
        public IEnumerable<RoleAccessDataContract> ReadListOfRoleAccess(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before the delegate is captured.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The result is typed as IEnumerable, like ReadListOfRole.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<IEnumerable<RoleAccessDataContract>>>(
                ref _client, _container, _client.ReadListOfRoleAccess,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Access data is returned only while the session is still active.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of sigs.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of sigs.</returns>
        public SigDataContract[] ReadListOfSigs(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the sig delegate capture.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is forwarded unchanged.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<SigDataContract[]>>(
                ref _client, _container, _client.ReadListOfSigs,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned if the user context ended during the call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of special considerations.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of special considerations.</returns>
        public SpecialConsiderationDataContract[] ReadListOfSpecialConsiderations(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The client is repaired before it is bound.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The caller's identifiers are wrapped as given.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<SpecialConsiderationDataContract[]>>(
                ref _client, _container, _client.ReadListOfSpecialConsiderations,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // The response is dropped when the session is no longer active.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

        /// <summary>
        /// Reads the list of special program types.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>The list of special program types.</returns>
        public SpecialProgramTypeDataContract[] ReadListOfSpecialProgramTypes(GuidListDataContract request)
        {

            // -------------------------------------------------
            // boolean is used to confirm we are still using an valid userContext
            // disable the retry if we are in a no user context scenario eg. offline 
            // -------------------------------------------------
            if (!_userContextSensitive.IsActive) { return null; }



            // The repair precedes the delegate capture.
            ServiceRepair<ICdmService>.AutoRepair(ref _client, _container);

            // The identifier list is passed through inside a Request.
            var response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<SpecialProgramTypeDataContract[]>>(
                ref _client, _container, _client.ReadListOfSpecialProgramTypes,
                new Request<GuidListDataContract> { DataContract = request }, true);

            // Null is returned if the session ended during the call.
            if (!_userContextSensitive.IsActive) { return null; }

            return response.DataContract;
        }

    }
}
