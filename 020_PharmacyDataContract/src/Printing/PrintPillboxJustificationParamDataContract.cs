/*
 * Pillbox justification print request: the inherited printing parameters plus the justification
 * contract, declared with an explicit Order of 0 like the chronic service request.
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
    public class PrintPillboxJustificationParamDataContract : PrintingParamDataContract
    {
        [DataMember(Order = 0)]
        public PillboxJustificationDataContract PillboxJustification { get; set; }
    }
}
