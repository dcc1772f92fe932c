/*
 * Exposes read, reset and search operations as client methods that all follow one pattern. Each
 * method passes its typed request, together with the same-named operation of the channel held in
 * Channel, to the inherited Execute helper, and returns that helper's result unchanged. No method
 * inspects, validates or alters the request or the response, so whatever Execute does applies in
 * the same way to every operation. The generic arguments on each call are written out and must
 * match the request and response types of the channel operation passed, or the call will not
 * compile.
 */
namespace Infrastructure.Proxy
{
    using System.ServiceModel;

    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Interface;
	using Infrastructure.DataContract.Common;

	using System;
    using System.Collections.Generic;
	using Infrastructure.DataContract.Search;

    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
{
        /// <summary>
        /// The payload is typed only as DataContractBase, so this wrapper cannot tell what the
        /// payload holds; the channel operation decides how it selects the special consideration.
        /// </summary>
        public Response<SpecialConsiderationDataContract> ReadSpecialConsideration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<SpecialConsiderationDataContract>>(Channel.ReadSpecialConsideration, request);
        }
        /// <summary>
        /// The payload is a SpecialConsiderationSubType, while ReadSpecialConsiderationsByType
        /// takes a SpecialConsiderationType; each wrapper must pass the channel member whose
        /// parameter type matches its own request type.
        /// </summary>
        public Response<SpecialConsiderationDataContract[]> ReadSpecialConsiderations(Request<SpecialConsiderationSubType> request)
        {
            return Execute<Request<SpecialConsiderationSubType>, Response<SpecialConsiderationDataContract[]>>(Channel.ReadSpecialConsiderations, request);
        }

        /// <summary>
        /// Returns an array of matches, not a single contract, even though its payload is a single
        /// type value.
        /// </summary>
        public Response<SpecialConsiderationDataContract[]> ReadSpecialConsiderationsByType(Request<SpecialConsiderationType> request)
        {
            return Execute<Request<SpecialConsiderationType>, Response<SpecialConsiderationDataContract[]>>(Channel.ReadSpecialConsiderationsByType, request);
        }
        public Response<SpecialProgramDataContract> ReadSpecialProgram(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<SpecialProgramDataContract>>(Channel.ReadSpecialProgram, request);
        }
        public Response<SpecialProgramTypeDataContract> ReadSpecialProgramType(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<SpecialProgramTypeDataContract>>(Channel.ReadSpecialProgramType, request);
        }
        /// <summary>
        /// The payload is a dedicated ReadSpecificRoleAccessDataContract rather than
        /// DataContractBase, and the result is an array of RoleAccessDataContract.
        /// </summary>
        public Response<RoleAccessDataContract[]> ReadSpecificRoleAccessByUser(Request<ReadSpecificRoleAccessDataContract> request)
        {
            return Execute<Request<ReadSpecificRoleAccessDataContract>, Response<RoleAccessDataContract[]>>(Channel.ReadSpecificRoleAccessByUser, request);
        }
        public Response<SupplierDataContract> ReadSupplier(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<SupplierDataContract>>(Channel.ReadSupplier, request);
        }
        /// <summary>
        /// Looks up by a plain string code instead of a DataContractBase payload; the string
        /// travels inside the Request wrapper unchanged.
        /// </summary>
        public Response<SupplierDataContract> ReadSupplierByCode(Request<string> request)
        {
            return Execute<Request<string>, Response<SupplierDataContract>>(Channel.ReadSupplierByCode, request);
        }
        public Response<TaskProgressionDataContract> ReadTaskProgression(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TaskProgressionDataContract>>(Channel.ReadTaskProgression, request);
        }
        public Response<TenantDataContract> ReadTenant(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TenantDataContract>>(Channel.ReadTenant, request);
        }
        /// <summary>
        /// Counterpart of ReadTenant that takes a numeric key: the payload is a long, so callers
        /// holding only the id do not need to build a contract.
        /// </summary>
        public Response<TenantDataContract> ReadTenantById(Request<long> request)
        {
            return Execute<Request<long>, Response<TenantDataContract>>(Channel.ReadTenantById, request);


        }

        /// <summary>
        /// This method and ReadTenantThirdPartyConfigurationByUniqueId have identical request and
        /// response types, so only the channel member named in each call distinguishes them.
        /// </summary>
        public Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByThirdParty(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TenantThirdPartyConfigurationDataContract>>(Channel.ReadTenantThirdPartyConfigurationByThirdParty, request);
        }
        public Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByUniqueId(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TenantThirdPartyConfigurationDataContract>>(Channel.ReadTenantThirdPartyConfigurationByUniqueId, request);
        }

