/*
 * Serializable holder for the care-service-after-hospitalization reasons, kept as a single string.
 */
#region

using System.Runtime.Serialization;

#endregion

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxAdminServClientSupportAfterHospitalization
    {
        [DataMember]
        public string CareServiceAfterHospitalizationReasons { get; set; }
    }
}
