using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Payload for a file import. File holds the raw bytes and FileName goes with them. No size or
    /// null check is made at this level.
    /// </summary>
    [DataContract]
    public class ImportDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the Encoded File To be Imported as Byte array.
        /// </summary>
        /// <value>
        /// The encoded file.
        /// </value>
        [DataMember]
        public byte[] File { get; set; }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the file comes from an internal export.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is internal export; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsInternalExport { get; set; }
    }
}
