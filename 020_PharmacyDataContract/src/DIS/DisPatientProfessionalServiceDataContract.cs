/*
 * Professional service record tagged as coming from DIS; it only overrides System.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPatientProfessionalServiceDataContract : PatientProfessionalServiceDataContract
    {
        /// <summary>
        /// Get-only and not a DataMember, so it returns DIS whatever was serialized.
        /// </summary>
        public override InformationSystem System { get { return InformationSystem.DIS; } }
    }
}
