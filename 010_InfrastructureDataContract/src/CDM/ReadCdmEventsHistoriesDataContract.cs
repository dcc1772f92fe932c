/*
 * Query for Cdm event history: a reference type, optional filters for the reference, event type,
 * event date and user, and paging settings for the result.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped here for simplicity")]
    [DataContract]
    public class ReadCdmEventsHistoriesDataContract
    {
        [DataMember]
        public Guid? ReferenceUniqueId { get; set; }

        /// <summary>
        /// ReferenceType is the only non-nullable filter, so it always has a value and defaults to
        /// the enum's zero value when unset.
        /// </summary>
        [DataMember]
        public CdmReferenceType ReferenceType { get; set; }

        [DataMember]
        public CdmEventType? EventType { get; set; }

        [DataMember]
        public DateTime? EventDate { get; set; }

        [DataMember]
        public Guid? UserUniqueId { get; set; }

        [DataMember]
        public PagingDataContract Paging { get; set; }
    }
}
