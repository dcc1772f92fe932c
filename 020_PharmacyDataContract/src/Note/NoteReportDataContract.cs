/*
 * Flat serializable record for reports. The subject is a plain string and users appear as names
 * rather than identifier contracts, alongside source type, dates, status, text, importance, type,
 * the sync flag, copy data and a group label. No validators are attached to any member.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Note
{
    [DataContract]
    public class NoteReportDataContract : DataContractBase
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public ModuleType SourceType { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public DateTime ModificationDate { get; set; }

        /// <summary>
        /// Nullable so that a record without a deletion can leave it empty; CopyDate is nullable
        /// for the same reason.
        /// </summary>
        [DataMember]
        public DateTime? DeleteDate { get; set; }

        [DataMember]
        public Common.TypeState Status { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string CreatorUserName { get; set; }

        [DataMember]
        public string LastUpdateUserName { get; set; }

        [DataMember]
        public string DeleteUserName { get; set; }

        [DataMember]
        public Common.Importance Importance { get; set; }

        [DataMember]
        public Common.NoteType Type { get; set; }

        [DataMember]
        public bool Synchronized { get; set; }

        [DataMember]
        public string CopyUserName { get; set; }

        [DataMember]
        public DateTime? CopyDate { get; set; }

        [DataMember]
        public string CopySourceNumber { get; set; }

        /// <summary>
        /// A free-form string with no validation or length limit here.
        /// </summary>
        [DataMember]
        public string Group { get; set; }
    }
}
