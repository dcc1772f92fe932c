/*
 * Outcome of a print request: whether anything was found to print, the resulting queue entry,
 * whether the document was printed, and the task items completed along the way.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingResultDataContract : DataContractBase
    {
        [DataMember]
        public bool NothingFoundForPrinting { get; set; }

        [DataMember]
        public PrintingQueueDataContract PrintingQueue { get; set; }

        [DataMember]
        public bool IsDocumentPrinted { get; set; }

        [DataMember]
        public TaskItemCollectionDataContract CompletedTaskItems { get; set; }
    }
}
