using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Matches workstations and establishments between CDM and the DIS.
    /// </summary>
    public interface IDisSearchMatchLocationController
    {
        /// <summary>
        /// Search data from the CDM database
        /// </summary>
        void ReadWorkStation(DataContractBase param, Action<WorkStationDataContract> callback);

        /// <summary>
        /// Search data from the CDM database
        /// </summary>
        void ReadWorkStationTenant(DataContractBase param, Action<TenantDataContract> callback);

        /// <summary>
        /// Searches DIS service locations. On failure, errorMessage holds the error text.
        /// </summary>
        List<DisServiceLocationSummaryDataContract> SearchEstablishmentInDis(DisSearchMatchLocationDataContract param, ref string errorMessage);

        /// <summary>
        ///  Search est types codeset from cdm Database
        /// </summary>
        void ReadAllEstablishmentType(DataContractBase param, Action<List<EstablishmentTypeDataContract>> callback);

        /// <summary>
        /// Save the NIU in the ThirdParty of the Establisment
        /// </summary>
        /// <param name="tenantContractBase"></param>
        /// <param name="niu"></param>
        /// <returns></returns>
        TenantThirdPartyConfigurationDataContract CreateOfUpdateEstablishmentThirdPartyConfiguration(DataContractBase tenantContractBase, string niu);

        /// <summary>
        /// Load all province
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        void ReadProvinceEstablishmentType(ReadCodesetFromReferenceDataContract param, Action<List<CodesetDataContract>> callback);

        /// <summary>
        /// Get detail service location from Dis using the DIS number or using the location
        /// </summary>
        /// <param name="disSearchMatchLocationDetailDataContract"></param>
        /// <returns></returns>
        DisServiceLocationDetailResponseDataContract GetServiceLocationDetailInDis(DisSearchMatchLocationDetailDataContract disSearchMatchLocationDetailDataContract);

        /// <summary>
        /// Update the establishment 
        /// </summary>
        /// <param name="establishment"></param>
        /// <returns></returns>
        EstablishmentDataContract UpdateEstablishment(EstablishmentDataContract establishment);

        /// <summary>
        /// Return establishment ThirdParty
        /// </summary>
        /// <param name="establishment"></param>
        /// <returns></returns>
        EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(EstablishmentDataContract establishment, Infrastructure.DataContract.Enum.EnumCanadaProvince province);

        /// <summary>
        /// Delete Establishment ThirdParty
        /// </summary>
        /// <param name="establishment"></param>
        /// <returns></returns>
        void DeleteEstablishmentThirdParty(EstablishmentDataContract establishment);

        /// <summary>
        /// Read Tenant Third Parties
        /// </summary>
        /// <returns></returns>
        TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfiguration(Guid thirdPartyUniqueId);
    }
}
