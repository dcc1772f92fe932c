/*
 * Exposes recently used patients as a read-only array property.
 */
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.DataHandler
{
    public interface IRecentPatientsCacheDataHandler
    {
        PatientCacheHistoryDisplayDataContract[] RecentPatients { get; }
    }
}
