/*
 * Fetches third-party special-consideration data from the pharmacy CDM service. A search can run
 * at once or go through a static queueable controller shared by every instance. The public read of
 * special considerations always enqueues, with the private overload as the work and the callback
 * receiving its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionThirdPartySettingsController : IPrescriptionThirdPartySettingsController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public PrescriptionThirdPartySettingsController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PrescriptionThirdPartySettingsController.SearchThirdPartySpecialConsideration",
                "PrescriptionThirdPartySettingsController.ReadSpecialConsiderations");

        /// <summary>
        /// With directCall true, the search runs on the calling thread and the callback is invoked
        /// before the method returns; otherwise the search goes through slot 0.
        /// </summary>
        public void SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> callback, bool directCall = false)
        {
            if (directCall)
            {
                callback(SearchThirdPartySpecialConsideration(dataContract));
            }
            else
            {
                QueueableControllers[0].Enqueue(dataContract, SearchThirdPartySpecialConsideration, callback);
            }
        }

        private AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract)
        {
            return CdmClient().SearchThirdPartySpecialConsideration(dataContract);
        }

        public void ReadSpecialConsiderations(Guid[] specialConsiderationUniqueIds, Action<SpecialConsiderationDataContract[]> callback)
        {
            QueueableControllers[1].Enqueue(specialConsiderationUniqueIds, ReadSpecialConsiderations, callback);
        }

        /// <summary>
        /// Makes one ReadSpecialConsideration call per id, each through its own CdmClient() factory
        /// call. Output order matches input order, so three ids give a three-element array and an
        /// empty array gives an empty one.
        /// </summary>
        private SpecialConsiderationDataContract[] ReadSpecialConsiderations(Guid[] specialConsiderationUniqueIds)
        {
            return
                specialConsiderationUniqueIds.Select(
                    specialConsiderationUniqueId => CdmClient().ReadSpecialConsideration(specialConsiderationUniqueId)).ToArray();
        }
    }
}
