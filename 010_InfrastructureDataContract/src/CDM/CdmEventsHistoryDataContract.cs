using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Cdm Events history datacontract
    /// </summary>
    [DataContract]
    public class CdmEventsHistoryDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Event type
        /// </summary>
        [DataMember]
        public CdmEventType EventType { get; set; }

        /// <summary>
        /// Event date
        /// </summary>
        [DataMember]
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Event user Unique id
        /// </summary>
        [DataMember]
        public Guid UserUniqueId { get; set; }

        /// <summary>
        /// User's first name and last name
        /// </summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>
        /// Reference type
        /// </summary>
        [DataMember]
        public CdmReferenceType ReferenceType { get; set; }

        /// <summary>
        /// Reference unique id
        /// </summary>
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        /// <summary>
        /// Reference name
        /// </summary>
        [DataMember]
        public StringDataContract ReferenceDescription { get; set; }

        /// <summary>
        /// Cdm Events history detail
        /// </summary>
        [DataMember]
        public CdmEventsHistoryDetailDataContract[] EventsHistoryDetails { get; set; }
    }

    /// <summary>
    /// Cdm Events history detail datacontract
    /// </summary>
    [DataContract]
    public class CdmEventsHistoryDetailDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Label type
        /// </summary>
        [DataMember]
        public CdmLabelType LabelType { get; set; }

        /// <summary>
        /// Original value
        /// </summary>
        [DataMember]
        public StringDataContract OriginalValue { get; set; }

        /// <summary>
        /// New value
        /// </summary>
        [DataMember]
        public StringDataContract NewValue { get; set; }
    }
}
