/*
 * Carries the print options chosen for a delivery form back to the requester as plain settable
 * properties. It has no validation and no defaults other than the type defaults.
 */
namespace Pharmacy.Presentation.ViewModel
{
    public class PrintDeliveryFormParametersResponse
    {
        public bool IsThermalReceiptFormat { get; set; }
        public System.Nullable<Infrastructure.DataContract.Address.AddressType> AddressType { get; set; }
        public Pharmacy.DataContract.Transaction.WorkOrderDataContract WorkOrder { get; set; }
        public int NumberOfCopies { get; set; }
        public bool ExcludeReceiptTotal { get; set; }
        public System.Nullable<System.DateTime> StartDate { get; set; }
        public System.Nullable<System.DateTime> EndDate { get; set; }
        public bool PrintPreview { get; set; }
    }
}
