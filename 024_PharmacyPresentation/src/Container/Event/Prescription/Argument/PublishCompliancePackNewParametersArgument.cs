/*
 * Mutable set of compliance pack options: start date, day count, pack type, format, administration
 * type, cell layout, Jones starting point and chosen template. It also has flags for cancel,
 * preview, paper-type validation, keeping the selection and deferred Rx. Nullable members stay
 * null until chosen.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PublishCompliancePackNewParametersArgument
    {
        public bool Cancelled { get; set; }
        public DateTime? StartDate { get; set; }
        public short? DaysCount { get; set; }
        public CompliancePackType? Type { get; set; }
        public bool PreviewCompliancePack { get; set; }
        public bool ValidatePaperType { get; set; }
        public CompliancePackPrintingFormat? Format { get; set; }
        public AdministrationType? AdministrationType { get; set; }
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }
        public bool KeepCurrentSelection { get; set; }
        public int? JonesStartingPoint { get; set; }
        public bool IncludeDeferredRx { get; set; }
        public PrintCompliancePackParamDataContract SelectedTemplate { get; set; }
    }
}
