/*
 * Carries no data and only reports, through IPharmacyLinkTask, the progression type of the
 * invalidate-patient-caches task.
 */
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class InvalidatePatientCachesRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        /// <summary>
        /// Get Type of task progress from IPharmacyLinkTask
        /// </summary>
        public TaskProgressionType TaskProgressionType
        {
            get { return TaskProgressionType.PharmacyLinkInvalidatePatientCachesTask; }
        }
    }
}
