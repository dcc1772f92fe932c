/*
 * Request contract for listing vaccination boosters on one Date.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ListVaccinationBoostersRequestDataContract
    {
        [DataMember]
        public DateTime Date { get; set; }
    }

}
