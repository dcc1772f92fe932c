/*
 * Forwards a set of read operations of IPharmacyCdmService to the service channel. Every method is
 * a single statement: it hands the channel's operation of the same name, as a delegate, plus the
 * caller's request to the inherited Execute helper, and returns whatever Execute returns. No state
 * is kept here beyond the inherited Channel property. The class is partial, so these members are
 * only part of its interface implementation. Callers build a Request<T> and get back a Response<T>
 * with no change made in this file.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        #region IPharmacyCdmService Membres
        /// <summary>
        /// The price code travels inside Request&lt;string&gt; with no checks here; a null or empty
        /// code, or a null request, reaches Execute as-is, and any failure comes from there or from
        /// the channel.
        /// </summary>
        public Response<PricingPolicyDataContract> ReadPricingPolicyByPriceCode(Request<string> request)
        {
            // Writing Channel.ReadPricingPolicyByPriceCode as a method group reads the Channel
            // property once, when the delegate is built and before Execute starts, so the delegate
            // stays bound to that channel instance.
            return Execute<Request<string>, Response<PricingPolicyDataContract>>(Channel.ReadPricingPolicyByPriceCode, request);
        }

        /// <summary>
        /// Lookup by name here and by PrintingTemplateType in the next method both return a
        /// PrintingTemplateDataContract; only the key carried in the request differs.
        /// </summary>
        public Response<PrintingTemplateDataContract> ReadPrintingTemplateByName(Request<string> request)
        {
            return Execute<Request<string>, Response<PrintingTemplateDataContract>>(Channel.ReadPrintingTemplateByName, request);
        }

        public Response<PrintingTemplateDataContract> ReadPrintingTemplateByType(Request<PrintingTemplateType> request)
        {
            // The explicit type arguments name the request type first and the response type
            // second, matching this method's parameter and return type, so the channel operation's
            // signature has to agree with them or the call will not compile.
            return Execute<Request<PrintingTemplateType>, Response<PrintingTemplateDataContract>>(Channel.ReadPrintingTemplateByType, request);
        }

        /// <summary>
        /// Like many Read* methods here, this takes Request&lt;DataContract.DataContractBase&gt;:
        /// any contract deriving from that base can be sent as the key, and nothing in this method
        /// narrows which kind.
        /// </summary>
        public Response<ProductDataContract> ReadProduct(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductDataContract>>(Channel.ReadProduct, request);
        }

        public Response<ProductCategoryDataContract> ReadProductCategory(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductCategoryDataContract>>(Channel.ReadProductCategory, request);
        }

        public Response<ProductClassificationDataContract> ReadProductClassification(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductClassificationDataContract>>(Channel.ReadProductClassification, request);
        }

        public Response<ProductConfigurationDataContract> ReadProductConfiguration(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductConfigurationDataContract>>(Channel.ReadProductConfiguration, request);
        }

        /// <summary>
        /// The ByProductUniqueId variants are keyed on a Guid; Guid.Empty is not screened here and
        /// goes to the channel unchanged.
        /// </summary>
        public Response<ProductConfigurationDataContract> ReadProductConfigurationByProductUniqueId(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<ProductConfigurationDataContract>>(Channel.ReadProductConfigurationByProductUniqueId, request);
        }

        /// <summary>
        /// Takes a dedicated query contract instead of DataContractBase, so the available filters
        /// are whatever fields ReadProductCoveragesDataContract carries.
        /// </summary>
        public Response<ProductCoverageDataContract[]> ReadProductCoverages(Request<ReadProductCoveragesDataContract> request)
        {
            return Execute<Request<ReadProductCoveragesDataContract>, Response<ProductCoverageDataContract[]>>(Channel.ReadProductCoverages, request);
        }

        public Response<ProductFileDataContract[]> ReadProductFile(Request<ReadProductFileDataContract> request)
        {
            // Although the name is singular, the payload is an array of ProductFileDataContract.
            return Execute<Request<ReadProductFileDataContract>, Response<ProductFileDataContract[]>>(Channel.ReadProductFile, request);
        }

        public Response<ProductIdentifierDataContract> ReadProductIdentifier(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductIdentifierDataContract>>(Channel.ReadProductIdentifier, request);
        }

        public Response<ProductIdentifierDataContract> ReadProductIdentifierByProductUniqueId(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<ProductIdentifierDataContract>>(Channel.ReadProductIdentifierByProductUniqueId, request);
        }

        /// <summary>
        /// The payload is typed IEnumerable&lt;String&gt;, so callers can only enumerate it, not
        /// index it, unless they copy it into a list first.
        /// </summary>
        public Response<IEnumerable<String>> ReadProductIdentifiersByDeviceUniqueId(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<IEnumerable<String>>>(Channel.ReadProductIdentifiersByDeviceUniqueId, request);
        }

        public Response<ProductImageDataContract> ReadProductImage(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductImageDataContract>>(Channel.ReadProductImage, request);
        }

        public Response<ProductIngredientDataContract> ReadProductIngredient(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductIngredientDataContract>>(Channel.ReadProductIngredient, request);
        }

        public Response<ProductInventoryDataContract> ReadProductInventoryManagement(Request<ReadProductInventoryDataContract> request)
        {
            return Execute<Request<ReadProductInventoryDataContract>, Response<ProductInventoryDataContract>>(Channel.ReadProductInventoryManagement, request);
        }

        public Response<ProductPackDataContract> ReadProductPack(Request<ReadProductPackDataContract> request)
        {
            return Execute<Request<ReadProductPackDataContract>, Response<ProductPackDataContract>>(Channel.ReadProductPack, request);
        }

        /// <summary>
        /// ReadProductPacks answers with List&lt;ProductPackDataContract&gt;, while
        /// ReadProductPacksByIdentifier answers with an array; a caller switching between them must
        /// handle the different collection types.
        /// </summary>
        public Response<List<ProductPackDataContract>> ReadProductPacks(Request<ReadProductPacksDataContract> request)
        {
            return Execute<Request<ReadProductPacksDataContract>, Response<List<ProductPackDataContract>>>(Channel.ReadProductPacks, request);
        }

        /// <summary>
        /// A GuidListDataContract carries several device keys in one request, and the answer comes
        /// back as one array of per-device aggregates.
        /// </summary>
        public Response<ProductPackForDeviceAggregateDataContract[]> ReadProductPacksByDevices(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ProductPackForDeviceAggregateDataContract[]>>(Channel.ReadProductPacksByDevices, request);
        }

        public Response<ProductPackDataContract[]> ReadProductPacksByIdentifier(Request<ReadProductPacksByIdentifierDataContract> request)
        {
            return Execute<Request<ReadProductPacksByIdentifierDataContract>, Response<ProductPackDataContract[]>>(Channel.ReadProductPacksByIdentifier, request);
        }

        /// <summary>
        /// The payload maps each Guid to an array of coverages; indexing the dictionary with a Guid
        /// that is absent throws KeyNotFoundException, so TryGetValue suits callers checking single
        /// keys.
        /// </summary>
        public Response<Dictionary<Guid, ProductCoverageDataContract[]>> ReadProductPacksCoverages(Request<ReadProductPacksCoveragesDataContract> request)
        {
            return Execute<Request<ReadProductPacksCoveragesDataContract>, Response<Dictionary<Guid, ProductCoverageDataContract[]>>>(Channel.ReadProductPacksCoverages, request);
        }

        public Response<InventoryPackDataContract[]> ReadProductPacksInventory(Request<ReadInventoryPackDataContract> request)
        {
            // Unlike the other pack reads, this returns InventoryPackDataContract elements rather
            // than ProductPackDataContract.
            return Execute<Request<ReadInventoryPackDataContract>, Response<InventoryPackDataContract[]>>(Channel.ReadProductPacksInventory, request);
        }

        public Response<ProductSigDataContract> ReadProductSig(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductSigDataContract>>(Channel.ReadProductSig, request);
        }

        public Response<ProductThirdPartyCoverageDataContract> ReadProductThirdPartyCoverage(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductThirdPartyCoverageDataContract>>(Channel.ReadProductThirdPartyCoverage, request);
        }

        public Response<ProductThirdPartyProgramDataContract> ReadProductThirdPartyProgram(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductThirdPartyProgramDataContract>>(Channel.ReadProductThirdPartyProgram, request);
        }

        public Response<ProductThirdPartySpecialConsiderationDataContract> ReadProductThirdPartySpecialConsideration(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductThirdPartySpecialConsiderationDataContract>>(Channel.ReadProductThirdPartySpecialConsideration, request);
        }

        public Response<ProductWarningCodeDataContract> ReadProductWarningCode(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProductWarningCodeDataContract>>(Channel.ReadProductWarningCode, request);
        }

        public Response<ProductsInformationsDataContract> ReadProductsInformations(Request<ReadProductsInformationsDataContract> request)
        {
            return Execute<Request<ReadProductsInformationsDataContract>, Response<ProductsInformationsDataContract>>(Channel.ReadProductsInformations, request);
        }

        public Response<ProfessionalTypeDataContract> ReadProfessionalType(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProfessionalTypeDataContract>>(Channel.ReadProfessionalType, request);
        }

        /// <summary>
        /// Keyed by a StandardProfessionalType enum member wrapped in
        /// Request&lt;StandardProfessionalType&gt;, rather than by a base contract as in
        /// ReadProfessionalType above.
        /// </summary>
        public Response<ProfessionalTypeDataContract> ReadProfessionalTypeByStandardProfessionalType(Request<StandardProfessionalType> request)
        {
            return Execute<Request<StandardProfessionalType>, Response<ProfessionalTypeDataContract>>(Channel.ReadProfessionalTypeByStandardProfessionalType, request);
        }

        public Response<ProvinceDataContract> ReadProvince(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ProvinceDataContract>>(Channel.ReadProvince, request);
        }

        public Response<ReportTemplateDataContract> ReadReportTemplate(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<ReportTemplateDataContract>>(Channel.ReadReportTemplate, request);
        }

        /// <summary>
        /// Keyed by a RoleAccessReport value and returns a sequence of report templates, whereas
        /// ReadReportTemplate above returns a single template for a base-contract key.
        /// </summary>
        public Response<IEnumerable<ReportTemplateDataContract>> ReadReportTemplatesByReport(Request<RoleAccessReport> request)
        {
            return Execute<Request<RoleAccessReport>, Response<IEnumerable<ReportTemplateDataContract>>>(Channel.ReadReportTemplatesByReport, request);
        }

        public Response<RoleDataContract> ReadRole(Request<DataContract.DataContractBase> request)
        {
            return Execute<Request<DataContract.DataContractBase>, Response<RoleDataContract>>(Channel.ReadRole, request);
        }

        /// <summary>
        /// ReadSig returns SigDataContract while ReadProductSig returns ProductSigDataContract;
        /// they are separate channel operations with separate response types.
        /// </summary>
        public Response<SigDataContract> ReadSig(Request<DataContract.DataContractBase> request)
        {
            // A new forwarding member follows the same shape: the channel must expose an operation
            // of the same name and signature, and the type arguments must name its request and
            // response types.
            return Execute<Request<DataContract.DataContractBase>, Response<SigDataContract>>(Channel.ReadSig, request);
        }
        #endregion
    }
}
