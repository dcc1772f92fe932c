/*
 * Event payload for a print preview, carrying the queued print job that the preview refers to.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintPreviewEventDataContract : DataContractBase
    {
        [DataMember]
        public PrintingQueueDataContract PrintingQueue { get; set; }
    }
}
