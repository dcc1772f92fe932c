/*
 * Reference report print request holding a prescription service, typed as the base contract, and a
 * copy count. Unlike the label request, it has no template name or preview flag.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintReferenceReportParamDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase PrescriptionService { get; set; }

        [DataMember]
        public int NumberOfCopies { get; set; }
    }
}
