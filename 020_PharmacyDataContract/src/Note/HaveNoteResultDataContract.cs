namespace Pharmacy.DataContract.Note
{
    using Infrastructure.DataContract;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class HaveNoteResultDataContract : DataContractBase
    {
        /// <summary>
        /// These members have no DataMember attribute, so with the DataContract attribute they are
        /// not serialized.
        /// </summary>
        public Guid SourceId { get; set; }
        public bool HasAlert { get; set; }
    }
}
