/*
 * A queued print job: the printing data inherited from PrintingDataContract plus printer, copy,
 * page-range, content, merge, workflow, barcode, PDF mode and fax settings. It can be created
 * empty, or from existing printing data whose members CopyTo transfers into the new instance.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Printing.Enum;
using Ixbenia.Data.RxConsultAction.Fax;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Registers PrintHtmlParamDataContract as a known type, so DataContractSerializer accepts it
    /// where a base contract type is declared.
    /// </summary>
    [DataContract]
    [KnownType((typeof(PrintHtmlParamDataContract)))]
    public class PrintingQueueDataContract : PrintingDataContract
    {
        /// <summary>
        /// The base constructor runs first and creates empty lists. A null argument leaves them in
        /// place; otherwise CopyTo replaces them with the source's values.
        /// </summary>
        public PrintingQueueDataContract(PrintingDataContract printingData)
        {
            printingData?.CopyTo(this);
        }

        public PrintingQueueDataContract()
        {
        }

        [DataMember]
        public Guid PrinterUniqueId { get; set; }

        [DataMember]
        public string PrintServer { get; set; }

        [DataMember]
        public string PrinterLogicalName { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public string PageRange { get; set; }

        [DataMember]
        public PrintingContentType ContentType { get; set; }

        [DataMember]
        public PrintingNothingToPrintReason NothingToPrintReason { get; set; }

        [DataMember]
        public bool SomePrintingExcluded { get; set; }

        [DataMember]
        public bool IsMergeable { get; set; }

        [DataMember]
        public short MergablePreviewCount { get; set; }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public BarCodeType BarCodeType { get; set; }

        [DataMember]
        public bool IsPreviewedDocumentPrinted { get; set; }

        [DataMember]
        public bool IsPrintableOnly { get; set; }

        [DataMember]
        public PdfPrintingMode PdfPrintingMode { get; set; }

        [DataMember]
        public RxConsultActionFax[] Faxes { get; set; }
    }
}
