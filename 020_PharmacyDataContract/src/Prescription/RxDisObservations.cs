/*
 * Wraps an array of DIS observation contracts so the whole set travels as one serializable member.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.DIS;


namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxDisObservations
    {
        [DataMember]
        public DisObservationDataContract[] Observations
        {
            get; set;
        }
    }  
}
