using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    /// <summary>
    /// Class used for action on all Link text.
    /// </summary>
    public class PrescriptionLinksClickArgument
    {
        /// <summary>
        /// DescriptionSelected separates a click on the description text from a click elsewhere on
        /// the same link.
        /// </summary>
        public PrescriptionLinkedBaseDataContract PrescriptionLinked { get; set; }
        public bool DescriptionSelected { get; set; }
    }
}
