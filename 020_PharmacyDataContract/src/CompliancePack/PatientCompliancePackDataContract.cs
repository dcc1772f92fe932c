/*
 * Serializable settings of a patient's compliance pack: the patient and printing preference as
 * DataContractBase references, printing format, name, administration type, cell disposition, day
 * count and several layout options, most of them nullable. It implements
 * IPatientCompliancePackComparable, as does
 * PatientCompliancePackVersionDetailSignatureDataContract, which carries DispensingCode,
 * PrintingFormat and PrintingPreference too.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackDataContract : DataContractBase, IPatientCompliancePackComparable
    {
        [DataMember]
        public DataContractBase Patient { get; set; }

        [DataMember]
        public Guid? DispensingCode { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public DataContractBase PrintingPreference { get; set; }

        [DataMember]
        public string CompliancePackName { get; set; }

        [DataMember]
        public AdministrationType? AdministrationType { get; set; }

        [DataMember]
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }

        [DataMember]
        public short? DaysCount { get; set; }

        [DataMember]
        public bool? ValidatePaperType { get; set; }

        [DataMember]
        public RxSortingOrder? RxSorting { get; set; }

        [DataMember]
        public EnumMiddleSecondNameFormat? PatientMiddleSecondNameFormat { get; set; }

        [DataMember]
        public bool? DisplayRxNumberingColumn { get; set; }

        [DataMember]
        public bool? AlternateRowBackground { get; set; }

        /// <summary>
        /// Kept as separate fields from AdministrationType and CellsDispositionType, so the
        /// preparation sheet values can differ from the pack's.
        /// </summary>
        [DataMember]
        public AdministrationType? PreparationSheetAdministrationType { get; set; }

        [DataMember]
        public CompliancePackCellsDispositionType? PreparationSheetCellsDispositionType { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so DataContractSerializer skips it and a deserialized
        /// instance has Services null until the receiving side fills it.
        /// </summary>
        public List<PrescriptionServiceDataContract> Services { get; set; }
    }
}
