/*
 * Serializable alert on a refill info item, with a StringDataContract description, a numeric
 * severity and a flag to move the item into the excluded section.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillInfoItemAlertDataContract
    {
        [DataMember]
        public StringDataContract Description { get; set; }

        [DataMember]
        public short Severity { get; set; }

        [DataMember]
        public bool SwitchToExcludeSection { get; set; }
    }
}
