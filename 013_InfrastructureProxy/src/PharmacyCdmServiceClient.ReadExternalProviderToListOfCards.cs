/*
 * Each method here passes one IPharmacyCdmService read operation through to the service channel
 * and returns the Response that the inherited Execute helper produces. Every method follows the
 * same pattern: it casts Channel to IPharmacyCdmService, hands the matching operation to Execute
 * as a delegate together with the caller's Request, and returns the result as is. No method reads,
 * checks or changes the request or the response, so the types in each signature are exactly the
 * service contract's types. To add an operation, copy the pattern and make sure the delegate's
 * request and response types match the new signature.
 */
#region

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

#endregion

namespace Infrastructure.Proxy
{
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {
        #region IPharmacyCdmService Members

        /// <summary>
        /// Request&lt;DataContractBase&gt; is the argument type shared by the single-entity reads
        /// in this class, such as ReadForm, ReadImage and ReadLabTest. Any contract that derives
        /// from DataContractBase can be sent, and the call does not narrow that type further.
        /// </summary>
        public Response<ExternalProviderConfigurationDataContract> ReadExternalProvider(Request<DataContractBase> request)
        {
            // The cast makes the method group resolve against the IPharmacyCdmService declaration,
            // so Execute receives a delegate whose request and response types match this method's
            // signature. Channel is read once, when the delegate is created, so Execute works with
            // that channel instance even if the property returns a different one later. A channel
            // object that does not implement the interface makes the cast throw
            // InvalidCastException before Execute runs.
            return Execute(((IPharmacyCdmService)Channel).ReadExternalProvider, request);
        }

        public Response<ExternalProviderStatusDataContract> ReadExternalProviderStatus(Request<Guid> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadExternalProviderStatus, request);
        }

