/*
 * Exposes read operations of the pharmacy CDM service as client methods, each of which passes its
 * request straight through to the service channel. Every method takes the same-named operation on
 * the inherited Channel as a method-group delegate and hands it, with the caller's request, to the
 * inherited Execute helper. Each method then returns that helper's Response as is. The methods
 * share no state of their own beyond the inherited Channel, so they can be called in any order.
 * Warning 1591, about public members without XML documentation comments, is turned off here and
 * restored after the namespace, so it covers only these members.
 */
#pragma warning disable 1591

namespace Infrastructure.Proxy
{
    using Infrastructure.Common.Service;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Message;
    using Infrastructure.Interface;
    using System;
    using System.Net.Http;
    
    
    internal partial class PharmacyCdmServiceClient : CredentialChannel<IPharmacyCdmServiceClientChannel>, IEndPointAddress, IPharmacyCdmService, IRequestResponseService
    {

        /// <summary>
        /// Reads that take no lookup value use EmptyDataContract as the request payload type; that
        /// type argument must still match the parameter the channel operation declares.
        /// </summary>
        public Response<CompoundRecipeDataContract[]> ReadAllCompoundSummary(Request<EmptyDataContract> request)
        {
            // The explicit type arguments fix Execute's request and response types; they must
            // agree with the signature of Channel.ReadAllCompoundSummary, or the method group will
            // not convert to the delegate Execute expects and the code will not build.
            return Execute<Request<EmptyDataContract>, Response<CompoundRecipeDataContract[]>>(Channel.ReadAllCompoundSummary, request);
        }

        /// <summary>
        /// Takes a single Guid as payload and returns an IEnumerable rather than an array, so a
        /// caller that needs indexing or a count must materialize the sequence itself.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<CompoundingDetailDataContract>> ReadAllCompoundingDetail(Request<System.Guid> request)
        {
            // Reading Channel here binds the delegate to the channel instance current at this
            // call, before Execute runs.
            return Execute<Request<System.Guid>, Response<System.Collections.Generic.IEnumerable<CompoundingDetailDataContract>>>(Channel.ReadAllCompoundingDetail, request);
        }

        public Response<System.Collections.Generic.IEnumerable<CompoundingTypeDataContract>> ReadAllCompoundingType(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<System.Collections.Generic.IEnumerable<CompoundingTypeDataContract>>>(Channel.ReadAllCompoundingType, request);
        }

        /// <summary>
        /// The parameter and result types are written through DataContract.CDM, which resolves from
        /// inside the Infrastructure namespace; keep that qualification when editing, because a
        /// shorter name could bind to a different type if another imported namespace declares the
        /// same name.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDetailDataContract>> ReadAllCompoundingTypeDetail(Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract> request)
        {
            return Execute<Request<DataContract.CDM.CompoundingTypeDetailParameterDataContract>, Response<System.Collections.Generic.IEnumerable<DataContract.CDM.CompoundingTypeDetailDataContract>>>(Channel.ReadAllCompoundingTypeDetail, request);
        }

        public Response<ConfigurationDataContract[]> ReadAllConfigurations(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ConfigurationDataContract[]>>(Channel.ReadAllConfigurations, request);
        }

        /// <summary>
        /// Returns the same ConfigurationDataContract array as ReadAllConfigurations, but takes a
        /// GroupParameter payload where that method takes an empty one.
        /// </summary>
        public Response<ConfigurationDataContract[]> ReadAllConfigurationsByGroup(Request<GroupParameter> request)
        {
            return Execute<Request<GroupParameter>, Response<ConfigurationDataContract[]>>(Channel.ReadAllConfigurationsByGroup, request);
        }

        public Response<CountryDataContract[]> ReadAllCountries(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<CountryDataContract[]>>(Channel.ReadAllCountries, request);
        }

        public Response<CreatinineClearanceFormulaDataContract[]> ReadAllCreatinineClearanceFormula(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<CreatinineClearanceFormulaDataContract[]>>(Channel.ReadAllCreatinineClearanceFormula, request);
        }

