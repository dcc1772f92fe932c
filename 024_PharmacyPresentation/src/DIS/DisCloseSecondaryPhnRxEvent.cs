using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Notify the PersonalHealthNumberController &amp; PrescriptionController to open/close the secondary DIS PHN/Rx view
    /// </summary>
    public class DisCloseSecondaryPhnRxEvent : CompositePresentationEvent<DisCloseSecondaryPhnRxEvent>
    {
        /// <summary>
        /// True or false selects opening or closing the secondary view.
        /// </summary>
        public bool Value { get; set; }       
    }
}
