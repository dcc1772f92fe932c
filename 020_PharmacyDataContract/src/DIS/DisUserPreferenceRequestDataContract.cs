/*
 * DIS request that wraps one DisUserPreferenceDataContract, sent as the DisUserPreferenceRequest
 * data member.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Dis User Preference Request
    /// </summary>
    [DataContract]
    public class DisUserPreferenceRequestDataContract : DisRequestDataContract
    {

        [DataMember]
        public DisUserPreferenceDataContract DisUserPreferenceRequest { get; set; }
    }
}