        /// <summary>
        /// Request and response use the same element type, ReadPriceForDateDataContract: the caller
        /// sends a sequence of them and gets a sequence of the same type back. Nothing here checks
        /// that the two sequences match in length or order.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>> ReadAllDefaultAacPrices(Request<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>> request)
        {
            return Execute<Request<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>>, Response<System.Collections.Generic.IEnumerable<DataContract.CDM.ReadPriceForDateDataContract>>>(Channel.ReadAllDefaultAacPrices, request);
        }

        public Response<System.Collections.Generic.IEnumerable<DispensingOptionDataContract>> ReadAllDispensingOption(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<System.Collections.Generic.IEnumerable<DispensingOptionDataContract>>>(Channel.ReadAllDispensingOption, request);
        }

        /// <summary>
        /// Returns plain strings rather than data contracts, so the result can be used without any
        /// mapping step.
        /// </summary>
        public Response<string[]> ReadAllDistinctFeeCode(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<string[]>>(Channel.ReadAllDistinctFeeCode, request);
        }

        public Response<DomainDataContract[]> ReadAllDomains(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<DomainDataContract[]>>(Channel.ReadAllDomains, request);
        }

        public Response<DataContract.CDM.EstablishmentTypeDataContract[]> ReadAllEstablishmentTypes(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<DataContract.CDM.EstablishmentTypeDataContract[]>>(Channel.ReadAllEstablishmentTypes, request);
        }

        public Response<ExternalProviderConfigurationDataContract[]> ReadAllExternalProviderConfiguration(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ExternalProviderConfigurationDataContract[]>>(Channel.ReadAllExternalProviderConfiguration, request);
        }

        public Response<DataContract.CDM.FormDataContract[]> ReadAllForms(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<DataContract.CDM.FormDataContract[]>>(Channel.ReadAllForms, request);
        }

        public Response<System.Collections.Generic.IEnumerable<PriceDataContract>> ReadAllFromPacks(Request<ReadPricesByPacks> request)
        {
            return Execute<Request<ReadPricesByPacks>, Response<System.Collections.Generic.IEnumerable<PriceDataContract>>>(Channel.ReadAllFromPacks, request);
        }

        /// <summary>
        /// The identifiers come wrapped in a GuidListDataContract here. Other multi-id lookups,
        /// such as ReadAllHealthProfessionalLicenses, take a bare Guid array instead, and each
        /// payload type must match what its channel operation declares.
        /// </summary>
        public Response<HealthProfessionalDataContract[]> ReadAllHealthProfessionalByUniqueIds(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<HealthProfessionalDataContract[]>>(Channel.ReadAllHealthProfessionalByUniqueIds, request);
        }

        public Response<DataContract.CDM.HealthProfessionalEstablishmentDataContract[]> ReadAllHealthProfessionalEstablishments(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<DataContract.CDM.HealthProfessionalEstablishmentDataContract[]>>(Channel.ReadAllHealthProfessionalEstablishments, request);
        }

        /// <summary>
        /// Takes a Guid array, unlike the neighbouring health professional reads, which take one
        /// Guid.
        /// </summary>
        public Response<HealthProfessionalLicenseDataContract[]> ReadAllHealthProfessionalLicenses(Request<System.Guid[]> request)
        {
            return Execute<Request<System.Guid[]>, Response<HealthProfessionalLicenseDataContract[]>>(Channel.ReadAllHealthProfessionalLicenses, request);
        }

        public Response<DataContract.CDM.HealthProfessionalRestrictionDataContract[]> ReadAllHealthProfessionalRestrictions(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<DataContract.CDM.HealthProfessionalRestrictionDataContract[]>>(Channel.ReadAllHealthProfessionalRestrictions, request);
        }

        public Response<HealthProfessionalSpecialtyDataContract[]> ReadAllHealthProfessionalSpecialties(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<HealthProfessionalSpecialtyDataContract[]>>(Channel.ReadAllHealthProfessionalSpecialties, request);
        }

        public Response<System.Collections.Generic.IEnumerable<ProductIngredientDataContract>> ReadAllIngredientsByProduct(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<System.Collections.Generic.IEnumerable<ProductIngredientDataContract>>>(Channel.ReadAllIngredientsByProduct, request);
        }

        /// <summary>
        /// Takes a single Guid as payload and returns an array of inventories.
        /// </summary>
        public Response<InventoryDataContract[]> ReadAllInventories(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<InventoryDataContract[]>>(Channel.ReadAllInventories, request);
        }

