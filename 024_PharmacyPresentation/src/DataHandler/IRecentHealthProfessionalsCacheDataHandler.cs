/*
 * Declares a cache of recently used health professionals: Add puts one in, SyncCache acts on the
 * cache, and RecentHealthProfessionals reads entries back.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;

namespace Pharmacy.Presentation.DataHandler
{
    public interface IRecentHealthProfessionalsCacheDataHandler
    {
        /// <summary>
        /// The shorts filter results by standard professional type.
        /// </summary>
        HealthProfessionalCacheHistoryDisplayDataContract[] RecentHealthProfessionals(List<short> filterByStandardProfessionalType);
        void SyncCache();
        void Add(HealthProfessionalDataContract healthProfessional);
    }
}
