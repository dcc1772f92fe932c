/*
 * Forwards a group of service operations of one client class, one per method, each taking a typed
 * request and returning a typed response. Every method hands the matching operation of
 * base.Channel, as a delegate, plus the caller's request to the shared Execute helper, and returns
 * whatever Execute returns. No method here inspects, changes or checks the request or the
 * response. Calls are independent of one another; the only state they touch is the channel from
 * the base class, read anew on each call.
 */
using System;
using System.Collections.Generic;

using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Environment;
using Infrastructure.Interface;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// The delegate is built from base.Channel at the moment of the call, so it targets
        /// whichever channel the base class exposes then. If that property yields null, the C#
        /// method group conversion throws NullReferenceException before Execute runs.
        /// </summary>
        public Response<DataContractBase> DeleteThirdPartySupplier(Request<DataContractBase> request)
        {
            return Execute(base.Channel.DeleteThirdPartySupplier, request);
        }

        /// <summary>
        /// Like the other deletes here, the request and response are both typed as
        /// DataContractBase, so a caller may put any derived contract in the request. Which derived
        /// types actually work is set by the channel operation, not by this method.
        /// </summary>
        public Response<DataContractBase> DeleteWarningCode(Request<DataContractBase> request)
        {
            return Execute(base.Channel.DeleteWarningCode, request);
        }

        public Response<DataContractBase> DeleteWorkStation(Request<DataContractBase> request)
        {
            return Execute(base.Channel.DeleteWorkStation, request);
        }

        /// <summary>
        /// Export and Import both answer with a Response&lt;Guid&gt; rather than with data. That
        /// Guid is whatever value the channel operation returns, and it is passed through
        /// untouched.
        /// </summary>
        public Response<Guid> Export(Request<ExportDataContract> request)
        {
            return Execute(base.Channel.Export, request);
        }

        public Response<CommunicationResponseCodeDataContract[]> FindCommunicationResponseCodes(Request<FindCommunicationResponseCodeParametersDataContract> request)
        {
            return Execute(base.Channel.FindCommunicationResponseCodes, request);
        }

        public Response<GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract> GetClinicalServiceSubTypeClaimByThirdParty(Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract> request)
        {
            return Execute(base.Channel.GetClinicalServiceSubTypeClaimByThirdParty, request);
        }

        public Response<GetClinicalServiceSubTypeClaimsResultDataContract> GetClinicalServiceSubTypeClaims(Request<GetClinicalServiceSubTypeClaimsDataContract> request)
        {
            return Execute(base.Channel.GetClinicalServiceSubTypeClaims, request);
        }

        /// <summary>
        /// The request carries a CdmReferenceType value, and the result is a List&lt;Guid&gt;
        /// exactly as the channel produced it; nothing here removes duplicates or sorts it.
        /// </summary>
        public Response<List<Guid>> GetEventsHistoryDistinctUserUniqueIds(Request<CdmReferenceType> request)
        {
            return Execute(base.Channel.GetEventsHistoryDistinctUserUniqueIds, request);
        }

        /// <summary>
        /// This is the only operation in this file whose request payload is a bool. The flag is
        /// forwarded unchanged, and its meaning is decided by the channel operation.
        /// </summary>
        public Response<IEnumerable<ServerNodeInformation>> GetListOfWorkflowServers(Request<bool> request)
        {
            return Execute(base.Channel.GetListOfWorkflowServers, request);
        }

        public Response<PricingQuoteResultsDataContract> GetQuote(Request<PricingQuoteDataContract> request)
        {
            return Execute(base.Channel.GetQuote, request);
        }

        public Response<Guid> Import(Request<ImportDataContract> request)
        {
            return Execute(base.Channel.Import, request);
        }

        /// <summary>
        /// The Guid in the request is the only input, and the reply is an array of
        /// ProductsGroupPackDataContract rather than a flag or a count.
        /// </summary>
        public Response<ProductsGroupPackDataContract[]> IncreaseProductsGroupPackPriority(Request<Guid> request)
        {
            return Execute(base.Channel.IncreaseProductsGroupPackPriority, request);
        }

        /// <summary>
        /// The bool result comes from the channel operation, computed from the
        /// ReadPriceForDateDataContract passed in; this method adds no logic of its own.
        /// </summary>
        public Response<bool> IsRamqPpbPrice(Request<ReadPriceForDateDataContract> request)
        {
            return Execute(base.Channel.IsRamqPpbPrice, request);
        }

        /// <summary>
        /// Operations that need no input, such as this one, still take a
        /// Request&lt;EmptyDataContract&gt;, which keeps the Request&lt;T&gt; envelope that every
        /// Execute call in this file uses.
        /// </summary>
        public Response<ConsentFormDataContract[]> ListConsentForms(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ListConsentForms, request);
        }

        public Response<bool> ProductIsAnyGeneric(Request<Guid> request)
        {
            return Execute(base.Channel.ProductIsAnyGeneric, request);
        }

        public Response<bool> ProductIsGenericChangeAllowed(Request<IsGenericChangeAllowedDataContract> request)
        {
            return Execute(base.Channel.ProductIsGenericChangeAllowed, request);
        }

        public Response<AdjudicatorConfigurationDataContract> ReadAdjudicatorConfiguration(Request<DataContractBase> request)
        {
            return Execute(base.Channel.ReadAdjudicatorConfiguration, request);
        }

        public Response<AdministrationRouteDataContract> ReadAdministrationRoute(Request<DataContractBase> request)
        {
            return Execute(base.Channel.ReadAdministrationRoute, request);
        }

        /// <summary>
        /// There are two reads of active compound recipes with the same empty input. This one
        /// returns full CompoundRecipeDataContract elements, while the next returns
        /// CompoundRecipeResponseDataContract elements.
        /// </summary>
        public Response<CompoundRecipeDataContract[]> ReadAllActiveCompoundRecipes(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllActiveCompoundRecipes, request);
        }

        public Response<CompoundRecipeResponseDataContract[]> ReadAllActiveCompoundRecipesLight(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllActiveCompoundRecipesLight, request);
        }

        public Response<AdjudicatorConfigurationDataContract[]> ReadAllAdjudicatorConfigurations(Request<Guid> request)
        {
            return Execute(base.Channel.ReadAllAdjudicatorConfigurations, request);
        }

        public Response<AllergenTypeDataContract[]> ReadAllAllergenTypes(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllAllergenTypes, request);
        }

        public Response<ApplicationNodeDataContract[]> ReadAllApplicationNodes(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllApplicationNodes, request);
        }

        public Response<ApplicationUserDataContract[]> ReadAllApplicationUsersByTenant(Request<Guid> request)
        {
            return Execute(base.Channel.ReadAllApplicationUsersByTenant, request);
        }

        public Response<AppointmentTypeDataContract[]> ReadAllAppointmentTypes(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllAppointmentTypes, request);
        }

        /// <summary>
        /// Unlike most reads in this file, the result is typed IEnumerable&lt;RoleDataContract&gt;
        /// rather than an array, so its static type offers callers only enumeration.
        /// ReadAllByCurrentApplicationUser and GetListOfWorkflowServers are typed the same way.
        /// </summary>
        public Response<IEnumerable<RoleDataContract>> ReadAllAssignableRoles(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllAssignableRoles, request);
        }

        public Response<TenantDataContract[]> ReadAllAvalaibleTenantParents(Request<DataContractBase> request)
        {
            return Execute(base.Channel.ReadAllAvalaibleTenantParents, request);
        }

        public Response<IEnumerable<RoleAccessDataContract>> ReadAllByCurrentApplicationUser(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllByCurrentApplicationUser, request);
        }

        public Response<ReadAllByProductCategoriesResultDataContract[]> ReadAllByProductCategories(Request<ReadAllByProductCategoriesDataContract> request)
        {
            return Execute(base.Channel.ReadAllByProductCategories, request);
        }

        /// <summary>
        /// Reads keyed by a single Guid, such as this one and ReadAllCodeset, send only that Guid;
        /// any filtering beyond it happens in the channel operation.
        /// </summary>
        public Response<CardBeneficiaryDataContract[]> ReadAllCardBeneficiary(Request<Guid> request)
        {
            return Execute(base.Channel.ReadAllCardBeneficiary, request);
        }

        public Response<CardDataContract[]> ReadAllCards(Request<ReadAllCardDataContract> request)
        {
            return Execute(base.Channel.ReadAllCards, request);
        }

        public Response<ChainDataContract[]> ReadAllChains(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllChains, request);
        }

        public Response<CodesetDataContract[]> ReadAllCodeset(Request<Guid> request)
        {
            return Execute(base.Channel.ReadAllCodeset, request);
        }

        public Response<CodesetThirdPartyDataContract[]> ReadAllCodesetThirdParties(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllCodesetThirdParties, request);
        }

        public Response<CompoundRecipeDataContract[]> ReadAllCompoundRecipes(Request<EmptyDataContract> request)
        {
            return Execute(base.Channel.ReadAllCompoundRecipes, request);
        }

        /// <summary>
        /// The ReadAllConfigurationsDataContract carries all the parameters for this read, and the
        /// ConfigurationDataContract array is returned as the channel produced it.
        /// </summary>
        public Response<ConfigurationDataContract[]> ReadAllConfigurations(Request<ReadAllConfigurationsDataContract> request)
        {
            return Execute(base.Channel.ReadAllConfigurations, request);
        }

    }
}
