/*
 * Serializable wrapper holding an array of prescription service signatures, with no logic of its
 * own.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxStakeholders
    {
        #region Members

        [DataMember]
        public PrescriptionServiceSignatureDataContract[] Stakeholders { get; set; }

        #endregion
    }
}
