/*
 * Search criteria for pharmacy link task items: a required query type, optional filter lists, and
 * flags that choose which related data to load.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class SearchPharmacyLinkTasksRequestDataContract
    {
        /// <summary>
        /// This is the only constructor and it requires a query type, so there is no parameterless
        /// constructor; all filter lists start null.
        /// </summary>
        public SearchPharmacyLinkTasksRequestDataContract(SearchPharmacyLinkTasksQueryType queryType)
        {
            QueryType = queryType;
        }

        [DataMember]
        public SearchPharmacyLinkTasksQueryType QueryType { get; set; }

        [DataMember]
        public List<TaskItemType> Types { get; set; }

        [DataMember]
        public List<TaskItemStatus> Statuses { get; set; }

        [DataMember]
        public List<Guid> TaskItemUniqueIds { get; set; }

        [DataMember]
        public List<Guid> PrescriptionUniqueIds { get; set; }

        [DataMember]
        public List<Guid> PatientUniqueIds { get; set; }

        [DataMember]
        public List<Guid> UserAccountGuids { get; set; }

        [DataMember]
        public List<Guid> UserAccountDependentGuids { get; set; }

        [DataMember]
        public List<Guid> WorkOrderUniqueIds { get; set; }

        [DataMember]
        public List<Guid> PatientLinkGuids { get; set; }

        [DataMember]
        public List<Guid> AppointmentUniqueIds { get; set; }

        /// <summary>
        /// Unlike the other identifier filters, payload reference numbers are strings rather than
        /// Guids.
        /// </summary>
        [DataMember]
        public List<string> PayloadReferenceNumbers { get; set; }

        /// <summary>
        /// IncludeDeleted and the Load flags default to false when not set.
        /// </summary>
        [DataMember]
        public bool IncludeDeleted { get; set; }

        [DataMember]
        public bool LoadWorkOrderInfos { get; set; }

        [DataMember]
        public bool LoadAttachedImages { get; set; }

        [DataMember]
        public bool LoadFileInfos { get; set; }

        [DataMember]
        public bool LoadUserNames { get; set; }
    }
}
