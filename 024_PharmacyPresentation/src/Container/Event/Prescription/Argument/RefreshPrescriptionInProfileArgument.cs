/*
 * Gives the Rx number to refresh and its new number, with flags for selecting it and for
 * refreshing the context only.
 */
namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class RefreshPrescriptionInProfileArgument
    {
        public long TargetRxNumber { get; set; }
        public long NewRxNumber { get; set; }
        public bool Select { get; set; }
        public bool RefreshContextOnly { get; set; }
    }
}
