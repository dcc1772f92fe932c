/*
 * Reads and updates CDM data for workstations, tenants, establishments and their third-party
 * links, and searches service locations in DIS. Workstation, establishment-type and
 * workstation-tenant reads go through static queues that pass results to callbacks. The other
 * methods call a client taken fresh from its factory and return directly. The tenant's Canada
 * third-party configuration is created or updated depending on whether one exists. An
 * establishment's third-party link is deleted by marking it and re-reading it until none is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Controller
{
    internal class DisSearchMatchLocationController : IDisSearchMatchLocationController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IDisServiceSimpleClient> _disClient;
        /// <summary>
        /// Static and shared by all instances. Index 0 is the workstation read, 1 is the
        /// establishment-type reads and 2 is the workstation-tenant read, in the order of the
        /// names.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("DisSearchMatchLocationController.ReadWorkStation", 
                                                                                                                   "DisSearchMatchLocationController.EstablishmentType",
                                                                                                                   "DisSearchMatchLocationController.ReadWorkStationTenant");

        public DisSearchMatchLocationController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<IDisServiceSimpleClient> disClient)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _disClient = disClient;
        }

        public void ReadWorkStation(DataContractBase param, Action<WorkStationDataContract> callback)
        {
            QueueableControllers[0].Enqueue(param, ReadWorkStation, callback);
        }

        private WorkStationDataContract ReadWorkStation(DataContractBase dataContractBase)
        {
            return _pharmacyCdmClientFactory().ReadWorkStation(dataContractBase.UniqueId);
        }

        public void ReadWorkStationTenant(DataContractBase param, Action<TenantDataContract> callback)
        {
            QueueableControllers[2].Enqueue(param, ReadWorkStationTenant, callback);
        }

        private TenantDataContract ReadWorkStationTenant(DataContractBase dataContractBase)
        {
            return _pharmacyCdmClientFactory().ReadWorkStationTenant(dataContractBase.UniqueId);
        }

        public List<DisServiceLocationSummaryDataContract> SearchEstablishmentInDis(DisSearchMatchLocationDataContract disSearchMatchLocationDataContract, ref string errorMessage)
        {
            // Cleared first, so the caller's incoming value never survives.
            errorMessage = string.Empty;
            var locationResponse = _disClient().GetServiceLocationSummary(disSearchMatchLocationDataContract);

            if (locationResponse != null && locationResponse.Issues != null && locationResponse.Issues.Any())
            {
                foreach (var issue in locationResponse.Issues)
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage += Environment.NewLine;
                    }

                    // Contains is a substring test, so an issue whose text already appears
                    // anywhere in the message, even inside a longer issue, is not appended.
                    if (!errorMessage.Contains(issue.Text))
                    {
                        errorMessage += issue.Text;
                    }
                }
            }

            if (locationResponse != null && locationResponse.Result != null && locationResponse.Result.LocationDetails != null)
            {
                // Returns the service's own list object instead of a copy.
                return locationResponse.Result.LocationDetails;
            }

            // An empty list, not null, when the response or its result is missing.
            return new List<DisServiceLocationSummaryDataContract>(0);
        }

        public void ReadAllEstablishmentType(DataContractBase param, Action<List<EstablishmentTypeDataContract>> callback)
        {
            QueueableControllers[1].Enqueue(param, ReadAllEstablishmentType, callback);
        }

        public void ReadProvinceEstablishmentType(ReadCodesetFromReferenceDataContract param, Action<List<CodesetDataContract>> callback)
        {
            // Uses queue 1, the same queue as ReadAllEstablishmentType, so both establishment-type
            // reads share one queue entry.
            QueueableControllers[1].Enqueue(param, ReadProvinceEstablishmentType, callback);
        }

        private List<EstablishmentTypeDataContract> ReadAllEstablishmentType(DataContractBase dataContractBase)
        {
            return _pharmacyCdmClientFactory().ReadAllEstablishmentTypes().ToList();
        }

        private List<CodesetDataContract> ReadProvinceEstablishmentType(ReadCodesetFromReferenceDataContract param)
        {
            return _pharmacyCdmClientFactory().ReadCodesetFromCodeSystem(param).ToList();
        }

        public TenantThirdPartyConfigurationDataContract ReadTenantThirdPartyConfiguration(Guid thirdPartyUniqueId)
        {
            return _pharmacyCdmClientFactory().ReadTenantThirdPartyConfigurationByThirdParty(thirdPartyUniqueId);
        }

        public TenantThirdPartyConfigurationDataContract CreateOfUpdateEstablishmentThirdPartyConfiguration(DataContractBase tenantContractBase, string niu)
        {
            // Always the Canada standard third party, whatever the tenant passed in.
            const StandardThirdParty standardThirdParty = StandardThirdParty.Canada;
            var resultTenantThirdParty = _pharmacyCdmClientFactory().ReadThirdPartyByStandardType(standardThirdParty);
            var readTenantConf = _pharmacyCdmClientFactory().ReadTenantThirdPartyConfigurationByThirdParty(resultTenantThirdParty.UniqueId);
            // An existing configuration needs both a returned object and a non-empty UniqueId.
            // Only its PharmacyLicense is then replaced before it is saved.
            if (readTenantConf != null && readTenantConf.UniqueId != Guid.Empty)
            {
                readTenantConf.PharmacyLicense = niu;
                _pharmacyCdmClientFactory().UpdateTenantThirdPartyConfiguration(readTenantConf);
            }
            else
            {
                // The cast requires tenantContractBase to actually be a TenantDataContract; any
                // other DataContractBase throws InvalidCastException here.
                readTenantConf = new TenantThirdPartyConfigurationDataContract
                    {
                        PharmacyLicense = niu,
                        ThirdParty = resultTenantThirdParty,
                        Tenant = (TenantDataContract)tenantContractBase
                    };
                _pharmacyCdmClientFactory().CreateTenantThirdPartyConfiguration(readTenantConf);
            }

            // Returns the locally built or changed contract, not anything the update or create
            // call sends back.
            return readTenantConf;
        }

        public DisServiceLocationDetailResponseDataContract GetServiceLocationDetailInDis(DisSearchMatchLocationDetailDataContract disSearchMatchLocationDetailDataContract)
        {
            var locationResponse = _disClient().GetServiceLocationDetail(disSearchMatchLocationDetailDataContract);
            // Returns null when either the response or its Result is missing; issues in the
            // response are not reported by this method.
            if (locationResponse == null || locationResponse.Result == null) return null;
            return locationResponse.Result;
        }

        public EstablishmentDataContract UpdateEstablishment(EstablishmentDataContract establishment)
        {
            return _pharmacyCdmClientFactory().UpdateEstablishment(establishment);
        }

        public EstablishmentThirdPartyDataContract ReadEstablishmentThirdParty(EstablishmentDataContract establishment, EnumCanadaProvince province)
        {
            // The third party is picked from the province through DisHelper, so the same
            // establishment can have a different link for each province.
            var criteriaDataContract = new ReadEstablishmentAndThirdPartyDataContract
            {
                EstablishmentUniqueId = establishment.UniqueId,
                ThirdPartyUniqueId = DisHelper.GetDisThirdPartyUniqueId(province)                
            };

            return  _pharmacyCdmClientFactory().ReadEstablishmentThirdParty(criteriaDataContract);
        }


        public void DeleteEstablishmentThirdParty(EstablishmentDataContract establishment)
        {
            // An establishment with no third-party link is left untouched.
            if (establishment.EstablishmentThirdParty == null)
                return;
            // The criteria hold the current link's third-party id and stay fixed while the loop
            // replaces the link.
            var criteriaDataContract = new ReadEstablishmentAndThirdPartyDataContract
            {
                EstablishmentUniqueId = establishment.UniqueId,
                ThirdPartyUniqueId = establishment.EstablishmentThirdParty.ThirdPartyUniqueId
            };

            // Each pass stamps the link's Deleted time in UTC, saves the establishment, and reads
            // the link again. The loop repeats until the read returns null, so any link still
            // returned for that pair is marked and saved again.
            do
            {
                establishment.EstablishmentThirdParty.Deleted = DateTime.UtcNow;
                _pharmacyCdmClientFactory().UpdateEstablishmentAndThirdParty(establishment);
                establishment.EstablishmentThirdParty = _pharmacyCdmClientFactory().ReadEstablishmentThirdParty(criteriaDataContract);
            }
            while (establishment.EstablishmentThirdParty != null);
        }
    }
}
