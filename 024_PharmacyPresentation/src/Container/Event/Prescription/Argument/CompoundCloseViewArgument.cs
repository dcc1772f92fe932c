/*
 * Result of closing a compound view: a pending-edit flag and the issued quantity, which is null if
 * unset.
 */
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class CompoundCloseViewArgument
    {
        public bool IsDirty { get; set; }
        public decimal? QtyIssued { get; set; }
    }
}
