/*
 * Bundles the options for producing a compliance pack from prescriptions. These cover the pack
 * type and print format, the period given by StartDate and DaysCount, the administration and cell
 * layout, whether deferred prescriptions are included, and the chosen print template.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionCompliancePackParametersDataContract
    {
        /// <summary>
        /// ValidatePaperType, Preview and IsModification are plain bools, so a message that omits
        /// them deserializes them as false.
        /// </summary>
        [DataMember]
        public bool ValidatePaperType { get; set; }

        [DataMember]
        public bool Preview { get; set; }

        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public CompliancePackType? CompliancePackType { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? CompliancePackPrintingFormat { get; set; }

        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public short? DaysCount { get; set; }

        [DataMember]
        public AdministrationType? AdministrationType { get; set; }

        [DataMember]
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }

        [DataMember]
        public int? JonesStartingPoint { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        public PrintCompliancePackParamDataContract SelectedTemplate { get; set; }
    }
}
