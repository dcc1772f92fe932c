using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract used to pass parameter to <see cref="Printing.IPrintingProvider"/>
    /// The data contract have the data that need to be printed in PDF format.
    /// </summary>
    [DataContract]
    public class PrintingPdfParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the PDF byte.
        /// </summary>
        /// <value>
        /// The PDF byte.
        /// </value>
        [DataMember]
        public byte[] PdfByte { get; set; }


        /// <summary>
        /// An optional Guid for the printer property, null when none is given. The event history
        /// description travels with the PDF.
        /// </summary>
        [DataMember]
        public Guid? PrinterProperty { get; set; }

        [DataMember]
        public StringDataContract EventHistoryDescription { get; set; }

    }
}
