/*
 * Generates SSRS reports through a lazily created report repository and checks report parameter
 * contracts. Validation runs the data-annotation checks on the contract, then appends any results
 * from the overridable Validate. ValidateReportParameters throws a fault when the combined set is
 * not empty. GenerateReport fills in the culture, times the repository call, and posts a count
 * metric and a duration metric tagged with the tenant and the report resource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Ssrs;
using Infrastructure.Server.Common;
using Infrastructure.Server.Context;
using Infrastructure.Server.Helper.AnalyticData;
using Infrastructure.Server.Interface.Component;
using Infrastructure.Server.Interface.Repository;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Reporting.WebForms;

namespace Infrastructure.Server.Components
{
    /// <summary>
    /// It has no transaction delegate or user-context property, and GenerateReport does not
    /// validate, so callers run ValidateReportParameters first when they need it.
    /// </summary>
    public class SsrsReportComponentBase : ISsrsReportComponentBase, IComponent
    {
        private readonly Lazy<ISsrsReportRepository> _repository;
        private readonly ValidationHandler _validationHandler;

        public SsrsReportComponentBase(Func<ISsrsReportRepository> repositoryFactory)
        {
            _repository = new Lazy<ISsrsReportRepository>(repositoryFactory);
            _validationHandler = new ValidationHandler();
        }

        protected ISsrsReportRepository Repository => _repository.Value;

        #region Validation Methods

        protected virtual int LogValidation(ValidationResults results, string traceId)
        {
            return _validationHandler.LogValidation(results, traceId);
        }

        protected ValidationResults ValidateDataContract(SsrsReportParametersDataContract objToValidate)
        {
            var results = new ValidationResults();
            // A null contract yields an empty result set rather than an error.
            if (objToValidate != null)
            {
                var ctx = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
                var validationContext = new ValidationContext(objToValidate);
                // The final true makes TryValidateObject check every property attribute, not only
                // Required. Its bool return is ignored because failures are read from ctx.
                System.ComponentModel.DataAnnotations.Validator.TryValidateObject(objToValidate, validationContext, ctx, true);
                // Each annotation error becomes an Enterprise Library result carrying only the
                // message, with the other constructor arguments null.
                var validationResults = ctx
                    .Select(i => new Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult(i.ErrorMessage, null, null, null, null))
                    .ToArray();
                results.AddAllResults(validationResults);
            }

            return results;
        }

        public ValidationResults BaseValidate(SsrsReportParametersDataContract dataContract)
        {
            var results = ValidateDataContract(dataContract);

            // Validate is called even when the annotation checks have already failed or the
            // contract is null, so overrides must handle both cases.
            var secondResults = Validate(dataContract);


            if (secondResults != null && secondResults.Count > 0)
            {
                results.AddAllResults(secondResults);
            }

            return results;
        }

        /// <summary>
        /// This is the override point for rule checks that attributes cannot express; returning
        /// null or an empty set adds no errors.
        /// </summary>
        protected virtual ValidationResults Validate(SsrsReportParametersDataContract dataContract)
        {
            return null;
        }

        public void ValidateReportParameters(SsrsReportParametersDataContract baseDataContract)
        {
            var validationResults = BaseValidate(baseDataContract);

            // BaseValidate never returns null here, so Any decides the outcome. For example, one
            // annotation error plus two errors from Validate produce three results in a single
            // fault.
            if (validationResults != null && validationResults.Any())
            {
                throw FaultManager.GenerateFault(validationResults);
            }
        }

        #endregion

        public SsrsReportDataContract GenerateReport(LocalReport localReport, SsrsReportParametersDataContract reportDataContract, CultureInfo cultureInfo = null)
        {
            var sw = new Stopwatch();

            // An explicit culture wins; otherwise the current user's culture name is written onto
            // the contract before the repository sees it, replacing any culture already set.
            reportDataContract.Culture = cultureInfo != null ? cultureInfo.Name : GlobalContext.CurrentUserContext.Culture.Name;

            // Only the repository call is timed, so the culture lookup and the metric posting are
            // left out of the reported milliseconds.
            sw.Start();
            var reportResult = Repository.GenerateReport(localReport, reportDataContract);
            sw.Stop();

            // If the repository throws, neither metric is posted.
            DataAnalyticLogger.IncrementMetricCounter(AnalyticMetricType.ReportGenerationCount, AnalyticCategory.Reporting, new List<AnalyticTag> { new AnalyticTag(AnalyticTagType.TenantId, GlobalContext.CurrentTenant.Id.ToString()), new AnalyticTag(AnalyticTagType.ReportName, localReport.ReportEmbeddedResource) });
            DataAnalyticLogger.PostMetricData(AnalyticMetricType.ReportGenerationTime, sw.ElapsedMilliseconds.ToString(), AnalyticCategory.Reporting, new List<AnalyticTag> { new AnalyticTag(AnalyticTagType.TenantId, GlobalContext.CurrentTenant.Id.ToString()), new AnalyticTag(AnalyticTagType.ReportName, localReport.ReportEmbeddedResource) });

            return reportResult;
        }
    }
}
