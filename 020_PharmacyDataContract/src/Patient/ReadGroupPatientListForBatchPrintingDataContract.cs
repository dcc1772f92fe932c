/*
 * Carries the selection for reading a group's patients for batch printing: which patients, their
 * sort order, an optional compliance pack type filter, and two flags for filtering by group and
 * printing by group.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadGroupPatientListForBatchPrintingDataContract : DataContractBase
    {
        [DataMember]
        public List<Guid> PatientUniqueIds { get; set; }

        [DataMember]
        public PatientSortOrder SortOrder { get; set; }

        [DataMember]
        public CompliancePackType? CompliancePackType { get; set; }

        [DataMember]
        public bool IsFilteredByGroup { get; set; }

        [DataMember]
        public bool IsPrintByGroup { get; set; }
    }
}
