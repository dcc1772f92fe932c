/*
 * Holds a sales-summary extraction request in the form used for execution, and builds a readable
 * criteria line from it. The Criteria override joins localized labels from the sales-summary
 * resource class with the dates and limit, adds the OTC label only when IncludeOtc is set, and
 * puts any third-party names on a line of their own.
 */
using Infrastructure.DataContract.Helper;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExecuteExtractSalesSummaryDataContract : ExecuteExtractPharmacyDataContract
    {
        [DataMember]
        public bool IncludeOtc { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public decimal ExpensiveRxLimit { get; set; }

        [DataMember]
        public Guid[] ThirdPartyUniqueIds { get; set; }

        [DataMember]
        public string ThirdPartiesNames { get; set; }

        public override string Criteria
        {
            get
            {
                // Dates are formatted as yyyy-MM-dd in the invariant culture, so they read the
                // same whatever the thread culture is.
                var criteriaResult = StringDataContractHelper
                    .GetLocalizedMessage(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes.ResourceManager, "StartDate").Current + ": " +
                                     StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ", ";

                criteriaResult = criteriaResult + StringDataContractHelper
                    .GetLocalizedMessage(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes.ResourceManager, "EndDate").Current + ": " +
                                 EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ", ";

                // The limit uses ToString() with no culture argument, so its decimal separator
                // follows the current culture, unlike the dates before it.
                criteriaResult = criteriaResult + StringDataContractHelper
                    .GetLocalizedMessage(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes.ResourceManager, "ExpensiveRxLimit").Current + ": " +
                                 ExpensiveRxLimit.ToString();

                // When IncludeOtc is false nothing is appended, so the text ends at the limit with
                // no trailing separator.
                if (IncludeOtc)
                {
                    criteriaResult = criteriaResult + ", " + StringDataContractHelper
                    .GetLocalizedMessage(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes.ResourceManager, "IncludeOtc").Current;
                }

                // A null or empty ThirdPartiesNames adds nothing; otherwise the names follow
                // Environment.NewLine.
                criteriaResult = criteriaResult + (!string.IsNullOrEmpty(ThirdPartiesNames) ? System.Environment.NewLine + ThirdPartiesNames : string.Empty);

                return criteriaResult;
            }
        }
    }
}
