#pragma warning disable 1591

namespace Infrastructure.Proxy
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    using Infrastructure.Common.Service;
    using Infrastructure.Cache;
    using Infrastructure.DataContract.Message;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.Interface;

    using Unity;

    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {

        /// <summary>
        /// The methods appear in alphabetical order by entity name, from CategoryThirdParties to
        /// Mappings. A new operation that fits this range belongs at its sorted position, with the
        /// same one-line forwarding body.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CategoryThirdPartyDataContract[]> ReadListOfCategoryThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // Channel.ReadListOfCategoryThirdParties is passed as a method group, not called.
            // Channel is evaluated here and bound into the delegate, and the remote operation runs
            // only if and when Execute invokes it.
            return Execute(Channel.ReadListOfCategoryThirdParties, request);
        }
        
        /// <summary>
        /// Has the same shape as its siblings: the request type is fixed, and only the element type
        /// of the response array changes, here ChainDataContract.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ChainDataContract[]> ReadListOfChains(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // The delegate's signature must match what Execute accepts for this request and
            // response pair, so changing the channel operation's types means changing this
            // method's return type as well.
            return Execute(Channel.ReadListOfChains, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ClassificationDataContract[]> ReadListOfClassifications(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfClassifications, request);
        }
        
        /// <summary>
        /// Unlike most methods here, the response wraps an IEnumerable of
        /// ClinicalServiceSubTypeDataContract rather than an array. Callers therefore cannot rely
        /// on indexing or a Length property on the result.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.ClinicalServiceSubTypeDataContract>> ReadListOfClinicalServiceSubTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // Forwarding is identical to the array-returning methods; only the generic argument of
            // Response differs, and it follows from the channel operation's own return type.
            return Execute(Channel.ReadListOfClinicalServiceSubTypes, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract[]> ReadListOfCommunicationResponseCodes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCommunicationResponseCodes, request);
        }
        
        /// <summary>
        /// Reads ingredient contracts for compound recipes through an operation separate from
        /// ReadListOfCompoundRecipes. Fetching recipes and their ingredients therefore takes two
        /// calls, each with its own request.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract[]> ReadListOfCompoundRecipeIngredients(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundRecipeIngredients, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CompoundRecipeDataContract[]> ReadListOfCompoundRecipes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundRecipes, request);
        }
        
        /// <summary>
        /// CompoundingDetails, CompoundingTypeDetails and CompoundingTypes map to three distinct
        /// channel operations, each returning its own contract array. The names are close, so check
        /// the method name when adding or editing one.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CompoundingDetailDataContract[]> ReadListOfCompoundingDetails(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingDetails, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract[]> ReadListOfCompoundingTypeDetails(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingTypeDetails, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CompoundingTypeDataContract[]> ReadListOfCompoundingTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCompoundingTypes, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ConfigurationDataContract[]> ReadListOfConfigurations(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfConfigurations, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ConsentFormDataContract[]> ReadListOfConsentForms(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfConsentForms, request);
        }
        
        /// <summary>
        /// The Response's element type is CountryDataContract; the request still carries a
        /// GuidListDataContract, as in every other method here.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CountryDataContract[]> ReadListOfCountries(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCountries, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.CreatinineClearanceFormulaDataContract[]> ReadListOfCreatinineClearanceFormulas(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfCreatinineClearanceFormulas, request);
        }
        
        /// <summary>
        /// DeviceParameters and Devices are separate operations. Parameters come back as their own
        /// contract array rather than inside DeviceDataContract results from this call.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.DeviceParameterDataContract[]> ReadListOfDeviceParameters(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDeviceParameters, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.DeviceDataContract[]> ReadListOfDevices(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDevices, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.DispensingOptionDataContract[]> ReadListOfDispensingOptions(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfDispensingOptions, request);
        }
        
        /// <summary>
        /// EstablishmentThirdParties, like CategoryThirdParties above, has its own contract type
        /// and channel operation. The two are not interchangeable even though their names share the
        /// ThirdParty suffix.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.EstablishmentThirdPartyDataContract[]> ReadListOfEstablishmentThirdParties(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishmentThirdParties, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.EstablishmentTypeDataContract[]> ReadListOfEstablishmentTypes(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishmentTypes, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.EstablishmentDataContract[]> ReadListOfEstablishments(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfEstablishments, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.FormDataContract[]> ReadListOfForms(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfForms, request);
        }
        
        /// <summary>
        /// This is the first of five HealthProfessional operations in a row. Each forwards to a
        /// differently named channel method, and two of them share a return type.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.HealthProfessionalEstablishmentDataContract[]> ReadListOfHealthProfessionalEstablishments(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalEstablishments, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.HealthProfessionalLicenseDataContract[]> ReadListOfHealthProfessionalLicenses(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalLicenses, request);
        }
        
        /// <summary>
        /// ReadListOfHealthProfessionalNames returns the same HealthProfessionalDataContract array
        /// type as ReadListOfHealthProfessionals, yet it forwards to a different channel operation.
        /// Which remote operation runs is decided only by which of the two methods is called.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.HealthProfessionalDataContract[]> ReadListOfHealthProfessionalNames(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalNames, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.HealthProfessionalRestrictionDataContract[]> ReadListOfHealthProfessionalRestrictions(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfHealthProfessionalRestrictions, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.HealthProfessionalDataContract[]> ReadListOfHealthProfessionals(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // Forwards to Channel.ReadListOfHealthProfessionals. Swapping this delegate for the
            // Names one would still compile because the types match, so a mix-up would not be
            // caught by the compiler.
            return Execute(Channel.ReadListOfHealthProfessionals, request);
        }
        
        /// <summary>
        /// ImageDataContract comes from the Common namespace rather than CDM, the only response
        /// element type here outside CDM.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.Common.ImageDataContract[]> ReadListOfImages(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfImages, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.IngredientDataContract[]> ReadListOfIngredients(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfIngredients, request);
        }
        
        /// <summary>
        /// InventoryDevices is a separate operation with its own contract from ReadListOfDevices
        /// above.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.InventoryDeviceDataContract[]> ReadListOfInventoryDevices(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfInventoryDevices, request);
        }
        
        /// <summary>
        /// Like ReadListOfClinicalServiceSubTypes, this returns an IEnumerable of
        /// LabTestDataContract instead of an array; these are the only two methods here that do so.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.CDM.LabTestDataContract>> ReadListOfLabTests(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfLabTests, request);
        }
        
        /// <summary>
        /// ListItemDataContract results come back as an array, and the same single-request
        /// forwarding pattern applies.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ListItemDataContract[]> ReadListOfListItems(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfListItems, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.ManufacturerDataContract[]> ReadListOfManufacturers(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfManufacturers, request);
        }
        
        /// <summary>
        /// MappingTargets and Mappings are distinct operations with distinct contract types, listed
        /// in this order because of the alphabetical sequence.
        /// </summary>
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.MappingTargetDataContract[]> ReadListOfMappingTargets(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            return Execute(Channel.ReadListOfMappingTargets, request);
        }
        
        public Infrastructure.DataContract.Message.Response<Infrastructure.DataContract.CDM.MappingDataContract[]> ReadListOfMappings(Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.GuidListDataContract> request)
        {
            // This is the last operation in this alphabetical run. It passes
            // Channel.ReadListOfMappings and the request to Execute and returns Execute's Response
            // to the caller as is.
            return Execute(Channel.ReadListOfMappings, request);
        }
    }
}
#pragma warning restore 1591
