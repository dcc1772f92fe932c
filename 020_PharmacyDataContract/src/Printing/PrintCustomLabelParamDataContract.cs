using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Parameters for a custom label: three free-text note sections and an optional patient PHN
    /// barcode.
    /// </summary>
    [DataContract]
    public class PrintCustomLabelParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the note section1.
        /// </summary>
        /// <value>
        /// The note section1.
        /// </value>
        [DataMember]
        public string NoteSection1 { get; set; }

        /// <summary>
        /// Gets or sets the note section2.
        /// </summary>
        /// <value>
        /// The note section2.
        /// </value>
        [DataMember]
        public string NoteSection2 { get; set; }

        /// <summary>
        /// Gets or sets the note section3.
        /// </summary>
        /// <value>
        /// The note section3.
        /// </value>
        [DataMember]
        public string NoteSection3 { get; set; }

        /// <summary>
        /// When this is true, PatientPhn supplies the barcode value. The contract itself does not
        /// check that the value is present.
        /// </summary>
        [DataMember]
        public bool PrintPatientPhnBarcode { get; set; }

        [DataMember]
        public string PatientPhn { get; set; }
    }
}