        public Response<TenantTypeDataContract> ReadTenantType(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<TenantTypeDataContract>>(Channel.ReadTenantType, request);
        }
        public Response<ThirdPartyDataContract[]> ReadThirdParties(Request<ReadThirdPartiesDataContract> request)
        {
            return Execute<Request<ReadThirdPartiesDataContract>, Response<ThirdPartyDataContract[]>>(Channel.ReadThirdParties, request);
        }
        /// <summary>
        /// Takes an array of Guids, so several cards can be sent in one request, and returns an
        /// array of CardThirdPartyDataContract.
        /// </summary>
        public Response<CardThirdPartyDataContract[]> ReadThirdPartiesFromCards(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<CardThirdPartyDataContract[]>>(Channel.ReadThirdPartiesFromCards, request);
        }
        public Response<ThirdPartyDataContract> ReadThirdParty(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ThirdPartyDataContract>>(Channel.ReadThirdParty, request);
        }
        /// <summary>
        /// The payload is the StandardThirdParty value itself, not a contract that wraps it.
        /// </summary>
        public Response<ThirdPartyDataContract> ReadThirdPartyByStandardType(Request<StandardThirdParty> request)
        {
            return Execute<Request<StandardThirdParty>, Response<ThirdPartyDataContract>>(Channel.ReadThirdPartyByStandardType, request);
        }
        public Response<ThirdPartyDataContract> ReadThirdPartyFromCard(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ThirdPartyDataContract>>(Channel.ReadThirdPartyFromCard, request);
        }
        public Response<ThirdPartySupplierDataContract> ReadThirdPartySupplier(Request<ReadThirdPartySupplierDataContract> request)
        {
            return Execute<Request<ReadThirdPartySupplierDataContract>, Response<ThirdPartySupplierDataContract>>(Channel.ReadThirdPartySupplier, request);
        }
        public Response<ImageDataContract> ReadThumbnail(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ImageDataContract>>(Channel.ReadThumbnail, request);
        }
        /// <summary>
        /// The EmptyDataContract payload carries no query data beyond what the Request wrapper
        /// holds; the result is a List of Guids, not full contracts.
        /// </summary>
        public Response<List<Guid>> ReadUnmanagedInventoryPacks(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<List<Guid>>>(Channel.ReadUnmanagedInventoryPacks, request);
        }
        /// <summary>
        /// The response payload is declared only as IEnumerable, so callers can rely on enumeration
        /// but not on any particular collection type.
        /// </summary>
        public Response<IEnumerable<ApplicationUserDataContract>> ReadUsersWithAccess(Request<ReadUsersWithAccessDataContract> request)
        {
            return Execute<Request<ReadUsersWithAccessDataContract>, Response<IEnumerable<ApplicationUserDataContract>>>(Channel.ReadUsersWithAccess, request);
        }
        public Response<WarningCodeDataContract> ReadWarningCode(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<WarningCodeDataContract>>(Channel.ReadWarningCode, request);
        }
        public Response<WorkStationDataContract> ReadWorkStation(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<WorkStationDataContract>>(Channel.ReadWorkStation, request);
        }
        /// <summary>
        /// Keyed by a Guid but answered with a TenantDataContract, not a WorkStationDataContract,
        /// unlike ReadWorkStation above.
        /// </summary>
        public Response<TenantDataContract> ReadWorkStationTenant(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<TenantDataContract>>(Channel.ReadWorkStationTenant, request);
        }
        /// <summary>
        /// The response payload is an EmptyDataContract, so the caller learns the outcome only from
        /// the Response wrapper itself.
        /// </summary>
        public Response<EmptyDataContract> ResetAllInventories(Request<ResetAllInventoriesDataContract> request)
        {
            return Execute<Request<ResetAllInventoriesDataContract>, Response<EmptyDataContract>>(Channel.ResetAllInventories, request);
        }
        /// <summary>
        /// The response has its own result contract, unlike the ResetToDefault operations below,
        /// which return DataContractBase.
        /// </summary>
        public Response<ApplicationUserResetPasswordResultDataContract> ResetPasswordApplicationUser(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ApplicationUserResetPasswordResultDataContract>>(Channel.ResetPasswordApplicationUser, request);
        }
        /// <summary>
        /// The three ResetToDefault wrappers share DataContractBase as both request and response
        /// type. Pointing one of them at the wrong channel member would therefore still compile,
        /// and the member name passed is the only thing that sets them apart.
        /// </summary>
        public Response<DataContractBase> ResetToDefaultCompoundRecipe(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultCompoundRecipe, request);
        }
        public Response<DataContractBase> ResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultCompoundRecipeIngredient, request);
        }
        public Response<DataContractBase> ResetToDefaultLabTest(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.ResetToDefaultLabTest, request);
        }
        /// <summary>
        /// Search wrappers send a criteria contract and receive an
        /// AggregateSearchResultDataContract typed by the element being searched, here
        /// AdministrationRouteDataContract.
        /// </summary>
        public Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>> SearchAdministrationRoute(Request<AdministrationRouteSearchCriteriaDataContract> request)
        {
            return Execute<Request<AdministrationRouteSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<AdministrationRouteDataContract>>>(Channel.SearchAdministrationRoute, request);
        }
        /// <summary>
        /// Same search shape as SearchAdministrationRoute, with allergen criteria and
        /// AllergenDataContract results.
        /// </summary>
        public Response<AggregateSearchResultDataContract<AllergenDataContract>> SearchAllergens(Request<AllergenSearchCriteriaDataContract> request)
        {
            return Execute<Request<AllergenSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<AllergenDataContract>>>(Channel.SearchAllergens, request);
        }
        /// <summary>
        /// Returns only an array of Guids for the matches, so a caller that needs full records must
        /// fetch them with a separate read.
        /// </summary>
        public Response<Guid[]> SearchByProductIdentifier(Request<string> request)
        {
            return Execute<Request<string>, Response<Guid[]>>(Channel.SearchByProductIdentifier, request);
        }
        /// <summary>
        /// Uses the same aggregate result shape as the other searches, typed by CardDataContract.
        /// Its Guids can feed ReadThirdPartiesFromCards, which takes an array of them.
        /// </summary>
        public Response<AggregateSearchResultDataContract<CardDataContract>> SearchCards(Request<CardSearchCriteriaDataContract> request)
        {
            return Execute<Request<CardSearchCriteriaDataContract>, Response<AggregateSearchResultDataContract<CardDataContract>>>(Channel.SearchCards, request);
        }
        
    }
}
