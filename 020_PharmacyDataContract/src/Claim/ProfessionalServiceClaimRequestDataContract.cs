/*
 * Claim request for a professional service: adds the service contract to the base claim request's
 * sequence, amounts, payor card and patient fields.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class ProfessionalServiceClaimRequestDataContract : BaseClaimRequestDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
