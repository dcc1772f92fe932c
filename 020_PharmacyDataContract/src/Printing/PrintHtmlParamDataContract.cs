/*
 * HTML print request on top of the printing queue contract: page Margins from
 * System.Drawing.Printing, the HTML viewer width and the PdfConverterSource to use.
 */
using System.Drawing.Printing;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintHtmlParamDataContract : PrintingQueueDataContract
    {
        #region Properties

        [DataMember]
        public Margins Margins { get; set; }

        [DataMember]
        public int HtmlViewerWidth { get; set; }

        [DataMember]
        public PdfConverterSource Source { get; set; }

        #endregion
    }
}
