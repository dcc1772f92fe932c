/*
 * Names a prescription by its Rx DIS number and gives its new DIS action status.
 */
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class RefreshDisPrescriptionInProfileArgument
    {
        public string RxDisNumber { get; set; }
        public DisPrescriptionActionStatus NewDisStatus { get; set; }
    }
}
