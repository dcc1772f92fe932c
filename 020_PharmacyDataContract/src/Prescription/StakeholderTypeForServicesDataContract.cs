/*
 * Reports a set of services' stakeholder type and whether all their signatures belong to the
 * current user.
 */
using Infrastructure.DataContract.CDM.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class StakeholderTypeForServicesDataContract
    {
        [DataMember]
        public StakeholderType StakeholderType { get; set; }

        [DataMember]
        public bool AllSignaturesAreByTheCurrentUser { get; set; }
    }
}
