/*
 * Request for reading event histories: a reference id and type, nullable prescription and patient
 * ids, paging settings, a HideUselessDescriptions flag and a nullable FromDate and ToDate pair.
 * The nullable members can be left null, while the reference id and type always carry a value.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class ReadEventsHistoriesDataContract
    {
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        [DataMember]
        public Enum.ReferenceType ReferenceType { get; set; }

        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public PagingDataContract Paging { get; set; }

        [DataMember]
        public bool HideUselessDescriptions { get; set; }
        
        [DataMember]
        public DateTime? FromDate { get; set; }

        [DataMember]
        public DateTime? ToDate { get; set; }
    }
}
