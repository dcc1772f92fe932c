namespace Pharmacy.DataContract.Note
{
    using Infrastructure.DataContract;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class HaveNoteResultDataContract : DataContractBase
    {
        /// <summary>
        /// These members have the DataMember attribute, so with the DataContract attribute they are
        /// serialized.
        /// </summary>
        [DataMember]
        public Guid SourceId { get; set; }
        [DataMember]
        public bool HasAlert { get; set; }
    }
}
