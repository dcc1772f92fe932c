using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class NewPatientDashboardTileDataContract.
    /// </summary>
    [DataContract]
    public class NewPatientDashboardTileDataContract
    {
        /// <summary>
        /// Gets or sets the patient link unique identifier.
        /// </summary>
        /// <value>The patient link unique identifier.</value>
        [DataMember]
        public Guid PatientLinkGuid { get; set; }

        /// <summary>
        /// Gets or sets the name of the patient.
        /// </summary>
        /// <value>The name of the patient.</value>
        [DataMember]
        public string PatientName { get; set; }

        /// <summary>
        /// Gets or sets the user account unique identifier.
        /// </summary>
        /// <value>The user account unique identifier.</value>
        [DataMember]
        public Guid UserAccountGuid { get; set; }

        /// <summary>
        /// Gets or sets the last name of the user account.
        /// </summary>
        /// <value>The last name of the user account.</value>
        [DataMember]
        public string UserAccountLastName { get; set; }

        /// <summary>
        /// Gets or sets the first name of the user account.
        /// </summary>
        /// <value>The first name of the user account.</value>
        [DataMember]
        public string UserAccountFirstName { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [DataMember]
        public DateTime CreationDate { get; set; }        
    }
}
