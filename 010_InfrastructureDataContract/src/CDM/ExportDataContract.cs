/*
 * Wraps an exported file as raw bytes, a file name and an internal-export flag. The service
 * variant adds a task-progression id and a serializable user context.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Data;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ExportDataContract
    {
        [DataMember]
        public byte[] File { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public bool IsInternalExport { get; set; }
    }

    public class ExportServiceDataContract : ExportDataContract
    {
        /// <summary>
        /// A public field rather than a property, with NonEmptyGuid applied.
        /// </summary>
        [DataMember]
        [Attributes.NonEmptyGuid]
        public System.Guid TaskProgressionUniqueId;

        [DataMember]
        public SerializableSimpleUserContext SerializableSimpleUserContext { get; set; }
    }
}
