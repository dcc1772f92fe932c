/*
 * Request contract for vaccinations between From and To, with a LoadPatients flag.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ListVaccinationsRequestDataContract
    {
        [DataMember]
        public DateTime From { get; set; }

        [DataMember]
        public DateTime To { get; set; }

        [DataMember]
        public bool LoadPatients { get; set; }
    }
}
