/*
 * Carries the outcome of a pre-authorized refill next-refill prompt: the refill record, whether to
 * start a refill and on what date, and the list of new refills.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Model
{
    public class PreAuthorizedRefillNextRefillResponse
    {
        public PreAuthorizedRefillDataContract PreAuthorizedRefill { get; set; }
        public bool StartRefill { get; set; }
        public DateTime? StartRefillDate { get; set; }
        public List<PreAuthorizedRefillNewRefillDataContract> NewRefills { get; set; }
    }
}
