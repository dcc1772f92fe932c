/*
 * Product detail values after a change: acquisition code, supplier id and name, medication form,
 * markup, fee session and code, price arrays, and the product and pack ids.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionDetailChangedArgument
    {
        public string AcquisitionCode { get; set; }
        public Guid? SupplierUniqueId { get; set; }
        public string MedicationForm { get; set; }
        public decimal Markup { get; set; }
        public string FeeSession { get; set; }
        public string FeeCode { get; set; }
        public PriceDataContract[] Prices { get; set; }
        public PriceByQuantityDataContract[] PriceByQuantity { get; set; }
        /// <summary>
        /// Not nullable, so an unset pack id reads as Guid.Empty, unlike ProductUniqueId.
        /// </summary>
        public Guid ProductPackUniqueId { get; set; }
        public Guid? ProductUniqueId { get; set; }
        public string SupplierName { get; set; }
    }
}
