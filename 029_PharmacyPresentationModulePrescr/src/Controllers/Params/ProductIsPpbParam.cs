using System;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    /// <summary>
    /// Input for checking whether a pack counts as PPB for a third party.
    /// </summary>
    public class ProductIsPpbParam
    {
        public Guid ProductPackUniqueId { get; set; }

        /// <summary>
        /// The service date is used to calculate the date of service minus the number of days that defines 
        /// the notion of near future, this way we can check if the package is a PPB near the service date.
        /// </summary>
        public DateTime? ServiceDate { get; set; }
        /// <summary>
        /// Third party against which the PPB status is checked.
        /// </summary>
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
