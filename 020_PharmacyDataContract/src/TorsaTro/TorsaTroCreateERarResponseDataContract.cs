/*
 * Result of creating ERars, holding several things: the identifiers of the prescription services
 * sent, the prescriptions to print grouped by health professional, a flag for an error while
 * sending, and a list of OID strings. The Exception member inherited from TorsaTroResponseBase
 * comes with it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Prescription;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroCreateERarResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public List<TorsaTroERarIdentifierDataContract> PrescriptionServicesSent { get; set; }

        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> PrescriptionsToPrint { get; set; }

        [DataMember]
        public bool ErrorWhenSending { get; set; }

        [DataMember]
        public List<string> ERarsOIDs { get; set; }
    }
}
