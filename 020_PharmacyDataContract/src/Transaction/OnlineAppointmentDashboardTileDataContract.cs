using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class OnlineAppointmentDashboardTileDataContract.
    /// </summary>
    [DataContract]
    public class OnlineAppointmentDashboardTileDataContract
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
        /// Gets or sets the patient unique identifier.
        /// </summary>
        /// <value>The patient unique identifier.</value>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the patient last name.
        /// </summary>
        /// <value>The patient last name.</value>
        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// Gets or sets the patient first name.
        /// </summary>
        /// <value>The patient first name.</value>
        [DataMember]
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Gets or sets the responsible unique identifier.
        /// </summary>
        /// <value>The responsible unique identifier.</value>
        [DataMember]
        public Guid ResponsibleUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the last name of the responsible.
        /// </summary>
        /// <value>The last name of the responsible.</value>
        [DataMember]
        public string ResponsibleLastName { get; set; }

        /// <summary>
        /// Gets or sets the first name of the responsible.
        /// </summary>
        /// <value>The first name of the responsible.</value>
        [DataMember]
        public string ResponsibleFirstName { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [DataMember]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the appointment start date.
        /// </summary>
        /// <value>The appointment start date.</value>
        [DataMember]
        public DateTime AppointmentStartDate { get; set; }

        /// <summary>
        /// Gets or sets the online patient note.
        /// </summary>
        /// <value>The online patient note.</value>
        [DataMember]
        public string OnlinePatientNote { get; set; }
    }

    /// <summary>
    /// Display helpers for online appointment tiles.
    /// </summary>
    public static class OnlineAppointmentDashboardTileDataContractExtensions
    {
        /// <summary>
        /// Builds the patient name in "Last, First" form.
        /// </summary>
        public static string PatientFullName(this OnlineAppointmentDashboardTileDataContract onlineAppointmentDashboardTile)
        {
            // A null tile gives null instead of throwing.
            if (onlineAppointmentDashboardTile == null)
            {
                return null;
            }

            // Formatting of the two name parts, including null or empty parts, is left to
            // FullNameFormatter.
            return FullNameFormatter.GetFormattedLastNameCommaFirstName(onlineAppointmentDashboardTile.PatientLastName, onlineAppointmentDashboardTile.PatientFirstName);
        }
    }
}
