/*
 * Base of the report argument types that derive from it; ReportType and StartDate are nullable, so
 * an unset value reads as null rather than a default.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchGenerateReportNewParametersArgument
    {
        public bool Cancelled { get; set; }

        public bool KeepCurrentSelection { get; set; }

        public ReportType? ReportType { get; set; }

        public DateTime? StartDate { get; set; }
    }
}
