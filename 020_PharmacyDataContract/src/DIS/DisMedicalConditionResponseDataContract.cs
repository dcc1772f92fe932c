using System.Runtime.Serialization;

using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Returns the registry numbers for the record and the event plus the medical condition as the
    /// service sees it.
    /// </summary>
    [DataContract]
    public class DisMedicalConditionResponseDataContract : DisResponseWithUndoDataContract
    {
        /// <summary>
        /// The dis number assigned to Medication Information Collection rx record created.
        /// </summary>
        [DataMember]
        public string RxDisNumber { get; set; }

        /// <summary>
        /// The dis number assigned to rx event created
        /// </summary>
        [DataMember]
        public string TxDisNumber { get; set; }

        /// <summary>
        /// Medical condition state returned with the response, beside the assigned registry
        /// numbers.
        /// </summary>
        [DataMember]
        public MedicalConditionDataContract MedicalCondition { get; set; }
    }
}
