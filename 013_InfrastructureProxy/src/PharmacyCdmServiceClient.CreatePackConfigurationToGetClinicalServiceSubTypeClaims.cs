/*
 * Forwards calls for packs, prices, products, report templates, task progressions, tenant
 * settings, deletions, export and lookups to a remote service channel. Every method is the same
 * one-line adapter: it hands the channel operation of the same name, as a method group, and the
 * untouched request to the generic Execute. Execute decides how the call is carried out and what
 * reaches the caller. None of these methods inspects, validates or changes the request or the
 * response. Channel is evaluated anew on each call, and this code keeps no state of its own, so
 * the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {
        /// <summary>
        /// The two type arguments name the request envelope and the response envelope, and they are
        /// spelled out in full. They must line up with the parameter and return type of
        /// Channel.CreatePackConfiguration, so a signature change on the channel side has to be
        /// mirrored here. New operations follow the same pattern with the matching contract types.
        /// </summary>
        public Response<DataContractBase> CreatePackConfiguration(Request<PackConfigurationDataContract> request)
        {
            return Execute<Request<PackConfigurationDataContract>, Response<DataContractBase>>(Channel.CreatePackConfiguration, request);
        }

        /// <summary>
        /// As with the other create operations that return Response&lt;DataContractBase&gt;, the
        /// payload comes back typed as DataContractBase. A caller that needs members of a more
        /// specific contract must cast it.
        /// </summary>
        public Response<DataContractBase> CreatePackSize(Request<PackSizeDataContract> request)
        {
            return Execute<Request<PackSizeDataContract>, Response<DataContractBase>>(Channel.CreatePackSize, request);
        }

        public Response<DataContractBase> CreatePackThirdPartyCoverage(Request<PackThirdPartyCoverageDataContract> request)
        {
            return Execute<Request<PackThirdPartyCoverageDataContract>, Response<DataContractBase>>(Channel.CreatePackThirdPartyCoverage, request);
        }

        public Response<DataContractBase> CreatePrice(Request<PriceDataContract> request)
        {
            return Execute<Request<PriceDataContract>, Response<DataContractBase>>(Channel.CreatePrice, request);
        }

        public Response<DataContractBase> CreateProduct(Request<ProductDataContract> request)
        {
            return Execute<Request<ProductDataContract>, Response<DataContractBase>>(Channel.CreateProduct, request);
        }

        public Response<DataContractBase> CreateProductCategory(Request<ProductCategoryDataContract> request)
        {
            return Execute<Request<ProductCategoryDataContract>, Response<DataContractBase>>(Channel.CreateProductCategory, request);
        }

        public Response<DataContractBase> CreateProductConfiguration(Request<ProductConfigurationDataContract> request)
        {
            return Execute<Request<ProductConfigurationDataContract>, Response<DataContractBase>>(Channel.CreateProductConfiguration, request);
        }

        public Response<DataContractBase> CreateProductIdentifier(Request<ProductIdentifierDataContract> request)
        {
            return Execute<Request<ProductIdentifierDataContract>, Response<DataContractBase>>(Channel.CreateProductIdentifier, request);
        }

        public Response<DataContractBase> CreateProductThirdPartyCoverage(Request<ProductThirdPartyCoverageDataContract> request)
        {
            return Execute<Request<ProductThirdPartyCoverageDataContract>, Response<DataContractBase>>(Channel.CreateProductThirdPartyCoverage, request);
        }

        /// <summary>
        /// The request is passed on exactly as received. Any null request, missing payload or
        /// failed call is handled by Execute, not by this method.
        /// </summary>
        public Response<DataContractBase> CreateReportTemplate(Request<ReportTemplateDataContract> request)
        {
            return Execute<Request<ReportTemplateDataContract>, Response<DataContractBase>>(Channel.CreateReportTemplate, request);
        }

        public Response<DataContractBase> CreateTaskProgression(Request<TaskProgressionDataContract> request)
        {
            return Execute<Request<TaskProgressionDataContract>, Response<DataContractBase>>(Channel.CreateTaskProgression, request);
        }

        public Response<DataContractBase> CreateTaskProgressionData(Request<TaskProgressionDataDataContract> request)
        {
            return Execute<Request<TaskProgressionDataDataContract>, Response<DataContractBase>>(Channel.CreateTaskProgressionData, request);
        }

        public Response<DataContractBase> CreateTenantModule(Request<TenantModuleDataContract> request)
        {
            return Execute<Request<TenantModuleDataContract>, Response<DataContractBase>>(Channel.CreateTenantModule, request);
        }

        public Response<DataContractBase> CreateTenantThirdPartyConfiguration(Request<TenantThirdPartyConfigurationDataContract> request)
        {
            return Execute<Request<TenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(Channel.CreateTenantThirdPartyConfiguration, request);
        }

        /// <summary>
        /// Nothing here distinguishes a create from an update. The request goes through unchanged,
        /// and the outcome is settled on the other side of Channel.
        /// </summary>
        public Response<DataContractBase> CreateUpdatePackMeta(Request<PackMetaDataContract> request)
        {
            return Execute<Request<PackMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdatePackMeta, request);
        }

        public Response<DataContractBase> CreateUpdateProductMeta(Request<ProductMetaDataContract> request)
        {
            return Execute<Request<ProductMetaDataContract>, Response<DataContractBase>>(Channel.CreateUpdateProductMeta, request);
        }

        /// <summary>
        /// Unlike the create and most delete calls, the request payload here is a PriceType value
        /// rather than a data contract, and the response carries a plain int. What that number
        /// stands for is decided by the service, not by this method.
        /// </summary>
        public Response<int> DeleteAllPricesByType(Request<PriceType> request)
        {
            return Execute<Request<PriceType>, Response<int>>(Channel.DeleteAllPricesByType, request);
        }

        /// <summary>
        /// The request is typed as DataContractBase, so any derived contract can be sent. This call
        /// answers with Response&lt;EmptyDataContract&gt; while most single deletions below answer
        /// with Response&lt;DataContractBase&gt;, so callers cannot treat every delete result the
        /// same way.
        /// </summary>
        public Response<EmptyDataContract> DeleteCard(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.DeleteCard, request);
        }

        public Response<DataContractBase> DeleteCompoundRecipe(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCompoundRecipe, request);
        }

        public Response<DataContractBase> DeleteCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteCompoundRecipeIngredient, request);
        }

        public Response<DataContractBase> DeleteConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteConfiguration, request);
        }

        /// <summary>
        /// The whole array travels as one request rather than as one call per element. An empty or
        /// null array is forwarded as it is, and this method does not filter out duplicate entries.
        /// </summary>
        public Response<EmptyDataContract> DeleteConfigurations(Request<DataContractBase[]> request)
        {
            return Execute<Request<DataContractBase[]>, Response<EmptyDataContract>>(Channel.DeleteConfigurations, request);
        }

        public Response<DataContractBase> DeleteExternalProviderConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteExternalProviderConfiguration, request);
        }

        public Response<DataContractBase> DeleteLabTest(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteLabTest, request);
        }

        public Response<DataContractBase> DeleteLabTestDefinition(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteLabTestDefinition, request);
        }

        /// <summary>
        /// The pack, product and report template deletions all share the same DataContractBase
        /// request and response shape. They differ only in which channel operation is bound, so
        /// binding the wrong one would still compile.
        /// </summary>
        public Response<DataContractBase> DeletePackConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackConfiguration, request);
        }

        public Response<DataContractBase> DeletePackSize(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeletePackSize, request);
        }

        public Response<DataContractBase> DeleteProductCategory(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductCategory, request);
        }

        public Response<DataContractBase> DeleteProductConfiguration(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductConfiguration, request);
        }

        public Response<DataContractBase> DeleteProductIdentifier(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteProductIdentifier, request);
        }

        public Response<DataContractBase> DeleteReportTemplate(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteReportTemplate, request);
        }

        /// <summary>
        /// Unlike the other single deletions here, this one takes a dedicated request contract,
        /// DeleteTenantThirdPartyConfigurationDataContract, rather than DataContractBase. Its
        /// parameters therefore cannot be supplied through the generic base type.
        /// </summary>
        public Response<DataContractBase> DeleteTenantThirdPartyConfiguration(Request<DeleteTenantThirdPartyConfigurationDataContract> request)
        {
            return Execute<Request<DeleteTenantThirdPartyConfigurationDataContract>, Response<DataContractBase>>(Channel.DeleteTenantThirdPartyConfiguration, request);
        }

        /// <summary>
        /// The response carries a Guid instead of a data contract. The method returns it to the
        /// caller untouched.
        /// </summary>
        public Response<Guid> Export(Request<ExportDataContract> request)
        {
            return Execute<Request<ExportDataContract>, Response<Guid>>(Channel.Export, request);
        }

        /// <summary>
        /// The result is an array of CommunicationResponseCodeDataContract. Filtering comes from
        /// the parameters contract, and this method applies no filtering or ordering of its own.
        /// </summary>
        public Response<CommunicationResponseCodeDataContract[]> FindCommunicationResponseCodes(Request<FindCommunicationResponseCodeParametersDataContract> request)
        {
            return Execute<Request<FindCommunicationResponseCodeParametersDataContract>, Response<CommunicationResponseCodeDataContract[]>>(Channel.FindCommunicationResponseCodes, request);
        }

        /// <summary>
        /// Even though this call needs no input, it still takes a Request envelope, here wrapping
        /// EmptyDataContract, because Execute works on request and response envelope types. The
        /// identifiers come back as a List&lt;Guid&gt;.
        /// </summary>
        public Response<List<Guid>> GetAdminFormUniqueIds(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<List<Guid>>>(Channel.GetAdminFormUniqueIds, request);
        }

        /// <summary>
        /// This lookup and the next one use separate parameter and result contracts. Their
        /// responses are not interchangeable, even though both are built the same way.
        /// </summary>
        public Response<GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract> GetClinicalServiceSubTypeClaimByThirdParty(Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract> request)
        {
            return Execute<Request<GetClinicalServiceSubTypeClaimByThirdPartyDataContract>, Response<GetClinicalServiceSubTypeClaimByThirdPartyResultDataContract>>(Channel.GetClinicalServiceSubTypeClaimByThirdParty, request);
        }

        /// <summary>
        /// Like every method in this class, the call returns whatever Execute produces for
        /// Channel.GetClinicalServiceSubTypeClaims. There is no caching here, so repeated calls
        /// with the same request go through Execute again.
        /// </summary>
        public Response<GetClinicalServiceSubTypeClaimsResultDataContract> GetClinicalServiceSubTypeClaims(Request<GetClinicalServiceSubTypeClaimsDataContract> request)
        {
            return Execute<Request<GetClinicalServiceSubTypeClaimsDataContract>, Response<GetClinicalServiceSubTypeClaimsResultDataContract>>(Channel.GetClinicalServiceSubTypeClaims, request);
        }
    }
}
