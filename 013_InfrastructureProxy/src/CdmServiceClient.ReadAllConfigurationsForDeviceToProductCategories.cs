/*
 * Forwards read requests for reference and catalog data to a service channel, one method per
 * remote read operation. Each method passes the channel's matching operation as a delegate,
 * together with the caller's request, to the shared Execute helper. It names the request and
 * response envelope types as explicit type arguments and returns what Execute returns without
 * change. The methods share no state beyond the Channel property read at each call, and none
 * depends on another having been called first. The request payload type decides what the caller
 * supplies: an empty contract, a single Guid, a Guid array, a string or a dedicated parameter
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.ServiceModel.Description;
using Infrastructure.Common.Service;
using Unity;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient : CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// The payload is typed only as the DataContractBase base, so any derived contract can be
        /// sent; which of its fields matter is decided on the receiving side, not here.
        /// </summary>
        public Response<ConfigurationDataContract[]> ReadAllConfigurationsForDevice(Request<DataContractBase> request)
        {
            // The method group Channel.ReadAllConfigurationsForDevice becomes a delegate bound to
            // whatever instance Channel returns at this moment, so Execute invokes the operation
            // on that instance and not on one fetched later.
            return Execute<Request<DataContractBase>, Response<ConfigurationDataContract[]>>(Channel.ReadAllConfigurationsForDevice, request);
        }

        public Response<CountryDataContract[]> ReadAllCountries(Request<EmptyDataContract> request)
        {
            // The request carries no filter payload; the same shape is used by every other method
            // here whose request is Request<EmptyDataContract>.
            return Execute<Request<EmptyDataContract>, Response<CountryDataContract[]>>(Channel.ReadAllCountries, request);
        }

        /// <summary>
        /// Device reads take a DeviceReadParamDataContract instead of a bare id, so any selection
        /// criteria travel inside that contract.
        /// </summary>
        public Response<DeviceDataContract[]> ReadAllDevices(Request<DeviceReadParamDataContract> request)
        {
            return Execute<Request<DeviceReadParamDataContract>, Response<DeviceDataContract[]>>(Channel.ReadAllDevices, request);
        }

        /// <summary>
        /// The result is declared as IEnumerable rather than an array, so it offers no indexer or
        /// Length; callers needing either must copy it into a list or array first.
        /// </summary>
        public Response<IEnumerable<DispensingOptionDataContract>> ReadAllDispensingOption(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<DispensingOptionDataContract>>>(Channel.ReadAllDispensingOption, request);
        }

        /// <summary>
        /// Returns bare strings; ReadAllFeeCodeByFeeSession below is the variant that yields
        /// FeeCodeDataContract items.
        /// </summary>
        public Response<string[]> ReadAllDistinctFeeCode(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<string[]>>(Channel.ReadAllDistinctFeeCode, request);
        }

        public Response<DomainDataContract[]> ReadAllDomains(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<DomainDataContract[]>>(Channel.ReadAllDomains, request);
        }

        public Response<EstablishmentTypeDataContract[]> ReadAllEstablishmentTypes(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<EstablishmentTypeDataContract[]>>(Channel.ReadAllEstablishmentTypes, request);
        }

        /// <summary>
        /// Same base-typed payload as ReadAllConfigurationsForDevice, so the selecting value is
        /// carried by whatever derived contract the caller sends.
        /// </summary>
        public Response<IEnumerable<FeeCodeDataContract>> ReadAllFeeCodeByFeeSession(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<FeeCodeDataContract>>>(Channel.ReadAllFeeCodeByFeeSession, request);
        }

        public Response<IEnumerable<FeeSessionDataContract>> ReadAllFeeSession(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<FeeSessionDataContract>>>(Channel.ReadAllFeeSession, request);
        }

        public Response<FormDataContract[]> ReadAllForms(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<FormDataContract[]>>(Channel.ReadAllForms, request);
        }

        /// <summary>
        /// The Guid payload is passed through untouched; the restriction and specialty reads below
        /// take the same single-Guid shape.
        /// </summary>
        public Response<HealthProfessionalEstablishmentDataContract[]> ReadAllHealthProfessionalEstablishments(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<HealthProfessionalEstablishmentDataContract[]>>(Channel.ReadAllHealthProfessionalEstablishments, request);
        }

        /// <summary>
        /// Takes a Guid array, so licences for several ids come back from one call instead of one
        /// call per id.
        /// </summary>
        public Response<HealthProfessionalLicenseDataContract[]> ReadAllHealthProfessionalLicenses(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<HealthProfessionalLicenseDataContract[]>>(Channel.ReadAllHealthProfessionalLicenses, request);
        }

        public Response<HealthProfessionalRestrictionDataContract[]> ReadAllHealthProfessionalRestrictions(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<HealthProfessionalRestrictionDataContract[]>>(Channel.ReadAllHealthProfessionalRestrictions, request);
        }

        public Response<HealthProfessionalSpecialtyDataContract[]> ReadAllHealthProfessionalSpecialties(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<HealthProfessionalSpecialtyDataContract[]>>(Channel.ReadAllHealthProfessionalSpecialties, request);
        }

        public Response<InventoryDataContract[]> ReadAllInventories(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<InventoryDataContract[]>>(Channel.ReadAllInventories, request);
        }

        public Response<InventoryDeviceDataContract[]> ReadAllInventoryDevices(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<InventoryDeviceDataContract[]>>(Channel.ReadAllInventoryDevices, request);
        }

        public Response<ManufacturerDataContract[]> ReadAllManufacturers(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<ManufacturerDataContract[]>>(Channel.ReadAllManufacturers, request);
        }

        /// <summary>
        /// Returns a List, which, unlike the array results elsewhere in this class, lets callers
        /// add or remove entries directly.
        /// </summary>
        public Response<List<MappingTargetDataContract>> ReadAllMappingTargets(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<List<MappingTargetDataContract>>>(Channel.ReadAllMappingTargets, request);
        }

        /// <summary>
        /// ReadMappingDataContract carries the selection for mappings; the result is again a List
        /// rather than an array.
        /// </summary>
        public Response<List<MappingDataContract>> ReadAllMappings(Request<ReadMappingDataContract> request)
        {
            return Execute<Request<ReadMappingDataContract>, Response<List<MappingDataContract>>>(Channel.ReadAllMappings, request);
        }

        public Response<PackDataContract[]> ReadAllPack(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PackDataContract[]>>(Channel.ReadAllPack, request);
        }

        /// <summary>
        /// Example: sizes for three packs need three calls here, one per Guid, or one call to
        /// ReadAllPackSizesByPackUniqueIds below with a three-element array.
        /// </summary>
        public Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueId(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PackSizeDataContract[]>>(Channel.ReadAllPackSizesByPackUniqueId, request);
        }
        /// <summary>
        /// The plural counterpart of the method above; both return the same PackSizeDataContract
        /// array type, so results from either can be handled alike.
        /// </summary>
        public Response<PackSizeDataContract[]> ReadAllPackSizesByPackUniqueIds(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<PackSizeDataContract[]>>(Channel.ReadAllPackSizesByPackUniqueIds, request);
        }

        public Response<PackThirdPartyCoverageDataContract[]> ReadAllPackThirdPartyCoverages(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PackThirdPartyCoverageDataContract[]>>(Channel.ReadAllPackThirdPartyCoverages, request);
        }

        public Response<PackUnitDataContract[]> ReadAllPackUnit(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<PackUnitDataContract[]>>(Channel.ReadAllPackUnit, request);
        }

        /// <summary>
        /// Like the licence read, a Guid array lets one request cover several products at once.
        /// </summary>
        public Response<PackDataContract[]> ReadAllPacksByProductUniqueIds(Request<Guid[]> request)
        {
            return Execute<Request<Guid[]>, Response<PackDataContract[]>>(Channel.ReadAllPacksByProductUniqueIds, request);
        }

        /// <summary>
        /// Pharmacist users are selected through ReadAllPharmacistByTenantDataContract, whereas
        /// ReadAllPharmacyUsersByTenant below takes only a Guid.
        /// </summary>
        public Response<ApplicationUserDataContract[]> ReadAllPharmacistUsersByTenant(Request<ReadAllPharmacistByTenantDataContract> request)
        {
            return Execute<Request<ReadAllPharmacistByTenantDataContract>, Response<ApplicationUserDataContract[]>>(Channel.ReadAllPharmacistUsersByTenant, request);
        }

        public Response<IEnumerable<PharmacyLinkNetworkDataContract>> ReadAllPharmacyLinkNetwork(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<IEnumerable<PharmacyLinkNetworkDataContract>>>(Channel.ReadAllPharmacyLinkNetwork, request);
        }

        public Response<ApplicationUserDataContract[]> ReadAllPharmacyUsersByTenant(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<ApplicationUserDataContract[]>>(Channel.ReadAllPharmacyUsersByTenant, request);
        }

        public Response<PriceDataContract[]> ReadAllPrice(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PriceDataContract[]>>(Channel.ReadAllPrice, request);
        }

        public Response<PriceByQuantityDataContract[]> ReadAllPriceByQuantity(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<PriceByQuantityDataContract[]>>(Channel.ReadAllPriceByQuantity, request);
        }

        /// <summary>
        /// ReadPriceForDateDataContract lets the caller pass more than an id, unlike ReadAllPrice
        /// above, which takes a single Guid.
        /// </summary>
        public Response<PriceDataContract[]> ReadAllPriceWithDefaultAac(Request<ReadPriceForDateDataContract> request)
        {
            return Execute<Request<ReadPriceForDateDataContract>, Response<PriceDataContract[]>>(Channel.ReadAllPriceWithDefaultAac, request);
        }

        /// <summary>
        /// The string payload is passed through unchanged; this and ReadAllPricingGridFeeCode are
        /// the only reads here keyed by a string.
        /// </summary>
        public Response<IEnumerable<PricingGridDataContract>> ReadAllPricingGrid(Request<string> request)
        {
            return Execute<Request<string>, Response<IEnumerable<PricingGridDataContract>>>(Channel.ReadAllPricingGrid, request);
        }

        /// <summary>
        /// The result is a string-keyed Dictionary; reading a missing key through its indexer
        /// throws KeyNotFoundException, so TryGetValue is the way to probe for a key.
        /// </summary>
        public Response<Dictionary<string, StringDataContract>> ReadAllPricingGridFeeCode(Request<string> request)
        {
            return Execute<Request<string>, Response<Dictionary<string, StringDataContract>>>(Channel.ReadAllPricingGridFeeCode, request);
        }

        /// <summary>
        /// Returns bare strings, like ReadAllDistinctFeeCode, rather than a grid contract type.
        /// </summary>
        public Response<string[]> ReadAllPricingMarkUpGrid(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<string[]>>(Channel.ReadAllPricingMarkUpGrid, request);
        }

        /// <summary>
        /// Same base-typed payload pattern, with an IEnumerable result that must be copied to index
        /// into it.
        /// </summary>
        public Response<IEnumerable<PricingPolicyDataContract>> ReadAllPricingPolicies(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<IEnumerable<PricingPolicyDataContract>>>(Channel.ReadAllPricingPolicies, request);
        }

        public Response<ProductCategoryDataContract[]> ReadAllProductCategories(Request<Guid> request)
        {
            // A single Guid selects the categories; the array result can be indexed directly,
            // unlike the IEnumerable reads.
            return Execute<Request<Guid>, Response<ProductCategoryDataContract[]>>(Channel.ReadAllProductCategories, request);
        }
    }
}
