/*
 * Links a patient to a health professional and an optional establishment, with a primary-physician
 * flag and a tenant id, and supports Clone.
 */
using System;
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientCareProviderDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public DataContractBase PatientId { get; set; }
        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }
        [DataMember]
        public Guid? EstablishmentUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        public bool PrimaryPhysician { get; set; }

        /// <summary>
        /// Gets or sets the tenant ID of patient care provider
        /// </summary>
        [DataMember]
        public short TenantId { get; set; }

        /// <summary>
        /// Clone is shallow because every member is assigned directly. PatientId and Patient are
        /// DataContractBase class instances, so the copy shares them with the source and editing
        /// them through either object affects both. HealthProfessional and Establishment are not
        /// cloned either.
        /// </summary>
        public object Clone()
        {
            return new PatientCareProviderDataContract
            {
                Establishment = Establishment,
                HealthProfessional = HealthProfessional,
                HealthProfessionalUniqueId = HealthProfessionalUniqueId,
                EstablishmentUniqueId = EstablishmentUniqueId,
                Patient = Patient,
                PatientId = PatientId,
                UniqueId = UniqueId,
                PrimaryPhysician = PrimaryPhysician,
                TenantId = TenantId,
                Id = Id
            };
        }
    }
}
