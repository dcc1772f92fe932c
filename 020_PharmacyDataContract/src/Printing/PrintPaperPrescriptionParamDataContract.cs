/*
 * Paper prescription print request with the same shape as the label request. It declares here,
 * rather than inherits, a prescription service typed as the base contract, a template name, a copy
 * count and a preview flag.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintPaperPrescriptionParamDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase PrescriptionService { get; set; }

        [DataMember]
        public string PrintingTemplateName { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }
    }
}
