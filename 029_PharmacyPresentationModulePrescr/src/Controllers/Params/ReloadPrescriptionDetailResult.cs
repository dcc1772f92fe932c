/*
 * Pairs a product pack with an optional discontinuation reason list item.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadPrescriptionDetailResult
    {
        public ProductPackDataContract ProductPack { get; set; }
        public ListItemDataContract DiscontinuationReason { get; set; }
    }
}
