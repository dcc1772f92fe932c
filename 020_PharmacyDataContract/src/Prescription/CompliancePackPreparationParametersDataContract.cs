/*
 * Serializable parameter bundle for compliance pack preparation: the print parameters plus flags
 * for modification mode and whether deferred prescriptions are included.
 */
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CompliancePackPreparationParametersDataContract
    {
        [DataMember]
        public PrintCompliancePackParamDataContract PrintCompliancePackParam { get; set; }

        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }
    }
}
