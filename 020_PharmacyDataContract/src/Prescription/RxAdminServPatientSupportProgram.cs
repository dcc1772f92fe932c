using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un Patient Support Programs
    /// </summary>
    [DataContract]
    public class RxAdminServPatientSupportProgram
    {
        /// <summary>
        /// Identifiant du PatientSupportProgram
        /// </summary>
        [DataMember]
        public Guid? PatientSupportProgramPrescriptionServiceUniqueId { get; set; }
    }
}
