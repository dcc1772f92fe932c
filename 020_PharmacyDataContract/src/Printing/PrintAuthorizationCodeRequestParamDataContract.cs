using Infrastructure.DataContract.Prescription;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for printing printing authorization code request
    /// </summary>
    [DataContract]
    public class PrintAuthorizationCodeRequestParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Prescriptions grouped by health professional, for which authorization code requests are
        /// printed.
        /// </summary>
        [DataMember]
        public List<HealthProfessionalPrescriptionsDataContract> Prescriptions { get; set; }
    }
}
