/*
 * Wraps an array of pharmacy dispensing option contracts as one serializable member; the empty
 * parentheses on the attributes act the same as none.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract()]
    public class RxDispensingOptions
    {
        [DataMember()]
        public PharmacyDispensingOptionDataContract[] PharmacyDispensingOptions
        {
            get; set;
        }
    }
}
