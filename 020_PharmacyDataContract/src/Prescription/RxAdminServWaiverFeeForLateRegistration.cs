using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente une renuncia de cuota de entrada.
    /// </summary>
    [DataContract]
    public class RxAdminServWaiverFeeForLateRegistration
    {
        /// <summary>
        /// Liste de prescription services.
        /// </summary>
        [DataMember]
        public List<Guid> WaiverFeeForLateRegistrationPrescriptionServiceUniqueId { get; set; }
    }
}
