using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;

namespace Infrastructure.DataContract.Ssrs
{
    /// <summary>
    /// Builds the criteria lines printed on the reports, in the current UI language: the period,
    /// and filters written as "Label: value, value".
    /// </summary>
    public static class SsrsReportParametersDataContractExtensions
    {
        private const string ValueSeparator = ", ";

        #region Period

        /// <summary>
        /// "from {start} to {end}" with short dates; a missing date leaves its part out, so no date
        /// at all gives an empty string.
        /// </summary>
        public static string BuildPeriodFromToFilter(this DateTime? startDate, DateTime? endDate)
        {
            var parts = new List<string>();
            if (startDate.HasValue)
            {
                parts.Add(string.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.From, startDate.Value.ToShortDateString()));
            }

            if (endDate.HasValue)
            {
                parts.Add(string.Format("{0} {1}", GlobalSsrsReportParametersDataContractRes.To, endDate.Value.ToShortDateString()));
            }

            return string.Join(" ", parts);
        }

        public static string BuildPeriodFromToFilter(this DateTime startDate, DateTime endDate)
        {
            return BuildPeriodFromToFilter((DateTime?)startDate, (DateTime?)endDate);
        }

        public static string BuildPeriodFromToFilter(this SsrsReportParametersDataContract reportParameters, DateTime? startDate, DateTime? endDate)
        {
            return BuildPeriodFromToFilter(startDate, endDate);
        }

        #endregion

        #region Legal statuses

        public static string BuildLegalStatusesFilter(this LegalStatusDataContract[] legalStatuses)
        {
            return BuildFilter(GlobalSsrsReportParametersDataContractRes.LegalStatuses,
                               legalStatuses?.Where(l => l != null).Select(l => l.Description == null ? string.Empty : l.Description.Current));
        }

        public static string BuildLegalStatusesFilter(this StandardLegalStatus[] legalStatuses)
        {
            return BuildFilter(GlobalSsrsReportParametersDataContractRes.LegalStatuses, legalStatuses?.Select(l => l.GetLocalizedText()));
        }

        public static string BuildLegalStatusesFilter(this SsrsReportParametersDataContract reportParameters, LegalStatusDataContract[] legalStatuses)
        {
            return BuildLegalStatusesFilter(legalStatuses);
        }

        public static string BuildLegalStatusesFilter(this SsrsReportParametersDataContract reportParameters, StandardLegalStatus[] legalStatuses)
        {
            return BuildLegalStatusesFilter(legalStatuses);
        }

        #endregion

        #region Prescription types

        /// <summary>
        /// When allTypesCount is given and at least that many types are chosen, the value is "All"
        /// instead of the list.
        /// </summary>
        public static string BuildPrescriptionTypesFilter(this PrescriptionType[] prescriptionTypes, int? allTypesCount = null)
        {
            if (prescriptionTypes != null && allTypesCount.HasValue && prescriptionTypes.Distinct().Count() >= allTypesCount.Value)
            {
                return BuildFilter(GlobalSsrsReportParametersDataContractRes.PrescriptionType, new[] { GlobalSsrsReportParametersDataContractRes.All });
            }

            return BuildFilter(GlobalSsrsReportParametersDataContractRes.PrescriptionType, prescriptionTypes?.Select(p => p.GetLocalizedText()));
        }

        /// <summary>
        /// The four prescription kinds of the sales reports; all four give "All".
        /// </summary>
        public static string BuildPrescriptionTypesFilter(bool includeRegular, bool includeCompound, bool includeOtc, bool includeAdministrativeService)
        {
            var prescriptionTypes = new List<PrescriptionType>();
            if (includeRegular)
            {
                prescriptionTypes.Add(PrescriptionType.Regular);
            }

            if (includeCompound)
            {
                prescriptionTypes.Add(PrescriptionType.Compound);
            }

            if (includeOtc)
            {
                prescriptionTypes.Add(PrescriptionType.OverTheCounter);
            }

            if (includeAdministrativeService)
            {
                prescriptionTypes.Add(PrescriptionType.AdministrativeRx);
            }

            return BuildPrescriptionTypesFilter(prescriptionTypes.ToArray(), 4);
        }

        public static string BuildPrescriptionTypesFilter(this SsrsReportParametersDataContract reportParameters, bool includeRegular, bool includeCompound, bool includeOtc, bool includeAdministrativeService)
        {
            return BuildPrescriptionTypesFilter(includeRegular, includeCompound, includeOtc, includeAdministrativeService);
        }

        public static string BuildPrescriptionTypesFilter(this SsrsReportParametersDataContract reportParameters, PrescriptionType[] prescriptionTypes)
        {
            return BuildPrescriptionTypesFilter(prescriptionTypes);
        }

        #endregion

        #region Other filters

        public static string BuildDaysOfWeeksFilter(this EnumDayOfWeek[] daysOfWeek)
        {
            return BuildFilter(GlobalSsrsReportParametersDataContractRes.WeekDays, daysOfWeek?.Select(d => d.GetLocalizedText()));
        }

        public static string BuildProfessionalServiceTypeFilter(this ProfessionalServicesReportServiceType[] serviceTypes)
        {
            return BuildFilter(GlobalSsrsReportParametersDataContractRes.ServiceType, serviceTypes?.Select(s => s.GetLocalizedText()));
        }

        public static string BuildTaskItemStatusesFilter(this TaskItemStatus[] statuses)
        {
            return BuildFilter(GlobalSsrsReportParametersDataContractRes.Status, statuses?.Select(s => s.GetLocalizedText()));
        }

        /// <summary>
        /// The follow-up types, without a label.
        /// </summary>
        public static string BuildFollowUpTypesFilter(this FollowUpType[] followUpTypes)
        {
            return followUpTypes == null ? string.Empty : string.Join(ValueSeparator, followUpTypes.Select(f => f.GetLocalizedText()));
        }

        #endregion

        /// <summary>
        /// "Label: value, value"; no values gives an empty string.
        /// </summary>
        private static string BuildFilter(string label, IEnumerable<string> values)
        {
            var texts = values?.Where(v => !string.IsNullOrEmpty(v)).ToList();
            if (texts == null || texts.Count == 0)
            {
                return string.Empty;
            }

            return string.Format("{0}: {1}", label, string.Join(ValueSeparator, texts));
        }
    }
}
