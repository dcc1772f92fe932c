/*
 * Gathers the identifiers used to read a prescription's data context: products with their packs,
 * health professionals with optional establishments, insurance cards, administration routes and
 * suppliers. The root holds arrays, and three small nested contracts carry the per-item Guids.
 */
using System.Runtime.Serialization;
using System;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPrescriptionDataContextDataContract
    {
        [DataMember]
        public ReadPrescriptionDataContextProductDataContract[] Products { get; set; }

        [DataMember]
        public ReadPrescriptionDataContextHealthProfessionalDataContract[] HealthProfessionals { get; set; }

        [DataMember]
        public ReadPrescriptionDataContextPatientInsusranceDataContract[] Insurances { get; set; }

        [DataMember]
        public Guid[] AdministrationRoutesUniqueIds { get; set; }

        /// <summary>
        /// Elements are nullable Guids, so this array and PrescriptionSupplierUniqueIds can hold
        /// empty slots, where AdministrationRoutesUniqueIds cannot.
        /// </summary>
        [DataMember]
        public Guid?[] OriginalAdministrationRoutesUniqueIds { get; set; }

        [DataMember]
        public Guid[] CardUniqueIds { get; set; }

        [DataMember]
        public Guid?[] PrescriptionSupplierUniqueIds { get; set; }
    }

    [DataContract]
    public class ReadPrescriptionDataContextProductDataContract
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        /// <summary>
        /// Optional; null when no pack size level is given.
        /// </summary>
        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }
    }

    [DataContract]
    public class ReadPrescriptionDataContextHealthProfessionalDataContract
    {
        [DataMember]
        public Guid HealtProfessionalUniqueId { get; set; }

        /// <summary>
        /// Optional establishment of the health professional.
        /// </summary>
        [DataMember]
        public Guid? HealtProfessionalEstablishmentUniqueId { get; set; }
    }

    [DataContract]
    public class ReadPrescriptionDataContextPatientInsusranceDataContract
    {
        [DataMember]
        public Guid CardUniqueId { get; set; }
    }
}
