using System;
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {      
        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Produts Group Pack Request to update.</param>
        /// <returns>ProductsGroupPackResponse object</returns>
        public Response<ProductsGroupPackDataContract> ReadProductsGroupPack(Request<DataContractBase> request)
        {
            // Every method here passes the channel operation as a method group. The compiler
            // infers the generic arguments of Execute from that delegate and the request, so the
            // request and response types here must match the ICdmServiceClientChannel signature
            // exactly.
            return Execute(Channel.ReadProductsGroupPack, request);
        }

        /// <summary>
        /// Request for getting ProductsInformationsDataContract
        /// </summary>
        /// <param name="request">Request ReadProductsInformationsDataContract</param>
        /// <returns>Response ProductsInformationsDataContract</returns>
        public Response<ProductsInformationsDataContract> ReadProductsInformations(Request<ReadProductsInformationsDataContract> request)
        {
            // This uses a dedicated request contract rather than the base contract that most reads
            // here take.
            return Execute(Channel.ReadProductsInformations, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Professional Type Request to update.</param>
        /// <returns>ProfessionalTypeResponse object</returns>
        public Response<ProfessionalTypeDataContract> ReadProfessionalType(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadProfessionalType, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Professional Type Request to read.</param>
        /// <returns>ProfessionalTypeResponse object</returns>
        public Response<ProfessionalTypeDataContract> ReadProfessionalTypeByStandardProfessionalType(Request<StandardProfessionalType> request)
        {
            // The standard professional type enum is the whole request body. No record identifier
            // is sent with it.
            return Execute(Channel.ReadProfessionalTypeByStandardProfessionalType, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Province Request to update.</param>
        /// <returns>ProvinceResponse object</returns>
        public Response<ProvinceDataContract> ReadProvince(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadProvince, request);
        }

        /// <summary>
        /// Request for getting ApprovedMapping
        /// </summary>
        /// <param name="request">Request ApprovedMappingDataContract</param>
        /// <returns>Response ApprovedMappingDataContract</returns>
        public Response<ApprovedMappingDataContract> ReadRelevantMappingIdentifiers(Request<ReadMappingIdentifiersDataContract> request)
        {
            // The request contract differs from the response contract here. Mapping identifiers go
            // in and approved mappings come out.
            return Execute(Channel.ReadRelevantMappingIdentifiers, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Role Request to update.</param>
        /// <returns>RoleResponse object</returns>
        public Response<RoleDataContract> ReadRole(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadRole, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">RoleAccess Request to update.</param>
        /// <returns>RoleAccessResponse object</returns>
        public Response<RoleAccessDataContract> ReadRoleAccess(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadRoleAccess, request);
        }

        /// <summary>
        /// Read Sig
        /// </summary>
        /// <param name="request">request to perform read sig.</param>
        /// <returns>response contains Sig</returns>
        public Response<SigDataContract> ReadSig(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadSig, request);
        }

        /// <summary>
        /// Read Sigs By Codes
        /// </summary>
        /// <param name="request">List of sigs code</param>
        /// <returns>list of Sig</returns>
        public Response<List<SigDataContract>> ReadSigsByCodes(Request<List<string>> request)
        {
            // The codes go over as a list of strings and the matches come back as a list. The
            // shown code does not tie the order or count of the results to the codes sent.
            return Execute(Channel.ReadSigsByCodes, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">SpecialConsideration Request to update. </param>
        /// <returns>SpecialConsiderationResponse object</returns>
        public Response<SpecialConsiderationDataContract> ReadSpecialConsideration(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadSpecialConsideration, request);
        }
        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">SpecialProgram Request to update.</param>
        /// <returns>SpecialProgramResponse object</returns>
        public Response<SpecialProgramDataContract> ReadSpecialProgram(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadSpecialProgram, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">SpecialProgramType Request to update.</param>
        /// <returns>SpecialProgramTypeResponse object</returns>
        public Response<SpecialProgramTypeDataContract> ReadSpecialProgramType(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadSpecialProgramType, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Read Specific RoleAccess By User</param>
        /// <returns>RoleAccessResponse object</returns>
        public Response<RoleAccessDataContract[]> ReadSpecificRoleAccessByUser(Request<ReadSpecificRoleAccessDataContract> request)
        {
            // This is the only role-access read that returns an array. Callers should be ready for
            // several entries, or none, for one user.
            return Execute(Channel.ReadSpecificRoleAccessByUser, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Supplier Request to update.</param>
        /// <returns>SupplierResponse object</returns>
        public Response<SupplierDataContract> ReadSupplier(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadSupplier, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Read Supplier By Type Request.</param>
        /// <returns>SupplierResponse object</returns>
        public Response<SupplierDataContract> ReadSupplierByType(Request<short> request)
        {
            // The supplier type travels as a short. A caller holding a wider value must narrow it
            // before building the request, and anything outside the short range cannot be sent.
            return Execute(Channel.ReadSupplierByType, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TaskProgression Request to update.</param>
        /// <returns>TaskProgressionResponse object</returns>
        public Response<TaskProgressionDataContract> ReadTaskProgression(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTaskProgression, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TaskProgressionData Request to update.</param>
        /// <returns>TaskProgressionDataResponse object</returns>
        public Response<TaskProgressionDataDataContract> ReadTaskProgressionData(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTaskProgressionData, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TaskProgressionDetail Request to update.</param>
        /// <returns>TaskProgressionDetailResponse object</returns>
        public Response<TaskProgressionDetailDataContract> ReadTaskProgressionDetail(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTaskProgressionDetail, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TaskProgressionWithData Request to update.</param>
        /// <returns>TaskProgressionResponse object</returns>
        public Response<TaskProgressionDataContract> ReadTaskProgressionWithData(Request<DataContractBase> request)
        {
            // This takes the same input as ReadTaskProgression and returns the same contract type.
            // The two differ only in the remote operation invoked.
            return Execute(Channel.ReadTaskProgressionWithData, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Tenant Request to update.</param>
        /// <returns>TenantResponse object</returns>
        public Response<TenantDataContract> ReadTenant(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTenant, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">Tenant By Id Request to update.</param>
        /// <returns>TenantResponse object</returns>
        public Response<TenantDataContract> ReadTenantById(Request<int> request)
        {
            // The tenant is chosen by an int key here. ReadTenant takes the base contract instead,
            // so these two overloads are not interchangeable.
            return Execute(Channel.ReadTenantById, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TenantHierarchy Request to update.</param>
        /// <returns>TenantHierarchyResponse object</returns>
        public Response<TenantDataContract[]> ReadTenantHierarchy(Request<DataContractBase> request)
        {
            // The hierarchy comes back as an array of tenants rather than a single contract. Its
            // ordering is up to the service.
            return Execute(Channel.ReadTenantHierarchy, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TenantThirdPartyConfiguration Request to update.</param>
        /// <returns>TenantThirdPartyConfigurationResponse object</returns>
        public Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfiguration(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTenantThirdPartyConfiguration, request);
        }

        /// <summary>
        /// Read Tenant Third Party Configuration By Third Party
        /// </summary>
        /// <param name="request">request to TenantThirdPartyConfiguration</param>
        /// <returns>TenantThirdPartyConfigurationResponse</returns>
        public Response<TenantThirdPartyConfigurationDataContract> ReadTenantThirdPartyConfigurationByThirdParty(Request<DataContractBase> request)
        {
            // This takes the same base request type as ReadTenantThirdPartyConfiguration. Which
            // lookup runs depends only on the operation called, not on the request shape.
            return Execute(Channel.ReadTenantThirdPartyConfigurationByThirdParty, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">TenantType Request to update.</param>
        /// <returns>TenantTypeResponse object</returns>
        public Response<TenantTypeDataContract> ReadTenantType(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadTenantType, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">ThirdParty Request to update.</param>
        /// <returns>ThirdPartyResponse object</returns>
        public Response<ThirdPartyDataContract> ReadThirdParty(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadThirdParty, request);
        }

        /// <summary>Calls the service method and returns the service result</summary>
        /// <param name="request">Third Party Suplier Request to update.</param>
        /// <returns>Third Party Suplier Response object</returns>
        public Response<ThirdPartySupplierDataContract> ReadThirdPartySupplier(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadThirdPartySupplier, request);
        }

        /// <summary>
        /// Reads the Thumbnail.
        /// </summary>
        /// <param name="request">Read Thumbnail request to read.</param>
        /// <returns>Image Response object</returns>
        public Response<ImageDataContract> ReadThumbnail(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadThumbnail, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">WarningCode Request to update.</param>
        /// <returns>WarningCodeResponse object</returns>
        public Response<WarningCodeDataContract> ReadWarningCode(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadWarningCode, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">WorkStation Request to update.</param>
        /// <returns>WorkStationResponse object</returns>
        public Response<WorkStationDataContract> ReadWorkStation(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadWorkStation, request);
        }

        /// <summary>
        /// Read Work station Tenant
        /// </summary>
        /// <param name="request">work station id</param>
        /// <returns>response contains tenant</returns>
        public Response<TenantDataContract> ReadWorkStationTenant(Request<Guid> request)
        {
            // The workstation is identified by a Guid. Guid.Empty is still a valid value for the
            // request type, so the type alone does not rule it out.
            return Execute(Channel.ReadWorkStationTenant, request);
        }

        /// <summary>
        /// Remove Tenant Third Party Configuration Request
        /// </summary>
        /// <param name="request">Request the Tenant Third Party Configuration Pricing Policy Id</param>
        /// <returns>Response the Tenant PricingPolicy Informations</returns>
        public Response<EmptyDataContract> RemoveTenantThirdPartyConfigurationPricingPolicy(Request<Guid> request)
        {
            // Only an EmptyDataContract comes back. A caller learns whether the removal went
            // through from the response wrapper alone and gets no copy of the removed pricing
            // policy.
            return Execute(Channel.RemoveTenantThirdPartyConfigurationPricingPolicy, request);
        }

        /// <summary>
        /// Reset All Inventories
        /// </summary>
        /// <param name="request">Reset All Inventories request.</param>
        /// <returns>Empty response</returns>
        public Response<EmptyDataContract> ResetAllInventories(Request<ResetAllInventoriesDataContract> request)
        {
            // This operation is not a plain read: its name marks it as a reset across all
            // inventories, yet it goes through the same Execute path as the reads. Any guard or
            // confirmation has to happen before this call, because nothing in this method stands
            // in the way.
            return Execute(Channel.ResetAllInventories, request);
        }

        /// <summary>
        /// Api for Resetting password of application user.
        /// </summary>
        /// <returns>The password of the Application User.</returns>
        public Response<ApplicationUserResetPasswordResultDataContract> ResetPasswordApplicationUser(Request<DataContractBase> request)
        {
            // The request carries only the base contract, so whatever identifies the user travels
            // inside it. The result contract carries the reset outcome back to the caller, so it
            // should be handled no less carefully than the password it concerns.
            return Execute(Channel.ResetPasswordApplicationUser, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">HealthProfessionalMeta Request to reset.</param>
        /// <returns>DataContractBase Response object</returns>
        public Response<DataContractBase> ResetToDefaulCascadeHealthProfessionalMeta(Request<DataContractBase> request)
        {
            // The name is spelled "ResetToDefaul" without the final "t" and must stay so. It has
            // to match the channel member exactly, because the method group is bound by name at
            // compile time.
            return Execute(Channel.ResetToDefaulCascadeHealthProfessionalMeta, request);
        }

        /// <summary>Calls the service method and returns the service result.</summary>
        /// <param name="request">PackMeta Request to reset.</param>
        /// <returns>DataContractBase Response object</returns>
        public Response<DataContractBase> ResetToDefaulCascadePackMeta(Request<DataContractBase> request)
        {
            // This keeps the same "Defaul" spelling as its channel member. The response is typed
            // as the base contract, so callers have to cast it if they expect a specific shape.
            return Execute(Channel.ResetToDefaulCascadePackMeta, request);
        }
    }
}
