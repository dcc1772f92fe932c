using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Data;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Import request given to the import service. NonEmptyGuid requires TaskProgressionUniqueId to
    /// be set so progress can be reported. It is a field, not a property, but it is still
    /// serialized as a DataMember.
    /// </summary>
    [DataContract]
    public class ImportServiceDataContract : ImportDataContract
    {
        /// <summary>
        /// Unique Identifier for ClinicalCommon.TaskProgression used for reporting status related to the import process
        /// </summary>
        [DataMember, NonEmptyGuid]
        public Guid TaskProgressionUniqueId;

        /// <summary>
        /// Gets or sets the user context under which the import service will run validation.
        /// </summary>
        [DataMember]
        public SerializableSimpleUserContext SerializableSimpleUserContext { get; set; }
    }
}
