using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class NewGuestAppointmentPatientDashboardTileDataContract.
    /// </summary>
    [DataContract]
    public class NewGuestAppointmentPatientDashboardTileDataContract
    {
        /// <summary>
        /// Gets or sets the task item unique identifier.
        /// </summary>
        /// <value>The task item unique identifier.</value>
        [DataMember]
        public Guid TaskItemUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the appointment unique identifier.
        /// </summary>
        /// <value>The appointment unique identifier.</value>
        [DataMember]
        public Guid AppointmentUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the name of the patient.
        /// </summary>
        /// <value>The name of the patient.</value>
        [DataMember]
        public String PatientName { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [DataMember]
        public DateTime CreationDate { get; set; }
    }
}
