/*
 * Result of closing a balance-owing view: whether it has unsaved edits, and its status.
 */
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class BalanceOwingCloseViewArgument
    {
        public bool IsDirty { get; set; }
        public BalanceOwingStatus Status { get; set; }
    }
}
