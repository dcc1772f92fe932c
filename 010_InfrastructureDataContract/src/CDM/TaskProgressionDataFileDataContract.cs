using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data file retrieved from a task.
    /// </summary>
    [DataContract]
    public class TaskProgressionDataFileDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskProgressionDataFileDataContract" /> class.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <param name="fileName">Name of the file.</param>
        public TaskProgressionDataFileDataContract(XElement root, string fileName)
        {
            // The XML is written into memory at once, so the XElement can change later without
            // altering the file.
            FileData = new MemoryStream();
            root.Save(FileData);
            // Rewinds after Save, so a reader starts at the first byte and not at the end of the
            // stream.
            FileData.Position = 0;
            FileName = fileName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskProgressionDataFileDataContract"/> class.
        /// </summary>
        /// <param name="fileData">The file data.</param>
        /// <param name="fileName">Name of the file.</param>
        public TaskProgressionDataFileDataContract(MemoryStream fileData, string fileName)
        {
            // The stream is kept as given, with its current position and no copy. Whoever created
            // it must not dispose it while this object is in use.
            FileName = fileName;
            FileData = fileData;
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        [DataMember]
        public string FileName
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the file data.
        /// </summary>
        /// <value>
        /// The file data.
        /// </value>
        [DataMember]
        public MemoryStream FileData
        {
            get;
            set;
        }
    }
}
