/*
 * Exposes a run of IPharmacyCdmService read operations, from medical conditions through tenants,
 * as client methods. Each takes a request that wraps a list of Guids and returns a response that
 * wraps an array of the matching data contracts. Every method follows one pattern: it passes the
 * operation of the same name on the inherited Channel, as a delegate, together with the untouched
 * request, to the inherited Execute helper, and returns Execute's result as is. The methods hold
 * no state of their own and never read or change the request or response, so they can be called in
 * any order.
 */
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.CDM;
using Infrastructure.Common;

namespace Infrastructure.Proxy
{
    partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        #region IPharmacyCdmService Members

		/// <summary>
		/// Medical conditions come back as a MedicalConditionDataContract array inside the
		/// response; the Guid list in the request says which records to read. Nothing here checks
		/// the request, so a null request or an empty Guid list reaches Execute unchanged.
		/// </summary>
		public Response<MedicalConditionDataContract[]> ReadListOfMedicalConditions(Request<GuidListDataContract> request)
        {
            // Channel.ReadListOfMedicalConditions is a method group converted to a delegate, so
            // the Channel property is read again on every call rather than captured once; the
            // operation itself runs only when Execute invokes the delegate.
            return Execute<Request<GuidListDataContract>, Response<MedicalConditionDataContract[]>>(Channel.ReadListOfMedicalConditions, request);
        }

