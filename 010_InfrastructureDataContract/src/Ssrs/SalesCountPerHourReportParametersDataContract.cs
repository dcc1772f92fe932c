using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Enum.ReportGroups;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Ssrs;
using Infrastructure.DataContract.Resources.Ssrs.ReportGroups;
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
    /// Contrat de sauvegarde des paramètres pour les rapports de compteurs des ventes par heure.
    /// </summary>
    [DataContract]
    public class SalesCountPerHourReportParametersDataContract : SsrsReportParametersDataContract
    {
        #region MainGroup

        #region Properties

        /// <summary>
        /// Date de début pour la période du service.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesCountPerHourReportParametersDataContractRes), Name = "StartDateService")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(SalesCountPerHourReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidStartServiceDate")]
        [StartDate(GroupId = (int)SalesCountPerHourReportPanelGroup.MainGroup,
            ErrorMessageResourceName = "ServiceStartDateGreaterThanEndDate"
            , ErrorMessageResourceType = typeof(SalesCountPerHourReportParametersDataContractRes),
            MaxDayRange = 731)]
        public DateTime StartDateService { get; set; }

        /// <summary>
        /// Date de fin pour la période du service.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(SalesCountPerHourReportParametersDataContractRes), Name = "EndDateService")]
        [DataType(DataType.Date)]
        [UtcDateValidator]
        [DateRange(ErrorMessageResourceType = typeof(SalesCountPerHourReportParametersDataContractRes),
            ErrorMessageResourceName = "InvalidEndServiceDate")]
        [Validator.EndDate(GroupId = (int)SalesCountPerHourReportPanelGroup.MainGroup)]
        public DateTime EndDateService { get; set; }

        /// <summary>
        /// Activer la ventilation par journée ?
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "BreakdownByDays")]
        public bool BreakdownByDays { get; set; }
        #endregion Properties

        #endregion MainGroup

        /// <summary>
        /// Constructeur
        /// </summary>
        public SalesCountPerHourReportParametersDataContract()
        {
            // The empty filter arrays mean "no restriction shown" in the criteria. Null arrays
            // from deserialization are handled by the checks in CriteriaLine2.
            DaysOfWeeksFilter = new EnumDayOfWeek[0];
            PrescriptionTypesFilter = new PrescriptionType[0];
        }

        #region FiltersGroup

        #region Constantes
        /// <summary>
        /// These names have to match the report's parameters exactly. GroupTitle is sent on every
        /// call, including when SecondaryBreakdown is None.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";
        private const string CriteriaLine1ParameterName = "CriteriaLine1";
        private const string CriteriaLine2ParameterName = "CriteriaLine2";
        private const string GroupTitleParameterName = "GroupTitle";
        #endregion Constantes

        #region Methods

        /// <summary>
        /// Préparer les paramètres pour le rapport SSRS
        /// </summary>
        /// <returns></returns>
        public override ParameterValue[] GetParametersReports()
        {
            // Définir les valeurs des paramètres pour le rapport
            var parameters = new List<ParameterValue>
            {
                new ParameterValue { Name = StartDateParameterName, Value = StartDateService.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = EndDateParameterName, Value = EndDateService.ToString(SsrsDateFormat, CultureInfo.InvariantCulture) },
                new ParameterValue { Name = CriteriaLine1ParameterName, Value = CriteriaLine1 },
                new ParameterValue { Name = CriteriaLine2ParameterName, Value = Take(CriteriaLine2, 300) },
                new ParameterValue { Name = GroupTitleParameterName, Value = GroupTitle }
            };

            // The dates sent are the service dates formatted in the invariant culture. Only
            // CriteriaLine2 is cut to 300 characters; CriteriaLine1 and GroupTitle are sent whole.
            return parameters.ToArray();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Filtres des jours de la semaine à inclure.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "WeekDays")]
        public EnumDayOfWeek[] DaysOfWeeksFilter { get; set; }

        /// <summary>
        /// Type d'ordonnance à inclure
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "PrescriptionType")]
        public PrescriptionType[] PrescriptionTypesFilter { get; set; }

        /// <summary>
        /// Inclure les ordonnance dans et hors forfait ?
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeInCompliancePack")]
        public bool IncludeInCompliancePack { get; set; }

        /// <summary>
        /// Inclure les service hors forfait ?
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludeNotInCompliancePack")]
        public bool IncludeNotInCompliancePack { get; set; }

        /// <summary>
        /// Inclure les service préparé à la pharmacie?
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedAtPharmacy_Masculine")]
        public bool IncludePreparedAtPharmacy { get; set; }

        /// <summary>
        /// Inclure les service préparé hors de la pharmacie?
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "IncludePreparedExternally_Masculine")]
        public bool IncludePreparedExternally { get; set; }
        #endregion Properties

        #endregion FiltersGroup

        #region SecondaryBreakdownGroup

        #region Properties

        /// <summary>
        /// Critère de groupage des collections de rapport.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(GlobalSsrsReportParametersDataContractRes), Name = "GroupBy")]
        public SalesCountPerHourReportSecondaryBreakdown SecondaryBreakdown { get; set; }

        #endregion Properties
        #endregion SecondaryBreakdownGroup

        #region Critères

        /// <summary>
        /// Retourner la chaine de caractère pour les critères du rapport.
        /// </summary>
        public override string Criteria
        {
            get
            {
                // Criteria is built from the full lines, so it can hold more text than the
                // CriteriaLine2 parameter passed to the report.
                return CriteriaLine1 + System.Environment.NewLine + CriteriaLine2;
            }
        }

        /// <summary>
        /// Retourner la 1re ligne de critères du rapport.
        /// </summary>
        private string CriteriaLine1
        {
            get
            {
                // Créer la liste des critères de la page 1.
                List<string> line1FilterList = new List<string>();

                // Ajouter la période demandée.
                line1FilterList.Add(SsrsReportParametersDataContractExtensions.BuildPeriodFromToFilter(StartDateService, EndDateService));

                // Critère de groupage secondaire
                if (SecondaryBreakdown != SalesCountPerHourReportSecondaryBreakdown.None)
                {
                    // The grouping is described only when a secondary breakdown is chosen.
                    // GroupTitle itself is still sent as a parameter in every case.
                    line1FilterList.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.GroupBy, GroupTitle));
                }

                // Joindre avec des point-virgule les critères de la page 1.
                return string.Join("; ", line1FilterList);
            }
        }

        /// <summary>
        /// Retourner la 2e ligne de critères du rapport.
        /// </summary>
        private string CriteriaLine2
        {
            get
            {
                // Créer une liste des critères de la page 2.
                List<string> line2FilterList = new List<string>();

                // Ajouter la description des jours de la semaine à filtrer.
                if (DaysOfWeeksFilter != null && DaysOfWeeksFilter.Any())
                {
                    // The null check runs before Any() because Any() throws on null, and a
                    // deserialized instance can bring a null array.
                    line2FilterList.Add(SsrsReportParametersDataContractExtensions.BuildDaysOfWeeksFilter(DaysOfWeeksFilter));
                }

                // Ajouter la description des types d'ordonnance à filtrer.
                if (PrescriptionTypesFilter != null && PrescriptionTypesFilter.Any())
                {
                    line2FilterList.Add(SsrsReportParametersDataContractExtensions.BuildPrescriptionTypesFilter(PrescriptionTypesFilter));
                }

                // Ajouter la description des options d'inclusion à filtrer.
                List<string> includeFilterList = new List<string>();
                // The four inclusion flags are collected into one "Filters:" entry joined with
                // commas. For example, the first and third flags give "Filters: A, C".
                if (IncludeInCompliancePack)
                {
                    includeFilterList.Add(GlobalSsrsReportParametersDataContractRes.IncludeInCompliancePack);
                }
                if (IncludeNotInCompliancePack)
                {
                    includeFilterList.Add(GlobalSsrsReportParametersDataContractRes.IncludeNotInCompliancePack);
                }
                if (IncludePreparedAtPharmacy)
                {
                    includeFilterList.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedAtPharmacy_Masculine);
                }
                if (IncludePreparedExternally)
                {
                    includeFilterList.Add(GlobalSsrsReportParametersDataContractRes.IncludePreparedExternally_Masculine);
                }
                // When no flag is set the entry is left out completely, rather than showing a
                // "Filters:" label with nothing after it.
                if (includeFilterList.Count > 0)
                {
                    line2FilterList.Add(string.Format("{0}: {1}", GlobalSsrsReportParametersDataContractRes.Filters, string.Join(", ", includeFilterList)));
                }

                // Joindre avec des point-virgule les critères de la page 2.
                return string.Join("; ", line2FilterList);
            }
        }

        /// <summary>
        /// Retourner le description de l'option de regroupement sélectionnée
        /// </summary>
        private string GroupTitle
        {
            get
            {
                // A null second argument is passed to GetLocalizedText, and the same text is used
                // both for the criteria line and for the GroupTitle parameter.
                return EnumHelper<SalesCountPerHourReportSecondaryBreakdown>.GetLocalizedText(SecondaryBreakdown, null);
            }
        }

        #endregion Critères
    }
}
