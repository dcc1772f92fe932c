namespace Syrafen.Shared.DSQ.Labs
{
    /// <summary>
    /// Holds the cumulative results response with its query id and result counts.
    /// </summary>
    public class LaboratoryTestResultsCumulResponse
    {
        /// <summary>
        /// Item is the raw cumulative response these counts are taken from.
        /// </summary>
        public WebServices.QueryLaboratoryTestResultsCumul.LabCumulResp Item { get; set; }
        public string QueryId { get; set; }
        public int TotalQuantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int CurrentQuantity { get; set; }
    }
}
