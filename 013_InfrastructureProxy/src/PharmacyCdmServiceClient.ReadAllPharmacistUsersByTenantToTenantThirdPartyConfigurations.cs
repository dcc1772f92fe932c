/*
 * Exposes part of the pharmacy CDM service as ordinary methods on this partial client class,
 * covering read-all queries from pharmacist users through tenant third-party configurations. Every
 * method hands the matching operation of `Channel` and the caller's request to the inherited
 * `Execute`, so building the call, running it and wrapping the reply all happen in the base class.
 * The request's generic argument shows how each query is scoped. `EmptyDataContract` means no
 * filter, `Guid` a single id, `Guid[]` or `List<Guid>` a batch, and a dedicated data contract a
 * compound filter. No state is kept here, and the methods can be called in any order.
 */
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System;
using System.Collections.Generic;
using System.ServiceModel.Description;

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {
        /// <summary>
        /// Takes a dedicated filter contract rather than the bare tenant `Guid` used by
        /// `ReadAllPharmacyUsersByTenant` below, so callers must build that contract even when they
        /// only have a tenant id.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadAllPharmacistUsersByTenant(Request<ReadAllPharmacistByTenantDataContract> request)
        {
            // The method group is turned into a delegate bound to the `Channel` value read at this
            // point, before `Execute` runs, so `Execute` decides whether and when the remote
            // operation is invoked.
            return base.Execute(Channel.ReadAllPharmacistUsersByTenant, request);
        }
        /// <summary>
        /// Scoped by the tenant `Guid` alone, in contrast to the pharmacist query above.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadAllPharmacyUsersByTenant(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllPharmacyUsersByTenant, request);
        }
        public Response<PriceByQuantityDataContract[]> ReadAllPriceByQuantity(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllPriceByQuantity, request);
        }

        /// <summary>
        /// The `ReadPriceForDateDataContract` request carries the date the prices are read for,
        /// instead of a bare id.
        /// </summary>
        public Response<PriceDataContract[]> ReadAllPricesWithDefaultAac(Request<ReadPriceForDateDataContract> request)
        {
            return base.Execute(Channel.ReadAllPricesWithDefaultAac, request);
        }
        /// <summary>
        /// The result is typed as `IEnumerable` rather than an array, unlike most reads here, so
        /// callers should not index into it or rely on a `Length`.
        /// </summary>
        public Response<IEnumerable<PricingGridDataContract>> ReadAllPricingGrids(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllPricingGrids, request);
        }
        public Response<IEnumerable<PricingPolicyDataContract>> ReadAllPricingPolicies(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllPricingPolicies, request);
        }
        public Response<ProductCategoryDataContract[]> ReadAllProductCategories(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductCategories, request);
        }

        public Response<ProductClassificationDataContract[]> ReadAllProductClassifications(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductClassifications, request);
        }

        /// <summary>
        /// Accepts an array of ids, so images for several records come back in a single round trip
        /// instead of one call per id.
        /// </summary>
        public Response<ProductImageDataContract[]> ReadAllProductImages(Request<Guid[]> request)
        {
            return base.Execute(Channel.ReadAllProductImages, request);
        }

        public Response<ProductIngredientDataContract[]> ReadAllProductIngredients(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductIngredients, request);
        }
        public Response<IEnumerable<ProductIngredientDataContract>> ReadAllProductIngredientsByIngredient(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductIngredientsByIngredient, request);
        }

        public Response<ProductSigDataContract[]> ReadAllProductSigs(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductSigs, request);
        }
        public Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyPrograms(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductThirdPartyPrograms, request);
        }

        /// <summary>
        /// Coverage is looked up per product and third party; the pack-level variant below takes
        /// `ReadPackThirdPartyCoverageDataContract` instead, and the two request types are not
        /// interchangeable.
        /// </summary>
        public Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyProgramsByProductAndThirdParty(Request<ReadProductThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductThirdPartyProgramsByProductAndThirdParty, request);
        }

        public Response<ProductThirdPartyProgramDataContract[]> ReadAllProductThirdPartyProgramsByProductPackAndThirdParty(Request<ReadPackThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductThirdPartyProgramsByProductPackAndThirdParty, request);
        }

        /// <summary>
        /// This overload and the next one are the same split as the program reads, by pack and by
        /// product, returning special considerations instead of programs.
        /// </summary>
        public Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty(Request<ReadPackThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductThirdPartySpecialConsiderationsByPackAndThirdParty, request);
        }

        public Response<ProductThirdPartySpecialConsiderationDataContract[]> ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(Request<ReadProductThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty, request);
        }

        public Response<ProductWarningCodeDataContract[]> ReadAllProductWarningCodes(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllProductWarningCodes, request);
        }


        /// <summary>
        /// Unlike `ReadAllProductIngredients`, which takes one `Guid` and returns an array, this
        /// takes a `List&lt;Guid&gt;` and returns a single aggregate contract for the whole batch.
        /// </summary>
        public Response<ProductsIngredientsDataContract> ReadAllProductsIngredients(Request<List<Guid>> request)
        {
            return base.Execute(Channel.ReadAllProductsIngredients, request);
        }

        /// <summary>
        /// Returns a dictionary keyed by `Guid`, each entry holding its own array of programs, so a
        /// batch of products can be resolved in one call. Callers should check for a missing key
        /// rather than assume every requested id is present.
        /// </summary>
        public Response<Dictionary<Guid, ProductThirdPartyProgramDataContract[]>> ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty(Request<ReadProductsThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty, request);
        }

        /// <summary>
        /// The batch counterpart of the per-product special-consideration read, with results
        /// grouped the same way as the method above.
        /// </summary>
        public Response<Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>> ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty(Request<ReadProductsThirdPartyCoverageDataContract> request)
        {
            return base.Execute(Channel.ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty, request);
        }
        
        public Response<ProfessionalTypeDataContract[]> ReadAllProfessionalTypes(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllProfessionalTypes, request);
        }
        public Response<ProvinceDataContract[]> ReadAllProvince(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllProvince, request);
        }
        public Response<IEnumerable<RoleDataContract>> ReadAllRole(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllRole, request);
        }

        /// <summary>
        /// The payload is empty and carries no user id, so nothing in this request selects whose
        /// role access is returned.
        /// </summary>
        public Response<RoleAccessDataContract[]> ReadAllRoleAccessByCurrentApplicationUser(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllRoleAccessByCurrentApplicationUser, request);
        }
        /// <summary>
        /// Filters by a single role `Guid`, whereas the read above uses no argument at all.
        /// </summary>
        public Response<IEnumerable<RoleAccessDataContract>> ReadAllRoleAccessByRole(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllRoleAccessByRole, request);
        }
        public Response<SpecialProgramDataContract[]> ReadAllSpecialProgram(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllSpecialProgram, request);
        }
        public Response<SpecialProgramTypeDataContract[]> ReadAllSpecialProgramTypes(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllSpecialProgramTypes, request);
        }
        public Response<SupplierDataContract[]> ReadAllSuppliers(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllSuppliers, request);
        }
        /// <summary>
        /// The `Guid` here is the only selector passed for the task-progression rows.
        /// </summary>
        public Response<TaskProgressionDataDataContract[]> ReadAllTaskProgressionData(Request<Guid> request)
        {
            return base.Execute(Channel.ReadAllTaskProgressionData, request);
        }


        public Response<TenantModuleDataContract[]> ReadAllTenantModule(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllTenantModule, request);
        }
        /// <summary>
        /// Narrows the configurations with
        /// `TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract`, while the next method
        /// reads every configuration with an empty request.
        /// </summary>
        public Response<TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurationByThirdParties(Request<TenantThirdPartyConfigurationReadAllByThirdPartiesDataContract> request)
        {
            return base.Execute(Channel.ReadAllTenantThirdPartyConfigurationByThirdParties, request);
        }
        public Response<TenantThirdPartyConfigurationDataContract[]> ReadAllTenantThirdPartyConfigurations(Request<EmptyDataContract> request)
        {
            return base.Execute(Channel.ReadAllTenantThirdPartyConfigurations, request);
        }
    }
}
