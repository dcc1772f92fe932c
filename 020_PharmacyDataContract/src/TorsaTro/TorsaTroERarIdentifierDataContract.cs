/*
 * Pairs a prescription identifier with a prescription service identifier, and supplies an equality
 * comparer keyed only on the service identifier. Passing the comparer to Distinct, for example,
 * keeps one entry per service identifier whatever PrescriptionIdentifier holds.
 */
using Infrastructure.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarIdentifierDataContract
    {
        [DataMember]
        public DataContractBase PrescriptionIdentifier { get; set; }

        [DataMember]
        public DataContractBase PrescriptionServiceIdentifier { get; set; }

        
    }

    public class TorsaTroERarIdentifierPrescriptionServiceComparer :
        IEqualityComparer<TorsaTroERarIdentifierDataContract>
    {
        /// <summary>
        /// Two entries are equal when both the UniqueId and the Id of PrescriptionServiceIdentifier
        /// match; PrescriptionIdentifier is ignored.
        /// </summary>
        public bool Equals(TorsaTroERarIdentifierDataContract b1, TorsaTroERarIdentifierDataContract b2)
        {
            return b1.PrescriptionServiceIdentifier.UniqueId == b2.PrescriptionServiceIdentifier.UniqueId && b1.PrescriptionServiceIdentifier.Id == b2.PrescriptionServiceIdentifier.Id;
        }

        public int GetHashCode(TorsaTroERarIdentifierDataContract bx)
        {
            // The hash uses the same two values that Equals compares, so equal entries always hash
            // alike.
            return bx.PrescriptionServiceIdentifier.Id.GetHashCode() + bx.PrescriptionServiceIdentifier.UniqueId.GetHashCode();
        }
    }
}
