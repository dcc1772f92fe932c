/*
 * Forwards each read request to the remote CDM service: every public method here passes one
 * operation of the typed channel, as a delegate, together with the caller's request to the shared
 * Execute helper, and returns whatever Execute returns. No method in this slice reads, checks or
 * changes the request or the response, so any logic around a call (credentials, faults, channel
 * state) lives in Execute and the channel it inherits. Each method depends on its explicit generic
 * arguments matching the matching channel operation. The methods hold no state of their own, need
 * no call order, and can be added or changed one at a time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy {
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService {
        /// <summary>
        /// The Channel property is read here, when the method group becomes a delegate and before
        /// Execute runs, so the call goes to whatever channel instance is current at that moment.
        /// The two explicit type arguments must fit this operation's request and response types, or
        /// the method group will not convert to the delegate type Execute expects and the code will
        /// not compile.
        /// </summary>
        public Response<DeviceParameterDataContract[]> ReadDeviceParameters(Request<DeviceParameterReadDataContract> request) {
            return Execute<Request<DeviceParameterReadDataContract>, Response<DeviceParameterDataContract[]>>(Channel.ReadDeviceParameters, request);
        }

        /// <summary>
        /// Many reads take a bare Request&lt;DataContractBase&gt;; the request type alone does not
        /// tell which record is wanted, so the channel operation chosen on the next line decides
        /// how the service interprets it.
        /// </summary>
        public Response<DispensingOptionDataContract> ReadDispensingOption(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<DispensingOptionDataContract>>(Channel.ReadDispensingOption, request);
        }

        public Response<DomainDataContract> ReadDomain(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<DomainDataContract>>(Channel.ReadDomain, request);
        }

        public Response<EstablishmentDataContract> ReadEstablishment(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<EstablishmentDataContract>>(Channel.ReadEstablishment, request);
        }

        public Response<EstablishmentThirdPartyDataContract> ReadEstablishmentThirdParty(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<EstablishmentThirdPartyDataContract>>(Channel.ReadEstablishmentThirdParty, request);
        }

        public Response<EstablishmentTypeDataContract> ReadEstablishmentType(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<EstablishmentTypeDataContract>>(Channel.ReadEstablishmentType, request);
        }

        /// <summary>
        /// Unlike the reads around it, this one takes its own criteria contract, so the caller
        /// fills that object rather than a base contract.
        /// </summary>
        public Response<CdmEventsHistoriesDataContract> ReadEventsHistories(Request<ReadCdmEventsHistoriesDataContract> request) {
            return Execute<Request<ReadCdmEventsHistoriesDataContract>, Response<CdmEventsHistoriesDataContract>>(Channel.ReadEventsHistories, request);
        }

        public Response<FeeCodeDataContract> ReadFeeCode(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<FeeCodeDataContract>>(Channel.ReadFeeCode, request);
        }

        public Response<FeeSessionDataContract> ReadFeeSession(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<FeeSessionDataContract>>(Channel.ReadFeeSession, request);
        }

        /// <summary>
        /// Takes a plain string payload rather than a data contract; this method does nothing to
        /// that string before it reaches Execute.
        /// </summary>
        public Response<FeeSessionDataContract> ReadFeeSessionByPath(Request<string> request) {
            return Execute<Request<string>, Response<FeeSessionDataContract>>(Channel.ReadFeeSessionByPath, request);
        }

        /// <summary>
        /// The criteria type and the result type differ here, so both type arguments must be kept
        /// in step with the channel operation when either contract changes.
        /// </summary>
        public Response<FinalPackRedirectionsResultDataContract> ReadFinalPackRedirection(Request<FinalPackRedirectionCriteriaDataContract> request) {
            return Execute<Request<FinalPackRedirectionCriteriaDataContract>, Response<FinalPackRedirectionsResultDataContract>>(Channel.ReadFinalPackRedirection, request);
        }

        public Response<FormDataContract> ReadForm(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<FormDataContract>>(Channel.ReadForm, request);
        }

        /// <summary>
        /// Takes a batch of identifiers and returns an array; since the method does not look at
        /// either, an empty or null batch and any length of result pass through exactly as Execute
        /// handles them.
        /// </summary>
        public Response<ProductsGroupOnHandQuantityDataContract[]> ReadGroupsOnHandQuantity(Request<Guid[]> request) {
            return Execute<Request<Guid[]>, Response<ProductsGroupOnHandQuantityDataContract[]>>(Channel.ReadGroupsOnHandQuantity, request);
        }

        public Response<HealthProfessionalDataContract> ReadHealthProfessional(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalDataContract>>(Channel.ReadHealthProfessional, request);
        }

        /// <summary>
        /// The response wraps a List rather than an array, unlike the other collection reads here;
        /// changing one form to the other means changing both the return type and the second type
        /// argument, because the channel operation must still convert to the delegate.
        /// </summary>
        public Response<List<HealthProfessionalDataContract>> ReadHealthProfessionalByLicense(Request<ReadHealthProfessionalByLicenseDataContract> request) {
            return Execute<Request<ReadHealthProfessionalByLicenseDataContract>, Response<List<HealthProfessionalDataContract>>>(Channel.ReadHealthProfessionalByLicense, request);
        }

        public Response<HealthProfessionalConfigurationDataContract> ReadHealthProfessionalConfiguration(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalConfigurationDataContract>>(Channel.ReadHealthProfessionalConfiguration, request);
        }

        /// <summary>
        /// Shares both its request and its response types with ReadHealthProfessionalConfiguration
        /// above, so swapping the two channel operations would still compile; only the operation
        /// name on the next line keeps the lookups apart.
        /// </summary>
        public Response<HealthProfessionalConfigurationDataContract> ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalConfigurationDataContract>>(Channel.ReadHealthProfessionalConfigurationByHealthProfessionalUniqueId, request);
        }

        public Response<HealthProfessionalEstablishmentDataContract> ReadHealthProfessionalEstablishment(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalEstablishmentDataContract>>(Channel.ReadHealthProfessionalEstablishment, request);
        }

        public Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicense(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalLicenseDataContract>>(Channel.ReadHealthProfessionalLicense, request);
        }

        public Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicenseByType(Request<ReadHealthProfessionalLicenseByTypeDataContract> request) {
            return Execute<Request<ReadHealthProfessionalLicenseByTypeDataContract>, Response<HealthProfessionalLicenseDataContract>>(Channel.ReadHealthProfessionalLicenseByType, request);
        }

        public Response<HealthProfessionalPersonalizedDataContract> ReadHealthProfessionalPersonalized(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalPersonalizedDataContract>>(Channel.ReadHealthProfessionalPersonalized, request);
        }

        /// <summary>
        /// As with the configuration pair, this and ReadHealthProfessionalPersonalized have the
        /// same signature and differ only in the channel operation they pass on.
        /// </summary>
        public Response<HealthProfessionalPersonalizedDataContract> ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalPersonalizedDataContract>>(Channel.ReadHealthProfessionalPersonalizedByHealthProfessionalUniqueId, request);
        }

        public Response<HealthProfessionalRestrictionDataContract> ReadHealthProfessionalRestriction(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalRestrictionDataContract>>(Channel.ReadHealthProfessionalRestriction, request);
        }

        public Response<HealthProfessionalSpecialtyDataContract> ReadHealthProfessionalSpecialty(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<HealthProfessionalSpecialtyDataContract>>(Channel.ReadHealthProfessionalSpecialty, request);
        }

        public Response<ImageDataContract> ReadImage(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<ImageDataContract>>(Channel.ReadImage, request);
        }

        public Response<IngredientDataContract> ReadIngredient(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<IngredientDataContract>>(Channel.ReadIngredient, request);
        }

        public Response<InventoryDataContract> ReadInventory(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<InventoryDataContract>>(Channel.ReadInventory, request);
        }

        /// <summary>
        /// Batch form of ReadInventory: a Guid array in, an array of inventory contracts out, with
        /// no matching of results to inputs done in this class.
        /// </summary>
        public Response<InventoryDataContract[]> ReadInventoryByPackUniqueIds(Request<Guid[]> request) {
            return Execute<Request<Guid[]>, Response<InventoryDataContract[]>>(Channel.ReadInventoryByPackUniqueIds, request);
        }

        public Response<InventoryDeviceDataContract> ReadInventoryDevice(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<InventoryDeviceDataContract>>(Channel.ReadInventoryDevice, request);
        }

        /// <summary>
        /// Sends a criteria contract and gets an array of result contracts back; any filtering or
        /// paging lives in that criteria object and the service, not here.
        /// </summary>
        public Response<ReadInventoryHistoryResultDataContract[]> ReadInventoryHistoryByCriteria(Request<ReadInventoryHistoryCriteriaDataContract> request) {
            return Execute<Request<ReadInventoryHistoryCriteriaDataContract>, Response<ReadInventoryHistoryResultDataContract[]>>(Channel.ReadInventoryHistoryByCriteria, request);
        }

        public Response<LabTestDataContract> ReadLabTest(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<LabTestDataContract>>(Channel.ReadLabTest, request);
        }

        /// <summary>
        /// Uses GuidListDataContract as the identifier payload instead of a raw Guid array, so
        /// callers must wrap their identifiers in that contract first.
        /// </summary>
        public Response<LoginAttemptDataContract[]> ReadLastSuccessfulLoginByApplicationUsers(Request<GuidListDataContract> request) {
            return Execute<Request<GuidListDataContract>, Response<LoginAttemptDataContract[]>>(Channel.ReadLastSuccessfulLoginByApplicationUsers, request);
        }

        /// <summary>
        /// The argument contract is passed on whole; ReadListItem below fetches a single item from
        /// a base request instead.
        /// </summary>
        public Response<ListDataContract> ReadList(Request<ReadListArgumentDataContract> request) {
            return Execute<Request<ReadListArgumentDataContract>, Response<ListDataContract>>(Channel.ReadList, request);
        }

        public Response<ListItemDataContract> ReadListItem(Request<DataContractBase> request) {
            return Execute<Request<DataContractBase>, Response<ListItemDataContract>>(Channel.ReadListItem, request);
        }

        /// <summary>
        /// Last read in this slice; like ReadLastSuccessfulLoginByApplicationUsers it takes a
        /// GuidListDataContract, and it returns one adjudicator configuration contract per element
        /// of the response array, in whatever order the service gives.
        /// </summary>
        public Response<AdjudicatorConfigurationDataContract[]> ReadListOfAdjudicatorConfigurations(Request<GuidListDataContract> request) {
            return Execute<Request<GuidListDataContract>, Response<AdjudicatorConfigurationDataContract[]>>(Channel.ReadListOfAdjudicatorConfigurations, request);
        }
    }
}
