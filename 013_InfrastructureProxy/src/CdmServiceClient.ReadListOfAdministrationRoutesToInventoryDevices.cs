/*
 * Implements a run of ICdmService read operations on the client proxy. Each one takes a request
 * carrying a GUID list and returns a response holding an array of data contracts. Every method
 * forwards its request unchanged to the operation of the same name on Channel, the
 * ICdmServiceClientChannel typed by the CredentialChannel base. It hands that call to Execute and
 * returns whatever Execute yields. No method here inspects the GUIDs, filters the array or keeps
 * state of its own, so what happens on an empty or null list, or on a failed call, is decided by
 * Execute and the remote operation.
 */
using Infrastructure.Cache;
using Infrastructure.Common;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, ICdmService
    {
        #region ICdmService Members

        /// <summary>
        /// Pattern shared by every member below: the channel operation is passed as a method group
        /// rather than invoked, so Execute receives a delegate and performs the call itself. Adding
        /// a read operation here means the channel contract must expose an operation with the same
        /// name that accepts this request type.
        /// </summary>
        public Response<AdministrationRouteDataContract[]> ReadListOfAdministrationRoutes(Request<GuidListDataContract> request)
        {
            // Channel is evaluated once, when the delegate argument is built and before Execute
            // runs. The delegate therefore stays bound to the channel object returned at that
            // moment and does not re-read the property.
            return Execute(Channel.ReadListOfAdministrationRoutes, request);
        }

        public Response<AllergenTypeDetailDataContract[]> ReadListOfAllergenTypeDetails(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfAllergenTypeDetails, request);
        }

        public Response<AllergenTypeDataContract[]> ReadListOfAllergenTypes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfAllergenTypes, request);
        }

        public Response<ApplicationNodeDataContract[]> ReadListOfApplicationNodes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfApplicationNodes, request);
        }

        /// <summary>
        /// The GUIDs in the request are passed through exactly as given, so duplicates or unknown
        /// identifiers reach the remote operation untouched.
        /// </summary>
        public Response<ApplicationUserAcceptedDisclaimerDataContract[]> ReadListOfApplicationUserAcceptedDisclaimers(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfApplicationUserAcceptedDisclaimers, request);
        }

        public Response<ApplicationUserDataContract[]> ReadListOfApplicationUsers(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfApplicationUsers, request);
        }

        /// <summary>
        /// Calls a separate channel operation from ReadListOfApplicationUsers but returns the same
        /// ApplicationUserDataContract element type. Callers can tell the two results apart only by
        /// which method they called, not by the array's type.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadListOfApplicationUsersIncludingDeleted(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfApplicationUsersIncludingDeleted, request);
        }

        public Response<CardBeneficiaryDataContract[]> ReadListOfCardBeneficiaries(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCardBeneficiaries, request);
        }

        public Response<CategoryThirdPartyDataContract[]> ReadListOfCategoryThirdParties(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCategoryThirdParties, request);
        }

        public Response<ChainDataContract[]> ReadListOfChains(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfChains, request);
        }

        public Response<ClassificationDataContract[]> ReadListOfClassifications(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfClassifications, request);
        }

        public Response<CommunicationResponseCodeDataContract[]> ReadListOfCommunicationResponseCodes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCommunicationResponseCodes, request);
        }

        public Response<CompoundRecipeIngredientDataContract[]> ReadListOfCompoundRecipeIngredients(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundRecipeIngredients, request);
        }

        public Response<CompoundRecipeDataContract[]> ReadListOfCompoundRecipes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundRecipes, request);
        }

        public Response<CompoundingDetailDataContract[]> ReadListOfCompoundingDetails(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingDetails, request);
        }

        public Response<CompoundingTypeDetailDataContract[]> ReadListOfCompoundingTypeDetails(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingTypeDetails, request);
        }

        public Response<CompoundingTypeDataContract[]> ReadListOfCompoundingTypes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingTypes, request);
        }

        /// <summary>
        /// Members are arranged alphabetically by the entity they read. Keeping a new operation in
        /// that order makes it easy to check against the interface.
        /// </summary>
        public Response<ConfigurationDataContract[]> ReadListOfConfigurations(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfConfigurations, request);
        }

        public Response<CountryDataContract[]> ReadListOfCountries(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCountries, request);
        }

        public Response<CreatinineClearanceFormulaDataContract[]> ReadListOfCreatinineClearanceFormulas(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCreatinineClearanceFormulas, request);
        }

        public Response<DeviceParameterDataContract[]> ReadListOfDeviceParameters(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDeviceParameters, request);
        }

        /// <summary>
        /// ReadListOfDeviceParameters, ReadListOfDevices and ReadListOfInventoryDevices each use
        /// their own channel operation and element type, so the arrays they return are not
        /// interchangeable.
        /// </summary>
        public Response<DeviceDataContract[]> ReadListOfDevices(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDevices, request);
        }

        public Response<DispensingOptionDataContract[]> ReadListOfDispensingOptions(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDispensingOptions, request);
        }

        public Response<EstablishmentThirdPartyDataContract[]> ReadListOfEstablishmentThirdParties(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishmentThirdParties, request);
        }

        public Response<EstablishmentTypeDataContract[]> ReadListOfEstablishmentTypes(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishmentTypes, request);
        }

        public Response<EstablishmentDataContract[]> ReadListOfEstablishments(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishments, request);
        }

        public Response<HealthProfessionalEstablishmentDataContract[]> ReadListOfHealthProfessionalEstablishments(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalEstablishments, request);
        }

        public Response<HealthProfessionalLicenseDataContract[]> ReadListOfHealthProfessionalLicenses(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalLicenses, request);
        }

        /// <summary>
        /// Despite the Names suffix, the array element is the full HealthProfessionalDataContract,
        /// not a type limited to names. How much of each contract is populated depends on the
        /// remote operation.
        /// </summary>
        public Response<HealthProfessionalDataContract[]> ReadListOfHealthProfessionalNames(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalNames, request);
        }

        public Response<HealthProfessionalRestrictionDataContract[]> ReadListOfHealthProfessionalRestrictions(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalRestrictions, request);
        }

        public Response<HealthProfessionalSpecialtyDataContract[]> ReadListOfHealthProfessionalSpecialties(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalSpecialties, request);
        }

        public Response<ImageDataContract[]> ReadListOfImages(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfImages, request);
        }

        public Response<IngredientDataContract[]> ReadListOfIngredients(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfIngredients, request);
        }

        /// <summary>
        /// Like the others, this returns Execute's response directly, so whatever status or error
        /// content the Response carries reaches the caller without being altered by this method.
        /// </summary>
        public Response<InventoryDeviceDataContract[]> ReadListOfInventoryDevices(Request<GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfInventoryDevices, request);
        }

        
        #endregion
    }
}
