/*
 * Serializable result that pairs a prescription identifier with a CanDelete flag; Clone builds a
 * new instance carrying both values.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CanDeleteOriginalPrescriptionServiceDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public long PrescriptionId { get; set; }
        [DataMember]
        public bool CanDelete { get; set; }

        /// <summary>
        /// The new modifier hides any inherited Clone, so a call through a DataContractBase-typed
        /// reference does not run this copy.
        /// </summary>
        public new object Clone()
        {
            return new CanDeleteOriginalPrescriptionServiceDataContract
            {
                PrescriptionId = PrescriptionId,
                CanDelete = CanDelete
            };
        }
    }
}
