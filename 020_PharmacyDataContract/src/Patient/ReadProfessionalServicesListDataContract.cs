/*
 * Filter for reading professional services: a service date window, arrays of prescriber ids,
 * pharmacist ids and service types, and a flag that limits results to the administrative service
 * source.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;

    [DataContract]
    [Serializable]
    public class ReadProfessionalServicesListDataContract
    {
        [DataMember]
        public DateTime StartServiceDate { get; set; }

        [DataMember]
        public DateTime EndServiceDate { get; set; }

        [DataMember]
        public Guid[] HealthProfessionalUniqueIds { get; set; }

        [DataMember]
        public Guid[] PharmacistUniqueIds { get; set; }

        [DataMember]
        public ProfessionalServicesReportServiceType[] ServiceTypes { get; set; }

        [DataMember]
        public bool AdministrativeServiceSourceOnly { get; set; }
    }
}
