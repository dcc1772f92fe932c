/*
 * External undo event record keyed by a reference id, with event type, undo event id and version,
 * an acceptance flag and the message origin version, plus a Clone that copies every member.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ExternalUndoEventDataContract : DataContractBase, ICloneable
    {
        #region Implementation of ICloneable

		/// <summary>
		/// Builds the new instance in one initializer with the base Id and UniqueId and all six own
		/// members. A member added later is not cloned unless it is also added here.
		/// </summary>
		public object Clone()
        {
            return new ExternalUndoEventDataContract
                {
                    Id = Id,
                    UniqueId = UniqueId,
                    UndoEventId = UndoEventId,
                    EventType = EventType,
                    ReferenceUniqueId = ReferenceUniqueId,
                    UndoEventVersion = UndoEventVersion,
                    Accepted = Accepted,
                    MessageOriginVersion = MessageOriginVersion
                };
        }
        #endregion

        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        [DataMember]
        public String UndoEventId { get; set; }

        [DataMember]
        public DisEventType EventType { get; set; }

        [DataMember]
        public String UndoEventVersion { get; set; }

        [DataMember]
        public Boolean Accepted { get; set; }

        [DataMember]
        public MessageOriginVersion MessageOriginVersion { get; set; }
    }
}
