/*
 * Filter and ordering for a pricing policy verification report. Both service dates are nullable,
 * so either bound of the period can be left unset. The arrays filter by legal status, prescription
 * type, service type, third party, pricing policy and service code. The last name narrows the
 * report to matching patients.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadPricingPolicyVerificationListDataContract
    {
        [DataMember]
        public DateTime? StartServiceDate { get; set; }

        [DataMember]
        public DateTime? EndServiceDate { get; set; }

        [DataMember]
        public PricingPolicyVerificationListReportOrderBy OrderBy { get; set; }

        [DataMember]
        public StandardLegalStatus[] LegalStatuses { get; set; }

        [DataMember]
        public PrescriptionType[] PrescriptionTypes { get; set; }

        [DataMember]
        public ServiceType[] ServiceTypes { get; set; }

        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }
        
        [DataMember]
        public Guid[] PricingPolicies { get; set; }

        [DataMember]
        public Guid[] ServiceCodes { get; set; }

        [DataMember]
        public String PatientLastName { get; set; }
    }
}
