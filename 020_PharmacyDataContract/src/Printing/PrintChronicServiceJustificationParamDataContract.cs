/*
 * Print request for a chronic service justification document, made of the inherited printing
 * parameters plus the justification contract to be printed.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintChronicServiceJustificationParamDataContract : PrintingParamDataContract
    {
        [DataMember(Order = 0)]
        public ChronicServiceJustificationDataContract ChronicServiceJustification { get; set; }
    }
}
