using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.Printing.Enum
{
    public enum PrintingContentType
    {
        /// <summary>
        /// Canvas to pure XML Sentences
        /// </summary>
        Canvas = 1,
        /// <summary>
        /// CRW to pure HTML
        /// </summary>
        WebHtml,
        /// <summary>
        /// PDF direct to printer
        /// </summary>
        Pdf,
        /// <summary>
        /// WPF flow document
        /// </summary>
        FlowDocument,
        /// <summary>
        /// XAML page
        /// </summary>
        Xaml
    }
}
