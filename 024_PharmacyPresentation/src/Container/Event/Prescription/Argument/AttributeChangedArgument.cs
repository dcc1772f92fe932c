/*
 * Reports a prescription attribute change together with the Rx legal status, as two settable
 * values.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class AttributeChangedArgument
    {
        public PrescriptionAttribute PrescriptionAttribute { get; set; }
        public RxLegalStatus RxLegalStatus { get; set; }
    }
}