        /// <summary>
        /// The payload is a single bool whose meaning is set by the service operation; this method
        /// only forwards it.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<LabTestDataContract>> ReadAllLabTests(Request<bool> request)
        {
            return Execute<Request<bool>, Response<System.Collections.Generic.IEnumerable<LabTestDataContract>>>(Channel.ReadAllLabTests, request);
        }

        public Response<ManufacturerDataContract[]> ReadAllManufacturers(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ManufacturerDataContract[]>>(Channel.ReadAllManufacturers, request);
        }

        public Response<DataContract.CDM.PackDataContract[]> ReadAllPack(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<DataContract.CDM.PackDataContract[]>>(Channel.ReadAllPack, request);
        }

        /// <summary>
        /// ReadAllPack takes one Guid and returns an array. This method takes a
        /// GuidListDataContract and returns an IEnumerable. ReadAllPacksByProductUniqueIds takes a
        /// Guid array and returns an array. Choose the one that fits the types the caller already
        /// holds.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<DataContract.CDM.PackDataContract>> ReadAllPackByProductUniqueIds(Request<GuidListDataContract> request)
        {
            return Execute<Request<GuidListDataContract>, Response<System.Collections.Generic.IEnumerable<DataContract.CDM.PackDataContract>>>(Channel.ReadAllPackByProductUniqueIds, request);
        }

        /// <summary>
        /// This single-id variant and the Guid-array variant below return the same
        /// PackSizeDataContract array type, so one code path can handle the results of either.
        /// </summary>
        public Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueId(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<PackSizeDataContract[]>>(Channel.ReadAllPackSizesByPackUniqueId, request);
        }

        public Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueIds(Request<System.Guid[]> request)
        {
            return Execute<Request<System.Guid[]>, Response<PackSizeDataContract[]>>(Channel.ReadAllPackSizesByPackUniqueIds, request);
        }

        /// <summary>
        /// Takes a single Guid and returns an array of coverage entries.
        /// </summary>
        public Response<PackThirdPartyCoverageDataContract[]> ReadAllPackThirdPartyCoverages(Request<System.Guid> request)
        {
            return Execute<Request<System.Guid>, Response<PackThirdPartyCoverageDataContract[]>>(Channel.ReadAllPackThirdPartyCoverages, request);
        }

        public Response<PackUnitDataContract[]> ReadAllPackUnit(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PackUnitDataContract[]>>(Channel.ReadAllPackUnit, request);
        }

        /// <summary>
        /// Takes a bare Guid array and returns an array, while ReadAllPackByProductUniqueIds above
        /// takes a GuidListDataContract and returns an IEnumerable. The PackDataContract name here
        /// is unqualified, whereas ReadAllPack writes it out as DataContract.CDM.PackDataContract.
        /// </summary>
        public Response<PackDataContract[]> ReadAllPacksByProductUniqueIds(Request<System.Guid[]> request)
        {
            return Execute<Request<System.Guid[]>, Response<PackDataContract[]>>(Channel.ReadAllPacksByProductUniqueIds, request);
        }

        /// <summary>
        /// Uses its own parameter contract as payload and returns CategoryThirdPartyDataContract
        /// items as an IEnumerable.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<CategoryThirdPartyDataContract>> ReadAllParentCategoryThirdParties(Request<ReadAllParentCategoryThirdPartiesDataContract> request)
        {
            return Execute<Request<ReadAllParentCategoryThirdPartiesDataContract>, Response<System.Collections.Generic.IEnumerable<CategoryThirdPartyDataContract>>>(Channel.ReadAllParentCategoryThirdParties, request);
        }

        /// <summary>
        /// Like every method here, this one only forwards the call; whatever happens to the request
        /// and its response in transit depends on Execute and the channel.
        /// </summary>
        public Response<System.Collections.Generic.IEnumerable<PersonalRelationshipDataContract>> ReadAllPersonalRelationship(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<System.Collections.Generic.IEnumerable<PersonalRelationshipDataContract>>>(Channel.ReadAllPersonalRelationship, request);
        }
    }
}
#pragma warning restore 1591
