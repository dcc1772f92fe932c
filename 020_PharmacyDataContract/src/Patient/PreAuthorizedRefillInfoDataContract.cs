/*
 * Serializable bundle for one pre-authorized refill. It holds the refill itself and four lists of
 * info items (suggested, included, excluded and all others), plus an optional suggested period and
 * date. The lists have no initializers, so any of them may be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillInfoDataContract
    {
        #region Members

        [DataMember]
        public PreAuthorizedRefillDataContract PreAuthorizedRefill { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> Suggested { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> Included { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> Excluded { get; set; }

        [DataMember]
        public List<PreAuthorizedRefillInfoItemDataContract> AllOthers { get; set; }

        [DataMember]
        public short? SuggestedPreAuthorizedRefillsPeriod { get; set; }

        [DataMember]
        public DateTime? SuggestedPreAuthorizedRefillsDate { get; set; }

        #endregion Members
    }
}
