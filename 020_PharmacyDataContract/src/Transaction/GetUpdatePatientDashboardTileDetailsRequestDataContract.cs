using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class GetUpdatePatientDashboardTileDetailsRequestDataContract.
    /// </summary>
    [DataContract]
    public class GetUpdatePatientDashboardTileDetailsRequestDataContract
    {
        /// <summary>
        /// Gets or sets the patient unique identifier.
        /// </summary>
        /// <value>The patient unique identifier.</value>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        
        /// <summary>
        /// Gets or sets the user account unique identifier.
        /// </summary>
        /// <value>The user account unique identifier.</value>
        [DataMember]
        public Guid UserAccountGuid { get; set; }
    }
}
