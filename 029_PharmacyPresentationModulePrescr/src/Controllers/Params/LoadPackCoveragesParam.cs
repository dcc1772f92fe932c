/*
 * Identifies a product pack and the service date for loading its coverages.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class LoadPackCoveragesParam
    {
        public Guid ProductPackUniqueId { get; set; }
        public DateTime ServiceDate { get; set; }
    }
}
