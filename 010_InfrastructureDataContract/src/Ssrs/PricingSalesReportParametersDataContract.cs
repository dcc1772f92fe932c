/*
 * Pricing sales report parameters with no members of their own; the converting constructor fills a
 * new instance by calling CopyTo on the source, which copies the sales and base settings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class PricingSalesReportParametersDataContract : SalesReportParametersDataContract
    {
        public PricingSalesReportParametersDataContract()
        {
        }

        public PricingSalesReportParametersDataContract(
            SalesReportParametersDataContract dataContract)
        {
            dataContract.CopyTo(this);
        }
    }
}
