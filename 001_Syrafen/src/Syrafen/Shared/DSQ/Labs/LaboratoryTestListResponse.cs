/*
 * Holds one laboratory test list reply, a POLB_IN364000QC item, with its query id and its total,
 * remaining and current result counts.
 */
namespace Syrafen.Shared.DSQ.Labs
{
    public class LaboratoryTestListResponse
    {
        public WebServices.QueryLaboratoryTestList.POLB_IN364000QC Item { get; set; }
        public string QueryId { get; set; }
        public int TotalQuantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int CurrentQuantity { get; set; }
    }
}
