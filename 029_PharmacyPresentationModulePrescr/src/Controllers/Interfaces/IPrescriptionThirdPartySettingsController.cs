/*
 * Declares a search of third-party special considerations and a read of special considerations by
 * their ids, both answering through callbacks.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Interface for PrescriptionThirdPartySettingsController
    /// </summary>
    public interface IPrescriptionThirdPartySettingsController
    {
        /// <summary>
        /// directCall defaults to false when omitted; results arrive wrapped in an aggregate search
        /// result.
        /// </summary>
        void SearchThirdPartySpecialConsideration(ThirdPartySpecialConsiderationSearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract>> callback, bool directCall = false);

        void ReadSpecialConsiderations(Guid[] specialConsiderationUniqueIds, Action<SpecialConsiderationDataContract[]> callback);
    }
}
