using Pharmacy.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Datacontract returned the get patients rxs state rule.
    /// </summary>
    [DataContract]
    public class GetPatientsRxsStateResultDataContract
    {
        /// <summary>
        /// Gets or sets the patient unique identifier.
        /// </summary>
        /// <value>
        /// The patient unique identifier.
        /// </value>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>
        /// The rx number.
        /// </value>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Gets or sets the prescription service unique identifier.
        /// </summary>
        /// <value>
        /// The prescription service unique identifier.
        /// </value>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the prescription service record status.
        /// </summary>
        /// <value>
        /// The prescription service status.
        /// </value>
        [DataMember]
        public RecordStatus PrescriptionServiceStatus { get; set; }

        /// <summary>
        /// Gets or sets the last prescription service unique identifier.
        /// </summary>
        /// <value>
        /// The last prescription service unique identifier.
        /// </value>
        [DataMember]
        public Guid LastPrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the first name of the patient.
        /// </summary>
        /// <value>
        /// The first name of the patient.
        /// </value>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name of the patient.
        /// </summary>
        /// <value>
        /// The last name of the patient.
        /// </value>
        [DataMember]
        public string PatientLastName { get; set; }
    }
}
