/*
 * Returns a save flag and the chosen external provider ids; the list stays null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class CloseSelectExternalProviderArgument
    {
        public bool SaveData { get; set; }
        public List<Guid> ExternalProvider { get; set; }
    }
}
