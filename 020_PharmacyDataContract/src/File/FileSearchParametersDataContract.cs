/*
 * Holds the filters for a file search: name, type, a date range, patient, workstation and tenant,
 * plus paging and two boolean flags. Each nullable member can be left null, and the service
 * decides what a null filter means.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileSearchParametersDataContract
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public FileType? Type { get; set; }

        [DataMember]
        public DateTime? FromDate { get; set; }

        [DataMember]
        public DateTime? ToDate { get; set; }

        [DataMember]
        public PagingDataContract Paging { get; set; }

        [DataMember]
        public bool LoadLinkedImages { get; set; }

        [DataMember]
        public Guid? PatientId { get; set; }

        [DataMember]
        public int? SearchTenantId { get; set; }

        [DataMember]
        public Guid? WorkStationUniqueId { get; set; }

        [DataMember]
        public bool IsReadAll { get; set; }
    }
}
