/*
 * Carries the identifiers whose cached data should be invalidated, as a pharmacy link task whose
 * progression type is always PharmacyLinkInvalidateCacheTask.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class InvalidateCacheRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        public TaskProgressionType TaskProgressionType { get { return TaskProgressionType.PharmacyLinkInvalidateCacheTask; } }

        public InvalidateCacheRequestDataContract() 
        { 
        }

        public InvalidateCacheRequestDataContract(Guid? patientUniqueId, List<Guid> userAccountGuids, List<Guid> patientLinkGuids)
        { 
            // Null and Guid.Empty are both treated as no patient, which leaves PatientUniqueId
            // null.
            if (patientUniqueId.HasValue && patientUniqueId.Value != Guid.Empty)
            {
                PatientUniqueId = patientUniqueId; 
            }
            // Both lists are stored as given, including null.
            UserAccountGuids = userAccountGuids;
            PatientLinkGuids = patientLinkGuids;
        }

        public Guid? PatientUniqueId { get; set;}
        /// <summary>
        /// Neither constructor sets this. The caller assigns it, and
        /// InvalidateAvailableAppointmentSlots likewise stays false unless set.
        /// </summary>
        public List<Guid> PatientBasicProfilesGuids { get; set; }
        public List<Guid> UserAccountGuids { get; set; }
        public bool InvalidateAvailableAppointmentSlots { get; set; }
        public List<Guid> PatientLinkGuids { get; set;}
        
    }
}
