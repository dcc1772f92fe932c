/*
 * Names a product and its pack, both by Guid, for a special-consideration request.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class AskForSpecialConsiderationArgument
    {
        public System.Guid ProductUniqueId { get; set; }
        public System.Guid PackUniqueId { get; set; } // ProductPack.UniqueIdentifier
    }
}
