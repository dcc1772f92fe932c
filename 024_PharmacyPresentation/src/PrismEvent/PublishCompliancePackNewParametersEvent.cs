using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// When Cancelled is true, the other values are not to be used.
    /// </summary>
    public class PublishCompliancePackNewParametersEvent : CompositePresentationEvent<PublishCompliancePackNewParametersEvent>
    {
        /// <summary>
        /// True if user cancelled the dialog 
        /// </summary>
        public bool Cancelled { get; set; }
        /// <summary>
        /// The nullable options stay null when the user did not choose them; subscribers need a
        /// fallback for each.
        /// </summary>
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// A number of days; short allows at most 32767.
        /// </summary>
        public short? DaysCount { get; set; }
        public CompliancePackType? Type { get; set; }
        public bool PreviewCompliancePack { get; set; }
        public bool ValidatePaperType { get; set; }
        public CompliancePackPrintingFormat? Format { get; set; }
        public AdministrationType? AdministrationType { get; set; }
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }
        /// <summary>
        /// Null when no Jones starting point was chosen.
        /// </summary>
        public int? JonesStartingPoint { get; set; }
        /// <summary>
        /// The template picked in the dialog; it may hold values that differ from the separate
        /// fields above.
        /// </summary>
        public PrintCompliancePackParamDataContract SelectedCompliancePackTemplate { get; set; }
        /// <summary>
        /// Holds the full prescription services so subscribers need not read them again.
        /// </summary>
        public List<PrescriptionServiceDataContract> FullPrescriptionServices { get; set; }

        /// <summary>
        /// The printing parameters of an answer with a start date and a days count: a copy of the template picked (the
        /// template itself stays as it is), else the format and layout chosen; the printing screen adds the patient and the Rx.
        /// </summary>
        public PrintCompliancePackParamDataContract ToPrintingParameters()
        {
            var parameters = SelectedCompliancePackTemplate?.Clone() as PrintCompliancePackParamDataContract ?? new PrintCompliancePackParamDataContract
            {
                Format = Format,
                AdministrationType = AdministrationType,
                CellsDispositionType = CellsDispositionType
            };
            parameters.TemplateType = PrintingTemplateType.CompliancePack;
            parameters.StartDate = StartDate.Value;
            parameters.DaysCount = DaysCount.Value;
            parameters.ValidatePaperType = ValidatePaperType;
            parameters.JonesStartingPoint = JonesStartingPoint;
            return parameters;
        }
    }
}