		/// <summary>
		/// The fully qualified names in this signature resolve to the same Response, Request,
		/// PackSizeDataContract and GuidListDataContract types that the using directives import.
		/// The signature is therefore identical to the short-named ones elsewhere and still
		/// satisfies the interface member.
		/// </summary>
		public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.PackSizeDataContract[]> ReadListOfPackSizes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // The type arguments name the request type first and the response type second, copied
            // from this method's own signature; a change to the interface signature has to be made
            // in both places.
            return Execute<Request<GuidListDataContract>, Response<PackSizeDataContract[]>>(Channel.ReadListOfPackSizes, request);
        }

		/// <summary>
		/// Third-party coverage records for packs; the request and response shapes are the same as
		/// for the other list reads, and only the element type and the channel operation differ.
		/// </summary>
		public Response<PackThirdPartyCoverageDataContract[]> ReadListOfPackThirdPartyCoverages(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PackThirdPartyCoverageDataContract[]>>(Channel.ReadListOfPackThirdPartyCoverages, request);
        }

		public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.PackUnitDataContract[]> ReadListOfPackUnits(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PackUnitDataContract[]>>(Channel.ReadListOfPackUnits, request);
        }

		/// <summary>
		/// The channel operation called here is ReadListOfPacks; ReadListOfPacksIncludingDeleted
		/// below takes the same request type and returns the same PackDataContract array type.
		/// </summary>
		public Response<PackDataContract[]> ReadListOfPacks(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PackDataContract[]>>(Channel.ReadListOfPacks, request);
        }

		/// <summary>
		/// The only difference from ReadListOfPacks is the channel operation forwarded to. Which
		/// records come back, deleted or not, is decided by that operation and not by anything in
		/// this method.
		/// </summary>
		public Response<PackDataContract[]> ReadListOfPacksIncludingDeleted(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PackDataContract[]>>(Channel.ReadListOfPacksIncludingDeleted, request);
        }

		/// <summary>
		/// Parameters are read the same way: one Guid list in, one ParameterDataContract array out,
		/// with no filtering done on the client side.
		/// </summary>
		public Response<ParameterDataContract[]> ReadListOfParameters(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ParameterDataContract[]>>(Channel.ReadListOfParameters, request);
        }

		public Response<PersonalRelationshipDataContract[]> ReadListOfPersonalRelationships(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PersonalRelationshipDataContract[]>>(Channel.ReadListOfPersonalRelationships, request);
        }

		/// <summary>
		/// Another fully qualified signature; it is the same as writing
		/// Response&lt;PriceByQuantityDataContract[]&gt; and Request&lt;GuidListDataContract&gt;
		/// with the imported names.
		/// </summary>
		public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.PriceByQuantityDataContract[]> ReadListOfPriceByQuantities(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PriceByQuantityDataContract[]>>(Channel.ReadListOfPriceByQuantities, request);
        }

		/// <summary>
		/// Prices and price-by-quantity entries are separate operations with separate element
		/// types, so each needs its own Execute call with its own type arguments.
		/// </summary>
		public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.PriceDataContract[]> ReadListOfPrices(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PriceDataContract[]>>(Channel.ReadListOfPrices, request);
        }

		public Response<PricingGridDataContract[]> ReadListOfPricingGrids(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PricingGridDataContract[]>>(Channel.ReadListOfPricingGrids, request);
        }

		public Response<PricingPolicyDataContract[]> ReadListOfPricingPolicies(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PricingPolicyDataContract[]>>(Channel.ReadListOfPricingPolicies, request);
        }

		public Response<PrintingTemplateDataContract[]> ReadListOfPrintingTemplates(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<PrintingTemplateDataContract[]>>(Channel.ReadListOfPrintingTemplates, request);
        }

		public Response<ProductCategoryDataContract[]> ReadListOfProductCategories(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductCategoryDataContract[]>>(Channel.ReadListOfProductCategories, request);
        }

		public Response<ProductClassificationDataContract[]> ReadListOfProductClassifications(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductClassificationDataContract[]>>(Channel.ReadListOfProductClassifications, request);
        }

		public Response<ProductIdentifierDataContract[]> ReadListOfProductIdentifiers(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductIdentifierDataContract[]>>(Channel.ReadListOfProductIdentifiers, request);
        }

		public Response<ProductImageDataContract[]> ReadListOfProductImages(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductImageDataContract[]>>(Channel.ReadListOfProductImages, request);
        }

		public Response<ProductIngredientDataContract[]> ReadListOfProductIngredients(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductIngredientDataContract[]>>(Channel.ReadListOfProductIngredients, request);
        }

		/// <summary>
		/// Product sigs and the plain sigs read by ReadListOfSigs use different contract types,
		/// ProductSigDataContract and SigDataContract, and different channel operations.
		/// </summary>
		public Response<ProductSigDataContract[]> ReadListOfProductSigs(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductSigDataContract[]>>(Channel.ReadListOfProductSigs, request);
        }

		/// <summary>
		/// The product third-party reads, covering coverages, programs and special considerations,
		/// each forward to their own channel operation, even though all three are keyed by the same
		/// Guid list request.
		/// </summary>
		public Response<ProductThirdPartyCoverageDataContract[]> ReadListOfProductThirdPartyCoverages(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductThirdPartyCoverageDataContract[]>>(Channel.ReadListOfProductThirdPartyCoverages, request);
        }

		public Response<ProductThirdPartyProgramDataContract[]> ReadListOfProductThirdPartyPrograms(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductThirdPartyProgramDataContract[]>>(Channel.ReadListOfProductThirdPartyPrograms, request);
        }

		public Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadListOfProductThirdPartySpecialConsiderations(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(Channel.ReadListOfProductThirdPartySpecialConsiderations, request);
        }

		public Response<ProductWarningCodeDataContract[]> ReadListOfProductWarningCodes(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductWarningCodeDataContract[]>>(Channel.ReadListOfProductWarningCodes, request);
        }

		/// <summary>
		/// Products are read by Guid list like every other entity here; related data such as
		/// identifiers, images or ingredients is not fetched by this call and has its own
		/// ReadListOf method above.
		/// </summary>
		public Response<ProductDataContract[]> ReadListOfProducts(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductDataContract[]>>(Channel.ReadListOfProducts, request);
        }

		public Response<ProfessionalTypeDataContract[]> ReadListOfProfessionalTypes(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProfessionalTypeDataContract[]>>(Channel.ReadListOfProfessionalTypes, request);
        }

		public Response<ProvinceDataContract[]> ReadListOfProvinces(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProvinceDataContract[]>>(Channel.ReadListOfProvinces, request);
        }

		/// <summary>
		/// The signature is fully qualified like the other long-form signatures, and the body uses
		/// the short names, which resolve to the same types through the using directives.
		/// </summary>
		public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.SigDataContract[]> ReadListOfSigs(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<SigDataContract[]>>(Channel.ReadListOfSigs, request);
        }

		public Response<SpecialConsiderationDataContract[]> ReadListOfSpecialConsiderations(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<SpecialConsiderationDataContract[]>>(Channel.ReadListOfSpecialConsiderations, request);
        }

		public Response<SpecialProgramTypeDataContract[]> ReadListOfSpecialProgramTypes(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<SpecialProgramTypeDataContract[]>>(Channel.ReadListOfSpecialProgramTypes, request);
        }

		public Response<SpecialProgramDataContract[]> ReadListOfSpecialPrograms(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<SpecialProgramDataContract[]>>(Channel.ReadListOfSpecialPrograms, request);
        }

		public Response<SupplierDataContract[]> ReadListOfSuppliers(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<SupplierDataContract[]>>(Channel.ReadListOfSuppliers, request);
        }

		/// <summary>
		/// Tenant third-party configurations, tenant types and tenants are three independent reads;
		/// calling one does not populate or depend on another.
		/// </summary>
		public Response<TenantThirdPartyConfigurationDataContract[]> ReadListOfTenantThirdPartyConfigurations(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<TenantThirdPartyConfigurationDataContract[]>>(Channel.ReadListOfTenantThirdPartyConfigurations, request);
        }

		public Response<TenantTypeDataContract[]> ReadListOfTenantTypes(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<TenantTypeDataContract[]>>(Channel.ReadListOfTenantTypes, request);
        }

		/// <summary>
		/// Tenants are the last operation in this region; any operation added to
		/// IPharmacyCdmService needs a matching wrapper of this same shape, or the class no longer
		/// implements the interface.
		/// </summary>
		public Response<TenantDataContract[]> ReadListOfTenants(Request<GuidListDataContract> request)
        {
            // The response is returned exactly as Execute produces it; this method does not unwrap
            // the TenantDataContract array or check the response for errors.
            return Execute<Request<GuidListDataContract>, Response<TenantDataContract[]>>(Channel.ReadListOfTenants, request);
        }

        #endregion
    }
}
