/*
 * Forwards a set of ICdmService read-list operations to the operations of the same name on the
 * client channel, by handing each channel operation and the caller's request to the inherited
 * Execute helper. Every method here takes a Request wrapping a GuidListDataContract and returns
 * the Response that Execute produces, so none of them inspect, filter or reshape data themselves.
 * All of them share the one Channel and whatever credential and error handling the rest of the
 * class and its CredentialChannel base provide. Most results are arrays; the two role reads return
 * IEnumerable, which is why System.Collections.Generic is imported.
 */
using System.Collections.Generic;
using Infrastructure.Interface;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        #region Implementation of ICdmService

        /// <summary>
        /// Each method in this region has the same shape, so the Response element type in the
        /// signature must agree with what Execute yields for the matching channel operation;
        /// changing a contract type here means changing the channel interface to match.
        /// </summary>
        public Response<ListItemDataContract[]> ReadListOfListItems(Request<GuidListDataContract> request)
        {
            // Channel is read when the method group becomes a delegate, before Execute runs, so
            // the delegate stays bound to the channel instance that was current at this call.
            return Execute(Channel.ReadListOfListItems, request);
        }

        public Response<ManufacturerDataContract[]> ReadListOfManufacturers(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfManufacturers, request);
        }

        public Response<MappingTargetDataContract[]> ReadListOfMappingTargets(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfMappingTargets, request);
        }

        /// <summary>
        /// Mappings and mapping targets are separate operations; each call reaches only its own
        /// channel operation, and nothing here combines the two results.
        /// </summary>
        public Response<MappingDataContract[]> ReadListOfMappings(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfMappings, request);
        }

        public Response<MedicalConditionDataContract[]> ReadListOfMedicalConditions(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfMedicalConditions, request);
        }

        public Response<PackSizeDataContract[]> ReadListOfPackSizes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPackSizes, request);
        }

        /// <summary>
        /// The GuidListDataContract is passed on exactly as received; this method does not check it
        /// for null or emptiness, so an empty or missing list reaches Execute unchanged.
        /// </summary>
        public Response<PackThirdPartyCoverageDataContract[]> ReadListOfPackThirdPartyCoverages(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPackThirdPartyCoverages, request);
        }

        public Response<PackUnitDataContract[]> ReadListOfPackUnits(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPackUnits, request);
        }

        public Response<PackDataContract[]> ReadListOfPacks(Request<GuidListDataContract> request)
        {
            // Pack reads are split across several methods (sizes, units, coverages, packs); each
            // call makes one request to its own channel operation, so a caller wanting several of
            // these makes one call per kind.
            return Execute(Channel.ReadListOfPacks, request);
        }

        public Response<ParameterDataContract[]> ReadListOfParameters(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfParameters, request);
        }

        public Response<PersonalRelationshipDataContract[]> ReadListOfPersonalRelationships(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPersonalRelationships, request);
        }

        public Response<PharmacyLinkNetworkDataContract[]> ReadListOfPharmacyLinkNetworks(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPharmacyLinkNetworks, request);
        }

        public Response<PriceByQuantityDataContract[]> ReadListOfPriceByQuantities(Request<GuidListDataContract> request)
        {
            // Price-by-quantity and plain prices use distinct contracts and operations, so one
            // cannot stand in for the other even though both take the same request type.
            return Execute(Channel.ReadListOfPriceByQuantities, request);
        }

        public Response<PriceDataContract[]> ReadListOfPrices(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPrices, request);
        }

        public Response<PricingGridDataContract[]> ReadListOfPricingGrids(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPricingGrids, request);
        }

        public Response<PrintingTemplateDataContract[]> ReadListOfPrintingTemplates(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfPrintingTemplates, request);
        }

        public Response<ProductCategoryDataContract[]> ReadListOfProductCategories(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductCategories, request);
        }

        public Response<ProductClassificationDataContract[]> ReadListOfProductClassifications(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductClassifications, request);
        }

        public Response<ProductIdentifierDataContract[]> ReadListOfProductIdentifiers(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductIdentifiers, request);
        }

        public Response<ProductImageDataContract[]> ReadListOfProductImages(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductImages, request);
        }

        public Response<ProductIngredientDataContract[]> ReadListOfProductIngredients(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductIngredients, request);
        }

        public Response<ProductSigDataContract[]> ReadListOfProductSigs(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductSigs, request);
        }

        /// <summary>
        /// Third-party coverages, programs and special considerations for products each have their
        /// own read here, all passed through in the same way.
        /// </summary>
        public Response<ProductThirdPartyCoverageDataContract[]> ReadListOfProductThirdPartyCoverages(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductThirdPartyCoverages, request);
        }

        public Response<ProductThirdPartyProgramDataContract[]> ReadListOfProductThirdPartyPrograms(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductThirdPartyPrograms, request);
        }

        public Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadListOfProductThirdPartySpecialConsiderations(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductThirdPartySpecialConsiderations, request);
        }

        public Response<ProductWarningCodeDataContract[]> ReadListOfProductWarningCodes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProductWarningCodes, request);
        }

        public Response<ProductDataContract[]> ReadListOfProducts(Request<GuidListDataContract> request)
        {
            // Products are read through this single pass-through; related product data such as
            // images, ingredients or identifiers come only from their own methods above.
            return Execute(Channel.ReadListOfProducts, request);
        }

        public Response<ProfessionalTypeDataContract[]> ReadListOfProfessionalTypes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProfessionalTypes, request);
        }

        public Response<ProvinceDataContract[]> ReadListOfProvinces(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfProvinces, request);
        }

        /// <summary>
        /// Returns IEnumerable rather than an array, matching the channel's signature for this
        /// operation; callers that need Length or indexing must materialize the result themselves.
        /// </summary>
        public Response<IEnumerable<RoleDataContract>> ReadListOfRole(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfRole, request);
        }

        /// <summary>
        /// Shares the IEnumerable result shape of ReadListOfRole, unlike the array-returning reads
        /// around it.
        /// </summary>
        public Response<IEnumerable<RoleAccessDataContract>> ReadListOfRoleAccess(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfRoleAccess, request);
        }

        public Response<SigDataContract[]> ReadListOfSigs(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfSigs, request);
        }

        public Response<SpecialConsiderationDataContract[]> ReadListOfSpecialConsiderations(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfSpecialConsiderations, request);
        }

        public Response<SpecialProgramTypeDataContract[]> ReadListOfSpecialProgramTypes(Request<GuidListDataContract> request)
        {
            // As everywhere in this region, the result is returned untouched, so any error or
            // empty result inside the Response comes from Execute or the service, not from this
            // method.
            return Execute(Channel.ReadListOfSpecialProgramTypes, request);
        }

        #endregion
    }
}
