/*
 * Prism event whose shared instance holds the options chosen for preparing compliance pack sheets
 * and converts them into a printing parameter contract. Whatever is set on the instance remains
 * there for later readers until the next publisher overwrites it.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public class PublishCompliancePackPreparationNewParametersEvent : CompositePresentationEvent<PublishCompliancePackPreparationNewParametersEvent>
    {
        public bool Cancelled { get; set; }
        public AdministrationType? AdministrationType { get; set; }
        public CompliancePackCellsDispositionType CellsDispositionType {get; set; }
        public bool PrintPreview { get; set; }
        public bool PrintPreparationSheet { get; set; }
        public bool PrintFollowUpSheet { get; set; }
        public RxSortingOrder RxSorting { get; set; }
        /// <summary>
        /// If left unset, StartDate is DateTime.MinValue, and that value is what
        /// ToPrintingParameters copies.
        /// </summary>
        public DateTime StartDate { get; set; }
        public EnumMiddleSecondNameFormat PatientMiddleSecondNameFormat { get; set; }
        public bool DisplayRxNumberingColumn { get; set; }
        public bool AlternateRowBackground { get; set; }
        public List<PrescriptionServiceDataContract> FullPrescriptionServices { get; set; }

        /// <summary>The printing parameters of the sheets chosen; the printing screen adds the patient and the Rx.</summary>
        public PrintCompliancePackParamDataContract ToPrintingParameters()
        {
            // Builds a fresh contract with TemplateType fixed to Preparation and copies the
            // current sheet options into it. Cancelled, PrintPreview and FullPrescriptionServices
            // are not copied. A null AdministrationType is carried over as null.
            return new PrintCompliancePackParamDataContract
            {
                TemplateType = PrintingTemplateType.Preparation,
                StartDate = StartDate,
                AdministrationType = AdministrationType,
                CellsDispositionType = CellsDispositionType,
                RxSorting = RxSorting,
                PatientMiddleSecondNameFormat = PatientMiddleSecondNameFormat,
                DisplayRxNumberingColumn = DisplayRxNumberingColumn,
                AlternateRowBackground = AlternateRowBackground,
                PrintPreparationSheet = PrintPreparationSheet,
                PrintFollowUpSheet = PrintFollowUpSheet
            };
        }
    }
}
