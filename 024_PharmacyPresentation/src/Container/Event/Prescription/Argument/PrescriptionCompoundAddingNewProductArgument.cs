/*
 * Names a product being added to a compound, with a Cancel flag that starts false and that any
 * holder can set.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionCompoundAddingNewProductArgument
    {
        public Guid ProductUniqueId { get; set; }
        public bool Cancel { get; set; }

        public PrescriptionCompoundAddingNewProductArgument(Guid productUniqueId)
        {
            ProductUniqueId = productUniqueId;
            Cancel = false;
        }
    }
}
