/*
 * Flags enum of selection and checking options that callers can combine with bitwise OR.
 */
using System;

namespace Pharmacy.Presentation.Workflow
{
    [Flags]
    public enum SelectionMode
    {
        None = 0,
        SelectFirstService = 1,
        NoSelection = 18,
        NoSelectionIfNotFound = 4,
        /// <summary>
        /// Each shift doubles the one before: SkipSelection is 8, ClearChecked 16, CheckService 32
        /// and KeepChecked 64.
        /// </summary>
        SkipSelection = NoSelectionIfNotFound << 1,
        ClearChecked = SkipSelection << 1,
        CheckService = ClearChecked << 1,
        KeepChecked = CheckService << 1,
        SelectFirstServiceForPrefetch = 129,
        /// <summary>
        /// Checks the services of the caller's own list (PrescriptionIdentifierCustomCheckedCollection).
        /// </summary>
        CheckServiceCustom = 256
    }
}
