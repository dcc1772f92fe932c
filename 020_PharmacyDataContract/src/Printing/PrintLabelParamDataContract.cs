/*
 * Label print request that derives straight from DataContractBase, so it declares its own template
 * name, copy count and preview flag instead of inheriting shared printing parameters.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintLabelParamDataContract : DataContractBase
    {
        /// <summary>
        /// Typed as the base contract, so any derived prescription-service contract can be placed
        /// here.
        /// </summary>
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
