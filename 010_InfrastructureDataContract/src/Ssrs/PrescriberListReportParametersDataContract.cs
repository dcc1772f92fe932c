/*
 * Collects the inputs for a prescriber list report and converts them into SSRS parameters and a
 * two-line criteria text. The inputs are a date range, prescriber keys, legal statuses,
 * prescription types, and a display string of prescriber names. GetParametersReports sends four
 * named values. The dates are formatted with the base class's SsrsDateFormat in the invariant
 * culture. The first criteria line is the period text, and the second is the filter text passed
 * through Take with a limit of 300. Prescribers is serialized, but it is not one of the report
 * parameters built here. HealthProfessionalNames is not a data member, so it only feeds the
 * criteria text.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Validator;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Parameters to generate Prescriber List report.
    /// </summary>
    [DataContract]
    public class PrescriberListReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// These names must match the report's declared parameters, because SSRS binds parameter
        /// values by name.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrescriberListReportParametersDataContract()
        {
            // Starting with empty arrays lets CriteriaLine2 skip these filters.
            // DataContractSerializer does not run constructors, though, so after deserialization
            // or an explicit assignment they may be null; CriteriaLine2 checks for that.
            LegalStatuses = new LegalStatusDataContract[]{};
            PrescriptionTypes = new PrescriptionType[]{};
        }

        /// <summary>
        /// Gets a list with the report parameters.
        /// </summary>
        /// <returns>A list with all report parameters.</returns>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>
            {
                new ParameterValue
                {
                    // Both dates use the invariant culture, so the text sent does not change with
                    // the server's current culture.
                    Name = StartDateParameterName,
                    Value = StartDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
                },
                new ParameterValue
                {
                    Name = EndDateParameterName,
                    Value = EndDate.ToString(SsrsDateFormat, CultureInfo.InvariantCulture)
                },
                new ParameterValue
                {
                    Name = CriteriaLine1ParameterName,
                    Value = CriteriaLine1
                },
                new ParameterValue
                {
                    Name = CriteriaLine2ParameterName,
                    Value = Take(CriteriaLine2, 300)
                }
            }.ToArray();
        }

        /// <summary>
        /// Sets default filter values.
        /// </summary>
        public void SetDefaultFilters()
        {
            // Replaces PrescriptionTypes with five types. LegalStatuses and the dates are left
            // unchanged.
            this.PrescriptionTypes = new[]
            {
                PrescriptionType.Regular, PrescriptionType.Compound, PrescriptionType.OverTheCounter,
                PrescriptionType.AdministrativeRx, PrescriptionType.ClinicalService
            };
        }

        /// <summary>
        /// Start date.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "StartDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidStartDate")]
        [StartDate(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "StartDateGreaterThanEndDate",
            MaxDayRange = 731)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// End date.
        /// </summary>
        [DataMember]
        [Required(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "EndDateRequired")]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "EndDate")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(GlobalSsrsReportParametersDataContractRes), ErrorMessageResourceName = "InvalidEndDate")]
        [EndDate]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Health professional keys.
        /// </summary>
        [DataMember]
        public Guid[] Prescribers { get; set; }

        /// <summary>
        /// Gets or sets the legal statuses.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "LegalStatuses")]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// Gets or sets the prescription types.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "PrescriptionType")]
        public PrescriptionType[] PrescriptionTypes { get; set; }

        /// <summary>
        /// User profile professional show on screen.
        /// </summary>
        public String HealthProfessionalNames { get; set; }

        /// <summary>
        /// Criteria used to generate the report.
        /// </summary>
        public override String Criteria
        {
            get
            {
                // Uses System.Environment.NewLine, while the patient justification report joins with
                // "\n".
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        /// <summary>
        /// Criteria line 1.
        /// </summary>
        private String CriteriaLine1
        {
            get
            {
                // Builds the period text from the two dates by delegating to
                // BuildPeriodFromToFilter.
                return this.BuildPeriodFromToFilter(StartDate, EndDate);
            }
        }

        /// <summary>
        /// Criteria line 2.
        /// </summary>
        private String CriteriaLine2
        {
            get
            {
                // Each filter adds its entry only when it has content. If none do, the joined
                // result is an empty string.
                List<String> criteriaLine2 = new List<String>();
            
                // The check covers both null and empty, so either one leaves out the
                // prescription-type entry.
                if (PrescriptionTypes != null && PrescriptionTypes.Any())
                {
                    criteriaLine2.Add(this.BuildPrescriptionTypesFilter(PrescriptionTypes));
                }

                if (LegalStatuses != null && LegalStatuses.Any())
                {
                    criteriaLine2.Add(this.BuildLegalStatusesFilter(LegalStatuses));
                }

                // Null, empty or whitespace-only names add no Prescribers entry.
                if(!String.IsNullOrWhiteSpace(HealthProfessionalNames))
                {
                    criteriaLine2.Add(String.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Prescribers, HealthProfessionalNames));
                }

                // Example: with prescription types set, no legal statuses, and names set, the
                // result is the types text, then "; ", then the Prescribers label, a colon and the
                // names.
                return String.Join("; ", criteriaLine2);
            }
        }
    }
}
