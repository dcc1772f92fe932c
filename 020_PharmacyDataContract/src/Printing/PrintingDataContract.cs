/*
 * Printable output passed between printing steps: text contents, binary PDF contents, template
 * type, output numbers, patient and layout settings. The constructor starts both content lists
 * empty. CopyTo transfers everything into another instance, which is how PrintingQueueDataContract
 * builds a queue entry from finished printing data. BinaryPdfContentDataContract holds one PDF's
 * bytes and clones itself for CopyTo.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{

    [DataContract]
    public class PrintingDataContract : DataContractBase
    {
        /// <summary>
        /// Both lists start empty so callers can add content without null checks; deserialized
        /// instances bypass this constructor and keep whatever the message holds.
        /// </summary>
        public PrintingDataContract()
        {
            PrintableContents = new List<string>();
            BinaryPdfContents = new List<BinaryPdfContentDataContract>();
            PrintingOrientation = null;
        }

        [DataMember]
        public List<string> PrintableContents { get; set; }

        [DataMember]
        public List<BinaryPdfContentDataContract> BinaryPdfContents { get; set; }

        [DataMember]
        public Infrastructure.DataContract.CDM.Enum.PrintingTemplateType TemplateType { get; set; }

        [DataMember]
        public OutputNumber[] OutputNumbers { get; set; }

        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public PrintingOrientation? PrintingOrientation { get; set; }

        [DataMember]
        public bool PreventPrintingToTheEdge { get; set; }

        [DataMember]
        public string FaxCoverPagePriority { get; set; }

        /// <summary>
        /// Copies into an existing target. PrintableContents and Patient end up as shared
        /// references, while PDF entries and output numbers get new objects, so only the latter can
        /// change independently.
        /// </summary>
        public void CopyTo(PrintingDataContract printingData)
        {
            printingData.PrintableContents = PrintableContents;
            printingData.TemplateType = TemplateType;
            printingData.BinaryPdfContents =
                BinaryPdfContents?.Select(pdf => (BinaryPdfContentDataContract)pdf.Clone()).ToList();
            // Each new OutputNumber receives only Value; a null array stays null.
            printingData.OutputNumbers = OutputNumbers?.Select(x => new OutputNumber { Value = x.Value}).ToArray();
            printingData.Patient = Patient;
            printingData.PrintingOrientation = PrintingOrientation;
            printingData.PreventPrintingToTheEdge = PreventPrintingToTheEdge;
            printingData.FaxCoverPagePriority = FaxCoverPagePriority;
        }
    }

    [DataContract]
    public class BinaryPdfContentDataContract : System.ICloneable
    {
        [DataMember]
        public byte[] BinaryPdfContents { get; set; }

        [DataMember]
        public string HealthProfessionalTagForFaxPreview { get; set; }

        [DataMember]
        public bool UseTelerik { get; set; }

        /// <summary>
        /// Array.Clone copies the bytes into a new array. UseTelerik is not set here, so the copy
        /// keeps false. BinaryPdfContents must be non-null.
        /// </summary>
        public object Clone()
        {
            return new BinaryPdfContentDataContract { BinaryPdfContents = (byte[])BinaryPdfContents.Clone(), HealthProfessionalTagForFaxPreview = HealthProfessionalTagForFaxPreview };
        }
    }
}
