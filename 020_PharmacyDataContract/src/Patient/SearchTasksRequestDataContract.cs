/*
 * Request for a task search: the query type fixed at construction, optional lists of ids, types,
 * statuses and reference numbers to filter by, and flags for deleted items and extra related data
 * to load.
 */
using Pharmacy.DataContract.TaskItem;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class SearchTasksRequestDataContract
    {
        /// <summary>
        /// QueryType is the only value set here; every list stays null and every flag false until
        /// the caller assigns them, so readers of this request must handle null lists.
        /// </summary>
        public SearchTasksRequestDataContract(SearchTasksQueryType queryType)
        {
            QueryType = queryType;
        }

        [DataMember]
        public SearchTasksQueryType QueryType { get; set; }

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
        /// Reference numbers are held as strings, unlike the Guid filters above.
        /// </summary>
        [DataMember]
        public List<string> PayloadReferenceNumbers { get; set; }

        [DataMember]
        public bool IncludeDeleted { get; set; }

        /// <summary>
        /// These Load flags all default to false, so callers must set each one they need.
        /// </summary>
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
