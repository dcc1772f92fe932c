/*
 * Serializable filter for reading pre-authorized refills across patients. It holds the allowed
 * statuses, a consent-status switch, an auto-refill flag and an optional creation date range.
 * There are no defaults: the status list starts null, and both range bounds are optional.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadAllForPatientsParamDataContract
    {
        #region Members

        [DataMember]
        public List<PreAuthorizedRefillStatus> PreAuthorizedRefillStatuses { get; set; }

        [DataMember]
        public bool GetConsentStatus { get; set; }

        [DataMember]
        public bool IsAutoRefill { get; set; }

        [DataMember]
        public DateTime? AutoRefillCreationStartDate { get; set; }

        [DataMember]
        public DateTime? AutoRefillCreationEndDate { get; set; }

        #endregion Members
    }
}
