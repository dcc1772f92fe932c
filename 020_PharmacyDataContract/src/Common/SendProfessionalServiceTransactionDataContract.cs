/*
 * Carries a professional service operation: the new and old service, the old completed claim
 * details, whether to claim, whether to skip inventory movement, the new claim details and the
 * patient.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class SendProfessionalServiceTransactionDataContract
    {
        [DataMember]
        public ProfessionalServiceDataContract ProfessionalService { get; set; }

        [DataMember]
        public ProfessionalServiceDataContract OldProfessionalService { get; set; }

        [DataMember]
        public ClaimDetailsDataContract[] OldCompletedClaimsDetails { get; set; }

        [DataMember]
        public PrescriptionServiceOperation Operation { get; set; }

        [DataMember]
        public bool MustClaim { get; set; }

        [DataMember]
        public DateTime TransactionDateTime { get; set; }

        [DataMember]
        public bool SkipInventoryMovement { get; set; }

        [DataMember]
        public List<ClaimDetailsDataContract> ClaimDetails { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Defaults the timestamp to the UTC moment of construction. A DataContractSerializer does
        /// not run this constructor, so a deserialized instance keeps whatever timestamp the
        /// payload carries.
        /// </summary>
        public SendProfessionalServiceTransactionDataContract()
            : base()
        {
            TransactionDateTime = DateTime.UtcNow;
        }
    }
}
