using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Class DataImageExporterDataContract.
    /// </summary>
    public class DataImageExporterDataContract
    {
        /// <summary>
        /// Gets or sets to Data
        /// </summary>
        public string Data
        {
            // The image payload is stored as text. Any encoding must be applied before assignment.
            get;
            set;
        }
    }
}
