/*
 * Holds the filters for the product statistical report and turns them into SSRS parameters and
 * criteria text. The report receives only the two criteria lines and, when dispense detail is off,
 * the compound grouping flag. Dates, ids and the other filters are carried as properties but are
 * not put in the parameter array. CriteriaLine1 renders the local date period. CriteriaLine2
 * assembles a semicolon-separated summary of every active filter from the display names and flags.
 * The constructor starts with empty arrays and all five preparation and packaging flags on, so an
 * untouched instance reports both preparation kinds and all three packaging options.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    public class ProductStatisticalReportParametersDataContract : SsrsReportParametersDataContract
    {
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string CoumpoundGroupingParameterName = "CoumpoundGrouping";
        /// <summary>
        /// The non-null empty arrays keep CriteriaLine2 from adding legal status or prescription
        /// type text by default. The true flags mean the packaging part lists all three options
        /// unless a caller clears them.
        /// </summary>
        public ProductStatisticalReportParametersDataContract()
        {
            LegalStatuses = new LegalStatusDataContract[0];
            PrescriptionTypes = new PrescriptionType[0];
            PreparedAtPharmacy = true;
            PreparedExternally = true;
            IncludeNotInCompliancePack = true;
            IncludeInCompliancePack = true;
            IncludeInSpecializedPackaging = true;
        }

        /// <summary>
        /// CriteriaLine2 goes through the inherited Take with a limit of 300, while CriteriaLine1
        /// is sent as it is. CoumpoundGrouping is added only when ShowDispensesDetail is false.
        /// With detail on the array has two entries, otherwise three, and the flag is written as
        /// the literal "True" or "False".
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            var list = new List<ParameterValue>();
            list.Add(new ParameterValue
            {
                Name = CriteriaLine1ParameterName,
                Value = CriteriaLine1
            });
            list.Add(new ParameterValue
            {
                Name = CriteriaLine2ParameterName,
                Value = Take(CriteriaLine2, 300)
            });
            if (!ShowDispensesDetail)
            {
                list.Add(new ParameterValue
                {
                    Name = CoumpoundGroupingParameterName,
                    Value = CompoundGrouping ? "True" : "False"
                });
            }
            return list.ToArray();
        }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "PrescriptionType")]
        public PrescriptionType[] PrescriptionTypes { get; set; }

        /// <summary>
        /// Validated as required, UTC kind, by DateRange, and as a start date with a 731-day
        /// MaxDayRange. The criteria period, however, is drawn from StartDateLocal.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate", MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Local counterparts of the validated dates. Only CriteriaLine1 reads them, and nothing in
        /// this class keeps them in step with StartDate and EndDate.
        /// </summary>
        [DataMember]
        public DateTime StartDateLocal { get; set; }

        [DataMember]
        public DateTime EndDateLocal { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// CriteriaLine2 never reads the id and value strings. It shows the matching name or
        /// information properties, which the caller must fill for the text to mention them.
        /// </summary>
        [DataMember]
        public string ProductsUniqueIds { get; set; }

        [DataMember]
        public string AhfsClassesValues { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "CompoundGrouping")]
        public bool CompoundGrouping { get; set; }

        [DataMember]
        public string SupplierUniqueId { get; set; }

        /// <summary>
        /// Unlike the id beside it, this name property and the other display names carry no
        /// DataMember attribute.
        /// </summary>
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Supplier")]
        public string SupplierName { get; set; }

        [DataMember]
        public string ManufacturerUniqueId { get; set; }

        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "Manufacturer")]
        public string ManufacturerName { get; set; }

        [DataMember]
        public string PrescriberUniqueId { get; set; }

        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "Prescriber")]
        public string PrescriberName { get; set; }

        public string SelectedProductsInformation { get; set; }

        [DataMember]
        public string Dins { get; set; }

        public string SelectedAhfsInformation { get; set; }

        /// <summary>
        /// A null, zero or negative value leaves the top-seller text out of CriteriaLine2. Only
        /// positive counts are shown.
        /// </summary>
        [DataMember]
        public int? TopBestSellers { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "PreparedAtPharmacy")]
        public bool PreparedAtPharmacy { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "PreparedExternally")]
        public bool PreparedExternally { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "NotInCompliancePack")]
        public bool IncludeNotInCompliancePack { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "InCompliancePack")]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "InSpecializedPackaging")]
        public bool IncludeInSpecializedPackaging { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductStatisticalReportParametersDataContractRes), Name = "ShowDispensesDetail")]
        public bool ShowDispensesDetail { get; set; }

        /// <summary>
        /// The lines are separated by Environment.NewLine. Here CriteriaLine2 is not passed through
        /// Take, so it can be longer than the report parameter version.
        /// </summary>
        public override string Criteria
        {
            get
            {
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        public string CriteriaLine1
        {
            get
            {
                return StartDateLocal.BuildPeriodFromToFilter(EndDateLocal);
            }
        }

        /// <summary>
        /// Builds one piece per active filter and joins them with "; ". Even with every text empty
        /// and every flag off, the result still holds the two preparation labels, because both are
        /// forced in when both preparation flags are false.
        /// </summary>
        public string CriteriaLine2
        {
            get
            {
                var output = new List<string>();

                if (!string.IsNullOrEmpty(PrescriberName))
                {
                    output.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Prescriber, PrescriberName));
                }

                if (!string.IsNullOrEmpty(ManufacturerName))
                {
                    output.Add(string.Format("{0}: {1}", ProductStatisticalReportParametersDataContractRes.Manufacturer, ManufacturerName));
                }

                if (!string.IsNullOrEmpty(SupplierName))
                {
                    output.Add(string.Format("{0}: {1}", ProductStatisticalReportParametersDataContractRes.Supplier, SupplierName));
                }

                if (!string.IsNullOrEmpty(SelectedProductsInformation))
                {
                    output.Add(string.Format("{0}: {1}", ProductStatisticalReportParametersDataContractRes.Product, SelectedProductsInformation));
                }

                if (!string.IsNullOrEmpty(SelectedAhfsInformation))
                {
                    output.Add(string.Format("{0}: {1}", ProductStatisticalReportParametersDataContractRes.AhfsClasses, SelectedAhfsInformation));
                }

                // Null and empty arrays are both skipped. Otherwise the extension methods format
                // the whole list, the prescription types with an argument of 4.
                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    output.Add(LegalStatuses.BuildLegalStatusesFilter());
                }

                if (PrescriptionTypes != null && PrescriptionTypes.Any())
                {
                    output.Add(PrescriptionTypes.BuildPrescriptionTypesFilter(4));
                }

                // When both preparation flags are false, the text lists both options, just as when
                // both are true. Only exactly one true flag narrows it to a single label.
                if (PreparedAtPharmacy || (!PreparedAtPharmacy && !PreparedExternally))
                {
                    output.Add(ProductStatisticalReportParametersDataContractRes.PreparedAtPharmacy);
                }

                if (PreparedExternally || (!PreparedAtPharmacy && !PreparedExternally))
                {
                    output.Add(ProductStatisticalReportParametersDataContractRes.PreparedExternally);
                }

                // The packaging part appears only when at least one of the three flags is set. For
                // example, NotInCompliancePack and InSpecializedPackaging on give
                // "<CompliancePackFilter> <NotInCompliancePack>, <InSpecializedPackaging>", with
                // the resource texts in brackets.
                if (IncludeNotInCompliancePack || IncludeInCompliancePack || IncludeInSpecializedPackaging)
                {
                    var value = new List<string>();

                    if (IncludeNotInCompliancePack)
                    {
                        value.Add(ProductStatisticalReportParametersDataContractRes.NotInCompliancePack);
                    }

                    if (IncludeInCompliancePack)
                    {
                        value.Add(ProductStatisticalReportParametersDataContractRes.InCompliancePack);
                    }

                    if (IncludeInSpecializedPackaging)
                    {
                        value.Add(ProductStatisticalReportParametersDataContractRes.InSpecializedPackaging);
                    }

                    output.Add(string.Format("{0} {1}", ProductStatisticalReportParametersDataContractRes.CompliancePackFilter, string.Join(", ", value)));
                }

                if (CompoundGrouping)
                {
                    output.Add(ProductStatisticalReportParametersDataContractRes.CompoundGrouping);
                }

                if (ShowDispensesDetail)
                {
                    output.Add(ProductStatisticalReportParametersDataContractRes.ShowDispensesDetail);
                }

                // The resource is used as a format string with the count as its only argument. A
                // value of 25 fills its first placeholder with 25.
                if(TopBestSellers.HasValue)
                {
                    if(TopBestSellers.Value > 0)
                    {
                        output.Add(string.Format(ProductStatisticalReportParametersDataContractRes.TopBestSellers, TopBestSellers.Value));
                    }
                }

                return string.Join("; ", output);
            }
        }
    }
}
