/*
 * Carries the options for printing compliance packs for a batch, added to the start date, patient
 * sort order and work date inherited from BatchPrintingParamDataContract. Only members marked
 * DataMember are written when the type is serialized with DataContractSerializer.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingCompliancePackParamDataContract : BatchPrintingParamDataContract
    {
        [DataMember]
        public virtual CompliancePackType TemplateType { get; set; }

        /// <summary>
        /// Nullable, so an unset format goes out as null. GroupCompliancePackPrintingFormat is a
        /// plain enum and so always holds some value.
        /// </summary>
        [DataMember]
        public CompliancePackPrintingFormat? Format { get; set; }

        [DataMember]
        public short DaysCount { get; set; }

        [DataMember]
        public StandardDispensingOption GroupDispensingOption { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat GroupCompliancePackPrintingFormat { get; set; }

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
