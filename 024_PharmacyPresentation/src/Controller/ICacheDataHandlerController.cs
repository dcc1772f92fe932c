using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Reads and updates the recently used patient and health professional cache.
    /// </summary>
    public interface ICacheDataHandlerController
    {
        /// <summary>
        /// Read recent patients from cache
        /// </summary>
        void ReadRecentPatientsCache(Action<PatientCacheHistoryDisplayDataContract[]> callback);

        /// <summary>
        /// Read recent health professionals from cache
        /// </summary>
        void ReadRecentHealthProfessionalsCache(Action<HealthProfessionalCacheHistoryDisplayDataContract[]> callback);

        /// <summary>
        /// Adds recent health professionals
        /// </summary>
        void AddRecentHealthProfessionalToCache(UpdateCacheHistoryDataContract dc);
    }
}