        /// <summary>
        /// This operation takes no real argument, but it still goes through
        /// Request&lt;EmptyDataContract&gt;, so it uses the same Execute pattern as the operations
        /// that do take arguments.
        /// </summary>
        public Response<ExternalProviderStatusDataContract[]> ReadExternalProvidersStatus(Request<EmptyDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadExternalProvidersStatus, request);
        }

        public Response<ConfigurationsDataContract> ReadFastUserSwitchConfigurations(Request<Guid> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadFastUserSwitchConfigurations, request);
        }

        public Response<FinalPackRedirectionsResultDataContract> ReadFinalPackRedirection(Request<FinalPackRedirectionCriteriaDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadFinalPackRedirection, request);
        }

        public Response<FormDataContract> ReadForm(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadForm, request);
        }

        /// <summary>
        /// The lookup key is a plain String, unlike the Guid and data-contract keys used by the
        /// other form reads.
        /// </summary>
        public Response<FormDataContract> ReadFormByAbbreviation(Request<String> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadFormByAbbreviation, request);
        }

        public Response<FormDataContract> ReadFormByProductUniqueId(Request<Guid> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadFormByProductUniqueId, request);
        }

        public Response<HealthProfessionalDataContract> ReadHealthProfessional(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessional, request);
        }

        /// <summary>
        /// The result is typed as List rather than an array, so callers get a mutable list. Code
        /// that needs the same shape as the array-returning reads must convert it.
        /// </summary>
        public Response<List<HealthProfessionalDataContract>> ReadHealthProfessionalByLicense(Request<ReadHealthProfessionalByLicenseDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalByLicense, request);
        }

        public Response<HealthProfessionalEstablishmentDataContract> ReadHealthProfessionalEstablishment(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalEstablishment, request);
        }

        /// <summary>
        /// The response value is a nullable Guid, so callers must check HasValue before using it. A
        /// null value is a valid result and is distinct from a failed call.
        /// </summary>
        public Response<Guid?> ReadHealthProfessionalFromApplicationUser(Request<Guid> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalFromApplicationUser, request);
        }

        public Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicense(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalLicense, request);
        }

        public Response<HealthProfessionalLicenseDataContract> ReadHealthProfessionalLicenseByType(Request<HealthProfessionalReadILicenseByTypeInfoDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalLicenseByType, request);
        }

        public Response<HealthProfessionalDataContract[]> ReadHealthProfessionalsAndThirdParty(Request<HealthProfessionalThirdPartyReadCriteriaDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadHealthProfessionalsAndThirdParty, request);
        }

        public Response<ImageDataContract> ReadImage(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadImage, request);
        }

        public Response<IngredientDataContract> ReadIngredient(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadIngredient, request);
        }

        /// <summary>
        /// The request carries an array of product contracts, and the response carries an array of
        /// ProductInformationInventoryDevice. Execute is given the whole array as one request, so
        /// this method never splits it into several calls.
        /// </summary>
        public Response<ProductInformationInventoryDevice[]> ReadInventoryDeviceProductsInformations(Request<ReadPrescriptionDataContextProductDataContract[]> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadInventoryDeviceProductsInformations, request);
        }

        public Response<ReadInventoryHistoryResultDataContract[]> ReadInventoryHistoryByCriteria(Request<ReadInventoryHistoryCriteriaDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadInventoryHistoryByCriteria, request);
        }

        public Response<LabTestDataContract> ReadLabTest(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadLabTest, request);
        }

        public Response<LabTestDefinitionDataContract> ReadLabTestDefinition(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadLabTestDefinition, request);
        }

        public Response<ListDataContract> ReadList(Request<ReadListArgumentDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadList, request);
        }

        /// <summary>
        /// The signature is wrapped over two lines, but it follows the same single Execute call as
        /// the other methods. GuidListDataContract is the request type shared by the ReadListOf
        /// operations below.
        /// </summary>
        public Response<ExternalProviderConfigurationDataContract[]> ReadListExternalProviderConfigurationByServiceUniqueIds(
            Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListExternalProviderConfigurationByServiceUniqueIds, request);
        }

        public Response<ListItemDataContract> ReadListItem(Request<DataContractBase> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListItem, request);
        }

        /// <summary>
        /// From here to the end of the class, each ReadListOf method sends a GuidListDataContract
        /// and receives an array of the matching contract type.
        /// </summary>
        public Response<AdjudicatorConfigurationDataContract[]> ReadListOfAdjudicatorConfigurations(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfAdjudicatorConfigurations, request);
        }

        public Response<AdministrationRouteDataContract[]> ReadListOfAdministrationRoutes(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfAdministrationRoutes, request);
        }

        public Response<AllergenTypeDetailDataContract[]> ReadListOfAllergenTypeDetails(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfAllergenTypeDetails, request);
        }

        public Response<AllergenTypeDataContract[]> ReadListOfAllergenTypes(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfAllergenTypes, request);
        }

        public Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadListOfApplicationUserAcceptedDisclaimers(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfApplicationUserAcceptedDisclaimers, request);
        }

        public Response<ApplicationUserDataContract[]> ReadListOfApplicationUsers(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfApplicationUsers, request);
        }

        /// <summary>
        /// This method has the same request and response types as ReadListOfApplicationUsers. Only
        /// the delegate passed to Execute differs, so swapping the two operation names would still
        /// compile.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadListOfApplicationUsersIncludingDeleted(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfApplicationUsersIncludingDeleted, request);
        }

        public Response<CardBeneficiaryDataContract[]> ReadListOfCardBeneficiaries(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfCardBeneficiaries, request);
        }

        /// <summary>
        /// Unlike its sibling ReadListOfCardBeneficiaries, this returns IEnumerable rather than an
        /// array. Callers that need indexing or a count should materialize it first.
        /// </summary>
        public Response<IEnumerable<CardBeneficiaryDataContract>> ReadListOfCardBeneficiariesByCardUniqueIds(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfCardBeneficiariesByCardUniqueIds, request);
        }

        /// <summary>
        /// Like the other ReadListOf operations, this sends the whole GuidListDataContract in one
        /// Execute call and returns the CardDataContract array from that single response.
        /// </summary>
        public Response<CardDataContract[]> ReadListOfCards(Request<GuidListDataContract> request)
        {
            return Execute(((IPharmacyCdmService)Channel).ReadListOfCards, request);
        }

        #endregion
    }
}
