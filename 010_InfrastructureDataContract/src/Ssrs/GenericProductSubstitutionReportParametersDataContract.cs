using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Class GenericProductSubstitutionReportParametersDataContract.
    /// </summary>
    [DataContract]
    public class GenericProductSubstitutionReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// The start date parameter name.
        /// </summary>
        private const string StartDateParameterName = "StartDate";

        /// <summary>
        /// The end date parameter name.
        /// </summary>
        private const string EndDateParameterName = "EndDate";

        /// <summary>
        /// The criteria parameter name.
        /// </summary>
        private const string CriteriaParameterName = "Criteria";

        /// <summary>
        /// The include detail parameter name.
        /// </summary>
        private const string IncludeDetailParameterName = "IncludeDetail";

        /// <summary>
        /// The include pharmacy summary parameter name.
        /// </summary>
        private const string IncludePharmacySummaryParameterName = "IncludePharmacySummary";

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericProductSubstitutionReportParametersDataContract" /> class.
        /// </summary>
        public GenericProductSubstitutionReportParametersDataContract()
        {
            // This starts as an empty array so that a freshly constructed instance has no legal
            // status filter and the criteria text adds no legal status entry. A null sent by the
            // client can still replace it, and CriteriaLine2 guards against null.
            this.LegalStatuses = new LegalStatusDataContract[0];
        }

        /// <summary>
        /// Gets the parameters reports.
        /// </summary>
        /// <returns>ParameterValue[].</returns>
        public override ParameterValue[] GetParametersReports()
        {
            // When both flags are equal, whether both true or both false, both sections are
            // selected, so leaving both boxes unchecked produces the same report as checking both.
            // With only one checked, only that section is selected.
            var detailSelected = this.IncludeDetail || 
                                 (this.IncludeDetail == this.IncludePharmacySummary);

            // This mirrors the detail rule above: the pharmacy summary is selected when it is
            // checked or when neither flag is checked. The two expressions must stay symmetric,
            // otherwise an empty choice would select only one section.
            var pharmacySummarySelected = this.IncludePharmacySummary ||
                                          (this.IncludeDetail == this.IncludePharmacySummary);

            // Dates are formatted with SsrsDateFormat under the invariant culture, so the value
            // the report server parses never depends on the caller's locale. The booleans go out
            // through bool.ToString, which gives "True" or "False".
            return
                new List<ParameterValue>
                {
                    new ParameterValue { Name = StartDateParameterName, Value = this.StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                    new ParameterValue { Name = EndDateParameterName, Value = this.EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                    new ParameterValue { Name = CriteriaParameterName, Value = Take(this.CriteriaLine2, 300) },
                    new ParameterValue { Name = IncludeDetailParameterName, Value = detailSelected.ToString() },
                    new ParameterValue { Name = IncludePharmacySummaryParameterName, Value = pharmacySummarySelected.ToString() }
                }.ToArray();
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>The end date.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include detail].
        /// </summary>
        /// <value><c>true</c> if [include detail]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "Detailed")]
        public bool IncludeDetail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include pharmacy summary].
        /// </summary>
        /// <value><c>true</c> if [include pharmacy summary]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "PharmacySummary")]
        public bool IncludePharmacySummary { get; set; }

        /// <summary>
        /// Gets or sets the product unique ids.
        /// </summary>
        /// <value>The product unique ids.</value>
        [DataMember]
        public Guid[] ProductUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the product names.
        /// </summary>
        /// <value>The product names.</value>
        [DataMember]
        public string[] ProductNames { get; set; }

        /// <summary>
        /// Gets or sets the ahfs classes values.
        /// </summary>
        /// <value>The ahfs classes values.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "AhfsClasses")]
        public string AhfsClassesValues { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include private third parties].
        /// </summary>
        /// <value><c>true</c> if [include private third parties]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "PrivateThirdParties")]
        public bool IncludePrivateThirdParties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include public third parties].
        /// </summary>
        /// <value><c>true</c> if [include public third parties]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "PublicThirdParties")]
        public bool IncludePublicThirdParties { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include no insurer].
        /// </summary>
        /// <value><c>true</c> if [include no insurer]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "NoInsurer")]
        public bool IncludeNoInsurer { get; set; }

        /// <summary>
        /// Gets or sets the third parties unique ids.
        /// </summary>
        /// <value>The third parties unique ids.</value>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the third parties names.
        /// </summary>
        /// <value>The third parties names.</value>
        [DataMember]
        public string ThirdPartiesNames { get; set; }

        /// <summary>
        /// Gets or sets the name of the manufacturer.
        /// </summary>
        /// <value>The name of the manufacturer.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "ManufacturerName")]
        public string ManufacturerName { get; set; }

        /// <summary>
        /// Gets or sets the manufacturer unique id.
        /// </summary>
        /// <value>The manufacturer unique id.</value>
        [DataMember]
        public string ManufacturerUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the top best sellers quantity.
        /// </summary>
        /// <value>The top best sellers quantity.</value>
        [DataMember]
        public int? TopBestSellers { get; set; }

        /// <summary>
        /// Gets or sets the legal statuses.
        /// </summary>
        /// <value>The legal statuses.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include regular].
        /// </summary>
        /// <value><c>true</c> if [include regular]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeRegular")]
        public bool IncludeRegular { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include compound].
        /// </summary>
        /// <value><c>true</c> if [include compound]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeCompound")]
        public bool IncludeCompound { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include otc].
        /// </summary>
        /// <value><c>true</c> if [include otc]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeOtc")]
        public bool IncludeOtc { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include administrative service].
        /// </summary>
        /// <value><c>true</c> if [include administrative service]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeAdministrativeService")]
        public bool IncludeAdministrativeService { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include in compliance pack].
        /// </summary>
        /// <value><c>true</c> if [include in compliance pack]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeInCompliancePack")]
        public bool IncludeInCompliancePack { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include not in compliance pack].
        /// </summary>
        /// <value><c>true</c> if [include not in compliance pack]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeNotInCompliancePack")]
        public bool IncludeNotInCompliancePack { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include prepared at pharmacy].
        /// </summary>
        /// <value><c>true</c> if [include prepared at pharmacy]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedAtPharmacy")]
        public bool IncludePreparedAtPharmacy { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [include prepared externally].
        /// </summary>
        /// <value><c>true</c> if [include prepared externally]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedExternally")]
        public bool IncludePreparedExternally { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [exclude unique original products].
        /// </summary>
        /// <value><c>true</c> if [exclude unique original products]; otherwise, <c>false</c>.</value>
        [DataMember]
        [Display(ResourceType = typeof(GenericProductSubstitutionReportParametersDataContractRes), Name = "ExcludeUniqueOriginalProducts")]
        public bool ExcludeUniqueOriginalProducts { get; set; }

        /// <summary>
        /// Gets or sets the breakdown.
        /// </summary>
        /// <value>The breakdown.</value>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "GroupBy")]
        public GenericProductSubstitutionReportBreakdown Breakdown { get; set; }

        /// <summary>
        /// Gets the criteria.
        /// </summary>
        /// <value>The criteria.</value>
        public override string Criteria
        {
            get
            {
                // The displayed criteria are the period on the first line and the filter summary
                // on the second. Only the second part, cut to 300 characters, is sent as the
                // Criteria report parameter, because the dates travel as their own parameters.
                return string.Concat(
                    SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(this.StartDate, this.EndDate),
                    System.Environment.NewLine,
                    this.CriteriaLine2);
            }
        }

        /// <summary>
        /// Gets the criteria line2.
        /// </summary>
        /// <value>The criteria line2.</value>
        private string CriteriaLine2
        {
            get
            {
                // This collects one entry per active filter group. The entries are joined with ";
                // " at the end, so their order here is the order the reader sees.
                var criteria = new List<string>();
                var lines = new List<string>();

                // Report Type
                if (this.IncludeDetail)
                {
                    lines.Add(GenericProductSubstitutionReportParametersDataContractRes.Detailed);
                }

                if (this.IncludePharmacySummary)
                {
                    lines.Add(GenericProductSubstitutionReportParametersDataContractRes.PharmacySummary);
                }

                // The report type entry reflects only the flags as the user checked them, not the
                // both-when-neither rule in GetParametersReports. When neither is checked, no
                // report type text appears even though both sections are produced.
                if (lines.Count > 0)
                {
                    criteria.Add(string.Format(
                                    CultureInfo.CurrentCulture,
                                    "{0}: {1}",
                                    GenericProductSubstitutionReportParametersDataContractRes.ReportType,
                                    string.Join(", ", lines)));
                }

                // Products
                if (this.ProductUniqueIds != null && this.ProductUniqueIds.Any())
                {
                    // Product names are joined with the localized "or" word. The test looks at
                    // ProductUniqueIds but the text uses ProductNames, so the two arrays are
                    // expected to be filled together. The generics note is always appended to show
                    // that the filter covers generic substitutes.
                    var display = string.Join(" " + GenericProductSubstitutionReportParametersDataContractRes.Or + " ", this.ProductNames)
                                  + " (" + GenericProductSubstitutionReportParametersDataContractRes.IncludingGenerics + ")";

                    criteria.Add(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "{0}: {1}",
                            GenericProductSubstitutionReportParametersDataContractRes.Products,
                            display));
                }

                // AHFS
                if (this.AhfsClassesValues != null && this.AhfsClassesValues.Any())
                {
                    // AhfsClassesValues is a single string. The Any call on a string checks that
                    // it has at least one character, and the join over a one-element array returns
                    // that string unchanged, so the value is shown as given.
                    criteria.Add(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "{0}: {1}",
                            GlobalSsrsReportParametersDataContractRes.AhfsClasses,
                            string.Join(", ", new[] { this.AhfsClassesValues })));
                }

                // Third parties
                var thirdParties = new List<string>();

                if (this.IncludePrivateThirdParties)
                {
                    thirdParties.Add(GenericProductSubstitutionReportParametersDataContractRes.PrivateThirdParties);
                }

                if (this.IncludePublicThirdParties)
                {
                    thirdParties.Add(GenericProductSubstitutionReportParametersDataContractRes.PublicThirdParties);
                }

                if (this.IncludeNoInsurer)
                {
                    thirdParties.Add(GenericProductSubstitutionReportParametersDataContractRes.NoInsurer);
                }

                if (this.ThirdPartiesUniqueIds != null && this.ThirdPartiesUniqueIds.Any())
                {
                    // ThirdPartiesNames is already one string and is added as one entry. It is
                    // shown only when specific third party ids were chosen, alongside any of the
                    // private, public or no-insurer flags.
                    thirdParties.Add(this.ThirdPartiesNames);
                }

                // All insurer choices share one "third parties" entry, and it is left out entirely
                // when nothing is selected.
                if (thirdParties.Any())
                {
                    criteria.Add(string.Format(
                        CultureInfo.CurrentCulture,
                        "{0}: {1}",
                        GenericProductSubstitutionReportParametersDataContractRes.ThirdParties,
                        string.Join(", ", thirdParties)));
                }

                // Manufacturer
                if (!string.IsNullOrWhiteSpace(this.ManufacturerName))
                {
                    criteria.Add(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "{0}: {1}",
                            GenericProductSubstitutionReportParametersDataContractRes.ManufacturerName,
                            this.ManufacturerName));
                }

                // Best sellers
                if (this.TopBestSellers != null && this.TopBestSellers.HasValue)
                {
                    // The null test and HasValue check the same thing. Zero and negative values
                    // add nothing, so only a positive count shows up in the text. The resource
                    // string itself is the format, and the count is placed into it.
                    if (this.TopBestSellers.Value > 0)
                    {
                        criteria.Add(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                GenericProductSubstitutionReportParametersDataContractRes.TopBestSellers,
                                this.TopBestSellers.Value));
                    }
                }

                // Legal statuses
                if (this.LegalStatuses != null && this.LegalStatuses.Any())
                {
                    // How the statuses are worded is left to the shared helper. Both null and an
                    // empty array skip the entry.
                    criteria.Add(SsrsReportParametersDataContractExtensions.BuildLegalStatusesFilter(this.LegalStatuses));
                }

                // Prescription
                var prescription = new List<string>();

                if (this.IncludeRegular)
                {
                    prescription.Add(GlobalSsrsReportParametersDataContractRes.IncludeRegular);
                }

                if (this.IncludeCompound)
                {
                    prescription.Add(GlobalSsrsReportParametersDataContractRes.IncludeCompound);
                }

                if (this.IncludeOtc)
                {
                    prescription.Add(GlobalSsrsReportParametersDataContractRes.IncludeOtc);
                }

                // The prescription types are listed in the fixed order regular, compound, OTC,
                // whatever order the user checked them in.
                if (prescription.Count > 0)
                {
                    criteria.Add(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "{0}: {1}",
                            GlobalSsrsReportParametersDataContractRes.PrescriptionType,
                            string.Join(", ", prescription)));
                }

                // Filters
                var filters = new List<string>();

                if (this.IncludeInCompliancePack)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeInCompliancePack);
                }

                if (this.IncludeNotInCompliancePack)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludeNotInCompliancePack);
                }

                if (this.IncludePreparedAtPharmacy)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedAtPharmacy);
                }

                if (this.IncludePreparedExternally)
                {
                    filters.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedExternally);
                }

                // Compliance pack and preparation location flags share one "filters" entry.
                // Checking both sides of a pair lists both of them.
                if (filters.Count > 0)
                {
                    criteria.Add(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            "{0}: {1}",
                            GlobalSsrsReportParametersDataContractRes.Filters,
                            string.Join(", ", filters)));
                }

                // Unique original products
                if (this.ExcludeUniqueOriginalProducts)
                {
                    // The resource text is added bare, with no label prefix, because it reads as a
                    // complete statement.
                    criteria.Add(GenericProductSubstitutionReportParametersDataContractRes.ExcludeUniqueOriginalProducts);
                }

                // Group By
                criteria.Add(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "{0}: {1}",
                        GlobalSsrsReportParametersDataContractRes.GroupBy,
                        this.Breakdown.GetLocalizedText()));

                // Group by is always added last, so the result is never empty even when no filter
                // is set. A long result is cut to 300 characters only when it is sent as a
                // parameter.
                return string.Join("; ", criteria);
            }
        }
    }
}
