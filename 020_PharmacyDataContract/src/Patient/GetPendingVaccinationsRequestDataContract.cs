/*
 * Request contract for pending vaccinations within a From and To date window.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPendingVaccinationsRequestDataContract
    {
        [DataMember]
        public DateTime From { get; set; }

        [DataMember]
        public DateTime To { get; set; }
    }
}
