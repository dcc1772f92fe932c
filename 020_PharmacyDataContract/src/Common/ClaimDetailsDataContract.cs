/*
 * Groups a claim transaction with a patient card and an optional third-party Guid; it has no
 * serialization attributes and no logic.
 */
using System;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Common
{
    public class ClaimDetailsDataContract
    {
        public BaseClaimTransactionDataContract ClaimTransaction { get; set; }
        public PatientCardDataContract PatientCard { get; set; }
        public Guid? ThirdPartyUniqueId { get; set; }
    }
}
