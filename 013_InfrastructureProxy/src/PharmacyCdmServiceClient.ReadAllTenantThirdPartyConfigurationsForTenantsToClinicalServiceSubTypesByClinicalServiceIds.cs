/*
 * Exposes read operations of the pharmacy CDM service as methods that each pass the channel
 * operation of the same name and the caller's request to the shared Execute helper. Each returns
 * whatever Response that helper produces. No method inspects, validates or changes the request or
 * the result, so data goes straight from the caller through Execute to Channel and back. The
 * Channel instance is the only state the methods share, and no call depends on another having run
 * first.
 */
using System.Collections.Generic;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Patient;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {
        /// <summary>
        /// Takes a dedicated filter contract rather than a bare id, so a change to what this lookup
        /// filters on belongs in ReadTenantThirdPartyConfigurationsDataContract, not in this
        /// method.
        /// </summary>
        public Response<IEnumerable<TenantThirdPartyConfigurationDataContract>> ReadAllTenantThirdPartyConfigurationsForTenants(Request<ReadTenantThirdPartyConfigurationsDataContract> request)
        {
            // Channel is evaluated when the method group is converted to a delegate, so each call
            // binds to whichever channel instance Channel yields at that moment. If that instance
            // is null, the conversion throws NullReferenceException before Execute is entered.
            return Execute(Channel.ReadAllTenantThirdPartyConfigurationsForTenants, request);
        }

        public Response<TenantDataContract[]> ReadAllTenants(Request<EmptyDataContract> request)
        {
            // Execute's generic arguments are inferred from the delegate and the request, so the
            // payload type here, EmptyDataContract, must fit the channel operation's parameter or
            // the call will not compile.
            return Execute(Channel.ReadAllTenants, request);
        }

        public Response<ThirdPartyDataContract[]> ReadAllThirdParties(Request<EmptyDataContract> request)
        {
            return Execute(Channel.ReadAllThirdParties, request);
        }

        public Response<IEnumerable<ThirdPartySpecialConsiderationDataContract>> ReadAllThirdPartySpecialConsiderations(Request<System.Guid> request)
        {
            // Nothing here checks the Guid payload, so any value, including Guid.Empty, reaches
            // the channel unchanged.
            return Execute(Channel.ReadAllThirdPartySpecialConsiderations, request);
        }

        public Response<ThirdPartySupplierDataContract[]> ReadAllThirdPartySupplier(Request<EmptyDataContract> request)
        {
            return Execute(Channel.ReadAllThirdPartySupplier, request);
        }

        public Response<ApplicationUserAccessesDataContract[]> ReadAllUserAccesses(Request<ReadAllUserAccessesDataContract> request)
        {
            return Execute(Channel.ReadAllUserAccesses, request);
        }

        public Response<WorkStationDataContract[]> ReadAllWorkStations(Request<EmptyDataContract> request)
        {
            return Execute(Channel.ReadAllWorkStations, request);
        }

        public Response<AllergenTypeDataContract> ReadAllergenType(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadAllergenType, request);
        }

        public Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetail(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadAllergenTypeDetail, request);
        }

        public Response<AllergenTypeDetailDataContract> ReadAllergenTypeDetailByStandardType(Request<ReadAllergenTypeDetailByStandardTypeDataContract> request)
        {
            return Execute(Channel.ReadAllergenTypeDetailByStandardType, request);
        }

        public Response<AllergenTypeDataContract> ReadAllergenTypeForAllergenTypeDetail(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadAllergenTypeForAllergenTypeDetail, request);
        }

        public Response<ApplicationNodeDataContract> ReadApplicationNodeByWorkstation(Request<System.Guid> request)
        {
            return Execute(Channel.ReadApplicationNodeByWorkstation, request);
        }

        public Response<ApplicationUserDataContract> ReadApplicationUser(Request<ReadApplicationUserRequestDataContract> request)
        {
            return Execute(Channel.ReadApplicationUser, request);
        }

        public Response<ApplicationUserDataContract> ReadApplicationUserByHealthProfessionalId(Request<System.Guid> request)
        {
            return Execute(Channel.ReadApplicationUserByHealthProfessionalId, request);
        }

        public Response<ApplicationUserDataContract> ReadApplicationUserByLogin(Request<string> request)
        {
            // The login string is not trimmed, normalised or null-checked here, and a null payload
            // is passed on inside the request as is.
            return Execute(Channel.ReadApplicationUserByLogin, request);
        }

        public Response<ApplicationUserDataContract> ReadApplicationUserByUniqueId(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadApplicationUserByUniqueId, request);
        }

        public Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadApplicationUserDisclaimerExpiredForUser(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadApplicationUserDisclaimerExpiredForUser, request);
        }

        public Response<ApplicationUserDataContract[]> ReadApplicationUserForDisplay(Request<System.Guid> request)
        {
            return Execute(Channel.ReadApplicationUserForDisplay, request);
        }

        public Response<ApplicationUserPersonDataContract[]> ReadApplicationUserPersons(Request<IEnumerable<System.Guid>> request)
        {
            // The id sequence is handed over as given. If it is a deferred query, it is enumerated
            // wherever Execute or the channel consumes it, not in this method.
            return Execute(Channel.ReadApplicationUserPersons, request);
        }

        public Response<IEnumerable<AppointmentTypeDataContract>> ReadAppointmentTypes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadAppointmentTypes, request);
        }

        public Response<InventoryByUpcSearchResultsDataContract[]> ReadByUpc(Request<string[]> request)
        {
            // Sends a batch of UPC strings in one request and gets back an array of search
            // results. Nothing here pairs each result with the input code it came from.
            return Execute(Channel.ReadByUpc, request);
        }

        public Response<CardDataContract> ReadCard(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadCard, request);
        }

        public Response<CardBeneficiaryDataContract> ReadCardBeneficiary(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadCardBeneficiary, request);
        }

        public Response<CardDataContract> ReadCardByFilter(Request<ReadCardDataContract> request)
        {
            return Execute(Channel.ReadCardByFilter, request);
        }

        public Response<IEnumerable<CategoryThirdPartyDataContract>> ReadCategoryThirdPartyByParentUniqueId(Request<ReadCategoryThirdPartyByParentDataContract> request)
        {
            return Execute(Channel.ReadCategoryThirdPartyByParentUniqueId, request);
        }

        public Response<TenantDataContract> ReadCdmMasterTenant(Request<EmptyDataContract> request)
        {
            // Unlike most lookups here, the master tenant read takes no key, so the request
            // carries only what Request itself holds around the empty payload.
            return Execute(Channel.ReadCdmMasterTenant, request);
        }

        public Response<ChainDataContract> ReadChain(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadChain, request);
        }

        public Response<SpecialConsiderationDataContract[]> ReadChildrenSpecialConsiderations(Request<System.Guid> request)
        {
            return Execute(Channel.ReadChildrenSpecialConsiderations, request);
        }

        public Response<ClassificationDataContract> ReadClassification(Request<DataContractBase> request)
        {
            return Execute(Channel.ReadClassification, request);
        }

        public Response<ClassificationDataContract[]> ReadClassificationByValues(Request<ReadClassificationByCriteriaDataContract> request)
        {
            return Execute(Channel.ReadClassificationByValues, request);
        }

        public Response<ClinicalServiceSubTypeDataContract> ReadClinicalServiceSubType(Request<ReadClinicalServiceSubTypeDataContract> request)
        {
            // Uses a dedicated criteria contract instead of the DataContractBase shape used by
            // ReadClassification, so the lookup key's fields are defined by
            // ReadClinicalServiceSubTypeDataContract.
            return Execute(Channel.ReadClinicalServiceSubType, request);
        }

        public Response<ClinicalServiceSubTypeClaimDataContract> ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype(Request<ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtypeDataContract> request)
        {
            return Execute(Channel.ReadClinicalServiceSubTypeClaimByProfessionalServiceSubtype, request);
        }

        public Response<IEnumerable<ClinicalServiceSubTypeDataContract>> ReadClinicalServiceSubTypesByClinicalServiceIds(Request<ReadClinicalServiceSubTypesByClinicalServiceIdsDataContract> request)
        {
            // The result is typed as IEnumerable rather than an array, as in
            // ReadAllThirdPartySpecialConsiderations. Callers that need indexed access or several
            // passes have to materialise it themselves.
            return Execute(Channel.ReadClinicalServiceSubTypesByClinicalServiceIds, request);
        }

    }
}
