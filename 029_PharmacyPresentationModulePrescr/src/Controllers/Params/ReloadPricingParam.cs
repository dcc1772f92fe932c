/*
 * Optional date, pack and supplier ids that select which prices to reload.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadPricingParam
    {
        public DateTime? Date { get; set; }
        public Guid? ProductPackUniqueId { get; set; }
        public Guid? SupplierUniqueId { get; set; }
    }
}
