/*
 * Response for a list query: the test rows, the query id and the total, remaining and current
 * quantities. It also carries the patient and a consent text, and inherits Exception from
 * DsqResponse.
 */
using System.Collections.Generic;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqLaboratoryTestListResponse : DsqResponse
    {
        public List<DsqLaboratoryTestList> Items { get; set; }
        public string QueryId { get; set; }
        public int TotalQuantity { get; set; }
        public int RemainingQuantity { get; set; }
        public int CurrentQuantity { get; set; }
        public DsqPatient Patient { get; set; }
        public string ConsentText { get; set; }
    }
}
