/*
 * Gathers the inputs for a file-info lookup: name, type and date filters, paging, patient, tenant
 * and workstation ids, and two switches; nullable members can be left unset.
 */
using System;

namespace Infrastructure.DataContract.Search
{
    public class FileInfoSearchParameters
    {
        public string Name { get; set; }

        public short? Type { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }

        public int? PagingStart { get; set; }

        public int? PagingSize { get; set; }

        public bool LoadLinkedImages { get; set; }

        public Guid? PatientId { get; set; }

        public int? SearchTenantId { get; set; }

        public Guid? WorkStationUniqueId { get; set; }

        public bool IsReadAll { get; set; }
    }
}
