/*
 * Forwards read requests for pharmacy CDM data (third parties, packs, prices, pricing grids,
 * parameters, login records and others) to the service channel. Each public method takes a Request
 * wrapper, passes it together with the matching Channel operation as a delegate to the Execute
 * helper, and returns whatever Execute returns unchanged. No method here inspects, validates or
 * transforms the request or the response, so any handling of errors or credentials happens outside
 * these methods. Calls do not depend on one another, and the only shared state they touch is the
 * Channel member, read again on every call.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Pricing;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IPharmacyCdmService
    {
        /// <summary>
        /// The request carries a GuidListDataContract, and the result is an array of third parties
        /// exactly as Execute returns it from Channel.ReadListOfThirdParties.
        /// </summary>
        public Response<ThirdPartyDataContract[]> ReadListOfThirdParties(Request<GuidListDataContract> request)
        {
            // Channel is evaluated when the method-group delegate is built, before Execute runs,
            // so the delegate is bound to whichever channel instance Channel yields at that
            // moment. The explicit type arguments fix the delegate's parameter and return types,
            // which lets the method group resolve to the channel operation.
            return Execute<Request<GuidListDataContract>, Response<ThirdPartyDataContract[]>>(Channel.ReadListOfThirdParties, request);
        }

        public Response<ThirdPartySpecialConsiderationDataContract[]> ReadListOfThirdPartySpecialConsiderations(Request<GuidListDataContract> request)
        {
            // Same pattern as ReadListOfThirdParties, with only the response element type changed;
            // the request keeps the GuidListDataContract wrapper.
            return Execute<Request<GuidListDataContract>, Response<ThirdPartySpecialConsiderationDataContract[]>>(Channel.ReadListOfThirdPartySpecialConsiderations, request);
        }

        public Response<ThirdPartySupplierDataContract[]> ReadListOfThirdPartySuppliers(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<ThirdPartySupplierDataContract[]>>(Channel.ReadListOfThirdPartySuppliers, request);
        }

        public Response<WarningCodeDataContract[]> ReadListOfWarningCodes(Request<GuidListDataContract> request)
        {
            // The second type argument has to agree with the return type of
            // Channel.ReadListOfWarningCodes, or the method group will not convert to the delegate
            // Execute expects.
            return Execute<Request<GuidListDataContract>, Response<WarningCodeDataContract[]>>(Channel.ReadListOfWarningCodes, request);
        }

        public Response<WorkStationDataContract[]> ReadListOfWorkStations(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<WorkStationDataContract[]>>(Channel.ReadListOfWorkStations, request);
        }

        public Response<PrintingTemplateDataContract[]> ReadListPrintingTemplateByName(Request<string[]> request)
        {
            // Unlike the Guid-list reads above, the request payload is a plain string array, and
            // that array is passed through untouched.
            return Execute<Request<string[]>, Response<PrintingTemplateDataContract[]>>(Channel.ReadListPrintingTemplateByName, request);
        }

        public Response<List<LoginAttemptDataContract>> ReadLoginAttempts(Request<ReadLoginAttemptsDataContract> request)
        {
            // The response wraps a List rather than an array. Changing it to an array or another
            // collection type means changing the type argument here as well, so that it still
            // matches the channel's signature.
            return Execute<Request<ReadLoginAttemptsDataContract>, Response<List<LoginAttemptDataContract>>>(Channel.ReadLoginAttempts, request);
        }

        public Response<LoginInformationDataContract> ReadLoginInformation(Request<ReadLoginInformationDataContract> request)
        {
            return Execute<Request<ReadLoginInformationDataContract>, Response<LoginInformationDataContract>>(Channel.ReadLoginInformation, request);
        }

        public Response<ManufacturerDataContract> ReadManufacturer(Request<DataContractBase> request)
        {
            // The payload is the base DataContractBase type, so any contract derived from it can
            // be sent. Nothing here checks which derived type arrives, and the service side
            // decides what it needs from it.
            return Execute<Request<DataContractBase>, Response<ManufacturerDataContract>>(Channel.ReadManufacturer, request);
        }

        public Response<ManufacturerDataContract> ReadManufacturerByCode(Request<string> request)
        {
            // Looks up by a plain string code. Empty or null strings are passed along as given,
            // since no check is made before Execute.
            return Execute<Request<string>, Response<ManufacturerDataContract>>(Channel.ReadManufacturerByCode, request);
        }

        public Response<SpecialConsiderationDataContract[]> ReadManySpecialConsiderations(Request<Guid[]> request)
        {
            // Takes a raw Guid array instead of the GuidListDataContract wrapper used by the
            // third-party list reads, so the two kinds of request are not interchangeable.
            return Execute<Request<Guid[]>, Response<SpecialConsiderationDataContract[]>>(Channel.ReadManySpecialConsiderations, request);
        }

        public Response<decimal> ReadMarkup(Request<ReadMarkupDataContract> request)
        {
            // The response wraps a decimal value type, so a missing result cannot be null inside
            // the payload. Whatever default the service or Execute produces is returned as it is.
            return Execute<Request<ReadMarkupDataContract>, Response<decimal>>(Channel.ReadMarkup, request);
        }

        public Response<MedicalConditionDataContract> ReadMedicalCondition(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<MedicalConditionDataContract>>(Channel.ReadMedicalCondition, request);
        }

        public Response<IEnumerable<NegotiatedMarkupDataContract>> ReadNegotiatedMarkup(Request<Guid> request)
        {
            // The response is typed as IEnumerable. A caller that enumerates it more than once
            // gets whatever the returned object does on repeated enumeration, because this method
            // does not copy it into a list.
            return Execute<Request<Guid>, Response<IEnumerable<NegotiatedMarkupDataContract>>>(Channel.ReadNegotiatedMarkup, request);
        }

        public Response<PackDataContract> ReadPack(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PackDataContract>>(Channel.ReadPack, request);
        }

        public Response<PackDataContract[]> ReadPackByCriteria(Request<ReadPackByCriteriaDataContract> request)
        {
            return Execute<Request<ReadPackByCriteriaDataContract>, Response<PackDataContract[]>>(Channel.ReadPackByCriteria, request);
        }

        public Response<PackConfigurationDataContract> ReadPackConfigurationByPackUniqueIdOrDefault(Request<Guid> request)
        {
            // Takes only a pack Guid. Whatever the name's "OrDefault" means is decided by the
            // channel operation, because this method adds no fallback of its own.
            return Execute<Request<Guid>, Response<PackConfigurationDataContract>>(Channel.ReadPackConfigurationByPackUniqueIdOrDefault, request);
        }

        public Response<PackCoverageDataContract[]> ReadPackCoverages(Request<ReadPackCoveragesDataContract> request)
        {
            return Execute<Request<ReadPackCoveragesDataContract>, Response<PackCoverageDataContract[]>>(Channel.ReadPackCoverages, request);
        }

        public Response<PackSearchResultDataContract[]> ReadPackSearchResultByCriteria(Request<ReadPackSearchResultByCriteriaDataContract> request)
        {
            return Execute<Request<ReadPackSearchResultByCriteriaDataContract>, Response<PackSearchResultDataContract[]>>(Channel.ReadPackSearchResultByCriteria, request);
        }

        public Response<PackSizeDataContract> ReadPackSize(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PackSizeDataContract>>(Channel.ReadPackSize, request);
        }

        public Response<PackSizeSearchResultsDataContract> ReadPackSizeByUpc(Request<string> request)
        {
            return Execute<Request<string>, Response<PackSizeSearchResultsDataContract>>(Channel.ReadPackSizeByUpc, request);
        }

        public Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>> ReadPackSizeByUpcList(Request<PackSizeSearchCriteriaUpcDataContract> request)
        {
            // The nested generic response type has to match the channel operation's return type
            // exactly, because Response is generic and the delegate's return type is fixed by the
            // second type argument.
            return Execute<Request<PackSizeSearchCriteriaUpcDataContract>, Response<AggregateSearchResultDataContract<PackSizeSearchResultsDataContract>>>(Channel.ReadPackSizeByUpcList, request);
        }

        public Response<PackThirdPartyCoverageDataContract> ReadPackThirdPartyCoverage(Request<ReadPackThirdPartyCoverageDataContract> request)
        {
            return Execute<Request<ReadPackThirdPartyCoverageDataContract>, Response<PackThirdPartyCoverageDataContract>>(Channel.ReadPackThirdPartyCoverage, request);
        }

        public Response<PackUnitDataContract> ReadPackUnit(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PackUnitDataContract>>(Channel.ReadPackUnit, request);
        }

        public Response<PacksInformationsDataContract> ReadPacksInformations(Request<ReadPacksInformationsDataContract> request)
        {
            return Execute<Request<ReadPacksInformationsDataContract>, Response<PacksInformationsDataContract>>(Channel.ReadPacksInformations, request);
        }

        public Response<ParameterDataContract> ReadParameter(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<ParameterDataContract>>(Channel.ReadParameter, request);
        }

        public Response<ParameterDataContract> ReadParameterByProperty(Request<Guid> request)
        {
            // Takes a bare Guid rather than a DataContractBase, so it follows a different lookup
            // path from ReadParameter, even though both return a ParameterDataContract.
            return Execute<Request<Guid>, Response<ParameterDataContract>>(Channel.ReadParameterByProperty, request);
        }

        public Response<CdmPrescriptionDataContextDataContract> ReadPrescriptionDataContext(Request<ReadPrescriptionDataContextDataContract> request)
        {
            // The request and response contract types differ: a
            // ReadPrescriptionDataContextDataContract goes in and a
            // CdmPrescriptionDataContextDataContract comes back, both forwarded without
            // conversion.
            return Execute<Request<ReadPrescriptionDataContextDataContract>, Response<CdmPrescriptionDataContextDataContract>>(Channel.ReadPrescriptionDataContext, request);
        }

        public Response<PriceDataContract> ReadPrice(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PriceDataContract>>(Channel.ReadPrice, request);
        }

        public Response<PriceByQuantityDataContract> ReadPriceByQuantity(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PriceByQuantityDataContract>>(Channel.ReadPriceByQuantity, request);
        }

        public Response<PriceDataContract> ReadPriceByType(Request<ReadPriceByTypeDataContract> request)
        {
            // Returns the same PriceDataContract as ReadPrice, but selects the price with a
            // ReadPriceByTypeDataContract rather than a DataContractBase.
            return Execute<Request<ReadPriceByTypeDataContract>, Response<PriceDataContract>>(Channel.ReadPriceByType, request);
        }

        public Response<PricingGridDataContract> ReadPricingGrid(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<PricingGridDataContract>>(Channel.ReadPricingGrid, request);
        }

        public Response<PricingGridDataContract> ReadPricingGridByPath(Request<string> request)
        {
            // Pricing grids can be read either by a string path here or by a DataContractBase
            // through ReadPricingGrid, and both go straight to their own channel operation.
            return Execute<Request<string>, Response<PricingGridDataContract>>(Channel.ReadPricingGridByPath, request);
        }

        public Response<PricingPriceCodeDataContract> ReadPricingInfo(Request<PricingInfoReadDataContract> request)
        {
            // The request type (PricingInfoReadDataContract) and the result type
            // (PricingPriceCodeDataContract) are not named alike, so any change to either must be
            // made in the type arguments and in the channel interface together.
            return Execute<Request<PricingInfoReadDataContract>, Response<PricingPriceCodeDataContract>>(Channel.ReadPricingInfo, request);
        }

        public Response<PricingPolicyDataContract> ReadPricingPolicy(Request<DataContractBase> request)
        {
            // Ends this group of read forwarders. It follows the same single-call pattern, with no
            // state kept between calls.
            return Execute<Request<DataContractBase>, Response<PricingPolicyDataContract>>(Channel.ReadPricingPolicy, request);
        }
    }
}
