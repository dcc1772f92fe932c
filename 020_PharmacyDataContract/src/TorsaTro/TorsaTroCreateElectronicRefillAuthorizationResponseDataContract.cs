/*
 * Response to a refill authorization request. It echoes the patient and comment and splits the
 * prescriptions into those to print, grouped by health professional, and identifiers of the
 * services sent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Prescription;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroCreateElectronicRefillAuthorizationResponseDataContract : DataContractBase
    {
        /// <summary>
        /// Typed as DataContractBase, matching the request's Patient member, so receivers cast it
        /// the same way.
        /// </summary>
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> PrescriptionsToPrint { get; set; }

        [DataMember]
        public List<TorsaTroERarIdentifierDataContract> PrescriptionServicesSent { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
