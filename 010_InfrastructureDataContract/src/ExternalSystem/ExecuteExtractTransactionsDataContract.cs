/*
 * Extends the pharmacy extraction request with a date, a tenant and a layout identifier, and
 * reports its criteria as that date alone.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExecuteExtractTransactionsDataContract : ExecuteExtractPharmacyDataContract
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public Tenant Tenant { get; set; }

        [DataMember]
        public Guid LayoutUniqueId { get; set; }

        public override string Criteria
        {
            get
            {
                // The label is a fixed English literal, not a localized resource, and the date is
                // always in invariant yyyy-MM-dd form.
                return "Date: " + Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
    }
}
