/*
 * Response carrying the service locations found, as a list of summary items.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.DIS
{
    public class DisServiceLocationSummaryResponseDataContract : DisResponseDataContract
    {
        public List<DisServiceLocationSummaryDataContract> LocationDetails { get; set; }
    }
}
