using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un Emergency Drug Administration
    /// </summary>
    [DataContract]
    public class RxAdminServEmergencyDrugAdministration
    {
        #region Properties

        /// <summary>
        /// ID de Product Pack
        /// </summary>
        [DataMember]
        public Guid? EmergencyDrugProductPackUniqueId { get; set; }
        
        #endregion
    }
}
