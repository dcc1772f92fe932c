/*
 * Request to update a patient's accounts, pairing the patient's id with an array of account
 * contracts.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;

    [DataContract]
    [Serializable]
    public class UpdateAccountPatientListDataContract : DataContractBase
    {
        [DataMemberAttribute()]
        public Guid PatientUniqueId { get; set; }
        [DataMemberAttribute()]
        public AccountDataContract[] Accounts { get; set; }

    }


}
