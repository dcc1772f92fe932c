/*
 * Pairs the two sides of a change: Before holds a compliance pack version detail and After a
 * prescription service contract, so the two sides differ in type.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackChangeDiffDataContract
    {
        [DataMember]
        public PatientCompliancePackVersionDetailDataContract Before { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract After { get; set; }
    }
}
