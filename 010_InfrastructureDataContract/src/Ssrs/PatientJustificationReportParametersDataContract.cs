/*
 * Holds the filter choices for a report with two sections, pillbox and chronic service, and turns
 * them into localized text for SSRS. Each section has its own order-by value, four state toggles
 * (active, expired, re-evaluate, stopped) and a management-days count. GetParametersReports sends
 * two named parameters: the state text built by BuildCriteria, passed through the base class's
 * Take with a limit of 300, and the OrderedByLabel text. Criteria joins the same two texts for
 * display. Both builders read the same properties and rebuild their text on every access, so no
 * call order is needed.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Microsoft.Reporting.WebForms.Internal.Soap.ReportingServices2005.Execution;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Parameters to generate the Patient Justification report.
    /// </summary>
    [DataContract]
    public class PatientJustificationReportParametersDataContract : SsrsReportParametersDataContract
    {
        /// <summary>
        /// SSRS matches parameter values to report parameters by name, so these strings must equal
        /// the parameter names declared in the report definition.
        /// </summary>
        private const string CriteriaParameterName = "Criteria";
        private const string OrderedByParameterName = "OrderedByLabel";

        /// <summary>
        /// Gets parameters to SSRS Report.
        /// </summary>
        public override ParameterValue[] GetParametersReports()
        {
            return new List<ParameterValue>
            {
                new ParameterValue
                {
                    // Criteria goes through Take with a limit of 300, but OrderedByLabel is sent
                    // as built.
                    Name = CriteriaParameterName,
                    Value = Take(BuildCriteria, 300)
                },
                new ParameterValue
                {
                    Name = OrderedByParameterName,
                    Value = OrderedByLabel
                }
            }.ToArray();
        }

        /// <summary>
        /// The justification pillbox report order By.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "OrderBy")]
        public PatientJustificationReportOrderBy PillboxOrderBy { get; set; }

        /// <summary>
        /// The justification pillbox report select Active filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeActive")]
        public bool PillboxIncludeActive { get; set; }

        /// <summary>
        /// The justification pillbox report select Expired filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeExpired")]
        public bool PillboxIncludeExpired { get; set; }

        /// <summary>
        /// The justification pillbox report select needs to Re-Evaluate filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeReEvaluate")]
        public bool PillboxIncludeReEvaluate { get; set; }

        /// <summary>
        /// The justification pillbox report select Stopped filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeStopped")]
        public bool PillboxIncludeStopped { get; set; }

        /// <summary>
        /// Days to management Re-Evaluate the justification pillbox report filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "ManagementDays")]
        [Range(typeof(Int32), "0", "365", ErrorMessageResourceName = "ManagementDaysValidation", ErrorMessageResourceType = typeof(PatientJustificationReportParametersRes))]
        public Int32 PillboxManagementDays { get; set; }

        /// <summary>
        /// The justification chronic service report order By.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "OrderBy")]
        public PatientJustificationReportOrderBy ChronicServiceOrderBy { get; set; }

        /// <summary>
        /// The justification chronic service report select Active filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeActive")]
        public bool ChronicServiceIncludeActive { get; set; }

        /// <summary>
        /// The justification chronic service report select Expired filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeExpired")]
        public bool ChronicServiceIncludeExpired { get; set; }

        /// <summary>
        /// The justification chronic service report select needs to Re-Evaluate filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeReEvaluate")]
        public bool ChronicServiceIncludeReEvaluate { get; set; }

        /// <summary>
        /// The justification chronic service report select Stopped filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "IncludeStopped")]
        public bool ChronicServiceIncludeStopped { get; set; }

        /// <summary>
        /// Days to management Re-Evaluate the justification chronic service report filter.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(PatientJustificationReportParametersRes), Name = "ManagementDays")]
        [Range(typeof(Int32), "0", "365", ErrorMessageResourceName = "ManagementDaysValidation", ErrorMessageResourceType = typeof(PatientJustificationReportParametersRes))]
        public Int32 ChronicServiceManagementDays { get; set; }

        /// <summary>
        /// Criteria used to generate the report.
        /// </summary>
        public override String Criteria
        {
            get
            {
                // The order-by text comes first and the state text second, joined by "\n". Unlike
                // the report parameter, this text is not passed through Take. When no toggle is
                // set, BuildCriteria is empty, so the result ends with the newline.
                return OrderedByLabel + "\n" + BuildCriteria;
            }
        }

        /// <summary>
        /// Criteria used to generate the report.
        /// </summary>
        private String BuildCriteria
        {
            get
            {
                // Stays empty when no toggle is set, so the report then receives an empty Criteria
                // value.
                var criteria = String.Empty;

                // Checks every toggle of both sections, so a single enabled state in either
                // section is enough to produce the State prefix and its list.
                if (PillboxIncludeActive || PillboxIncludeExpired || PillboxIncludeReEvaluate || PillboxIncludeStopped ||
                    ChronicServiceIncludeActive || ChronicServiceIncludeExpired || ChronicServiceIncludeReEvaluate || ChronicServiceIncludeStopped)
                {
                    // Entries are added in a fixed order: the pillbox states first (active,
                    // expired, re-evaluate, stopped), then the chronic service states in that same
                    // order.
                    var state = new List<String>();

                    if (PillboxIncludeActive)
                    {
                        // StateString is formatted with the state label first and the section name
                        // second. OrderedByLabel passes its two arguments the other way round:
                        // section first, then order text.
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeActive, PatientJustificationReportParametersRes.Pillbox));
                    }

                    if (PillboxIncludeExpired)
                    {
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeExpired, PatientJustificationReportParametersRes.Pillbox));
                    }

                    if (PillboxIncludeReEvaluate)
                    {
                        // The ReEvaluate resource is formatted with the section's management days
                        // before it is embedded. For example, with 30 days that text is built from
                        // 30 and then placed in StateString with the Pillbox name. The Range
                        // attribute declares 0 to 365, but the value is formatted here as it
                        // stands.
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            String.Format(PatientJustificationReportParametersRes.ReEvaluate, PillboxManagementDays), PatientJustificationReportParametersRes.Pillbox));
                    }

                    if (PillboxIncludeStopped)
                    {
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeStopped, PatientJustificationReportParametersRes.Pillbox));
                    }

                    if (ChronicServiceIncludeActive)
                    {
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeActive, PatientJustificationReportParametersRes.ChronicService));
                    }

                    if (ChronicServiceIncludeExpired)
                    {
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeExpired, PatientJustificationReportParametersRes.ChronicService));
                    }

                    if (ChronicServiceIncludeReEvaluate)
                    {
                        // Uses ChronicServiceManagementDays, so each section's re-evaluate entry
                        // shows its own day count.
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            String.Format(PatientJustificationReportParametersRes.ReEvaluate, ChronicServiceManagementDays), PatientJustificationReportParametersRes.ChronicService));
                    }

                    if (ChronicServiceIncludeStopped)
                    {
                        state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.IncludeStopped, PatientJustificationReportParametersRes.ChronicService));
                    }

                    // Example: with only PillboxIncludeActive and ChronicServiceIncludeStopped
                    // set, the list holds two formatted entries, and the result is the State
                    // resource followed by those entries joined with ", ".
                    criteria += PatientJustificationReportParametersRes.State + String.Join(", ", state);
                }

                return criteria;
            }
        }

        /// <summary>
        /// Gets order by text.
        /// </summary>
        public String OrderedByLabel
        {
            get
            {
                // Only sections with at least one enabled state contribute an entry. The order-by
                // value of a section with no states set is left out.
                var state = new List<String>();

                if (PillboxIncludeActive || PillboxIncludeExpired || PillboxIncludeReEvaluate || PillboxIncludeStopped)
                {
                    // The enum value is turned into display text through EnumHelper's localized
                    // text lookup.
                    state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.Pillbox, EnumHelper<PatientJustificationReportOrderBy>.GetLocalizedText(PillboxOrderBy)));
                }

                if (ChronicServiceIncludeActive || ChronicServiceIncludeExpired || ChronicServiceIncludeReEvaluate || ChronicServiceIncludeStopped)
                {
                    state.Add(String.Format(PatientJustificationReportParametersRes.StateString,
                            PatientJustificationReportParametersRes.ChronicService, EnumHelper<PatientJustificationReportOrderBy>.GetLocalizedText(ChronicServiceOrderBy)));
                }

                // The OrderByLabel prefix is always returned. With no toggles set in either
                // section, the list is empty and the result is just that prefix.
                return PatientJustificationReportParametersRes.OrderByLabel + String.Join(", ", state);
            }
        }
    }
}
