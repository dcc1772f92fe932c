using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract.
    /// </summary>
    [DataContract]
    public class GetUpdatePatientDashboardTileDetailsForNewPatientRequestDataContract
    {
        /// <summary>
        /// Gets or sets the patient link unique identifier.
        /// </summary>
        /// <value>The patient link unique identifier.</value>
        [DataMember]
        public Guid PatientLinkGuid { get; set; }
    }
}
