using System.Runtime.Serialization;
using Infrastructure.DataContract.DataProvider.Observation;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Observations;


namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Wrapper so a set of registry observations travels as one contract; the array may be null or
    /// empty.
    /// </summary>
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
