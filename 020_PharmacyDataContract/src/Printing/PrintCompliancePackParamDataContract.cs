/*
 * Carries the settings for printing a compliance pack on top of the patient, service, copy and
 * merge fields inherited from PrintingParamDataContract. Every property is a DataMember, so the
 * whole set goes through DataContractSerializer, and PrintingParamDataContract lists this class as
 * a KnownType, so it can be sent where only the base type is declared. Copying takes two steps.
 * The parameterless Clone creates an empty instance, lets the base overload copy the shared
 * fields, and then runs this class's overload for the pack fields. Plain values are copied, while
 * FullPatient and FullPrescriptionServices end up shared between the copy and its source.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintCompliancePackParamDataContract : PrintingParamDataContract
    {
        #region Properties

        [DataMember]
        public Guid? PrintingPreferenceUniqueId { get; set; }

        [DataMember]
        public string PrintingPreferenceName { get; set; }

        [DataMember]
        public CompliancePackDocumentType DocumentType { get; set; }

        /// <summary>
        /// Not nullable, so an instance whose start date was never set holds DateTime.MinValue and
        /// sends it as a real date.
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// A short, so the count is capped at 32767; nothing in this class rejects zero or negative
        /// values.
        /// </summary>
        [DataMember]
        public short DaysCount { get; set; }

        [DataMember]
        public bool IncludePrn { get; set; }

        [DataMember]
        public RxSortingOrder RxSorting { get; set; }

        [DataMember]
        public CompliancePackRxLineSize RxLineSize { get; set; }

        [DataMember]
        public bool DisplayDin { get; set; }

        [DataMember]
        public bool DisplayRxNumber { get; set; }

        [DataMember]
        public bool DisplayGenericName { get; set; }

        [DataMember]
        public bool DisplayProductPicture { get; set; }

        [DataMember]
        public bool DisplayRemainingQty { get; set; }

        [DataMember]
        public bool DisplayQtyIssued { get; set; }

        [DataMember]
        public bool DisplayRxNumbering { get; set; }

        [DataMember]
        public bool DisplayPrescriber { get; set; }

        [DataMember]
        public CompliancePackScheduleInstruction ScheduleInstruction { get; set; }

        [DataMember]
        public bool DisplaySig { get; set; }

        [DataMember]
        public bool DisplayMedicationAppearance { get; set; }

        [DataMember]
        public bool DisplayIndication { get; set; }

        [DataMember]
        public CompliancePackCellFormat CellFormat { get; set; }

        [DataMember]
        public bool DisplayDate { get; set; }

        [DataMember]
        public CompliancePackMedicationList DisplayMedicationList { get; set; }

        [DataMember]
        public bool DisplayGroupInfo { get; set; }

        [DataMember]
        public bool DisplayDomedicBarcode { get; set; }

        [DataMember]
        public CompliancePackDrawing Drawing { get; set; }

        /// <summary>
        /// Nullable, so null stays distinct from the enum's default member, and Clone passes null
        /// through unchanged.
        /// </summary>
        [DataMember]
        public AdministrationType? AdministrationType { get; set; }

        [DataMember]
        public bool ValidatePaperType { get; set; }
  
        /// <summary>
        /// Clone copies this list by reference: after cloning, adding or removing a service in one
        /// object's list shows up in the other.
        /// </summary>
        [DataMember]
        public List<PrescriptionServiceDataContract> FullPrescriptionServices { get; set; }

        /// <summary>
        /// Like CellsDispositionType and JonesStartingPoint below, this is nullable, and Clone
        /// copies it as is, null included.
        /// </summary>
        [DataMember]
        public CompliancePackPrintingFormat? Format { get; set; }

        [DataMember]
        public CompliancePackCellsDispositionType? CellsDispositionType { get; set; }

        [DataMember]
        public int? JonesStartingPoint { get; set; }

        [DataMember]
        public bool IncludeDeferredRx { get; set; }

        [DataMember]
        public bool PrintPreparationSheet { get; set; }

        [DataMember]
        public bool PrintFollowUpSheet { get; set; }
        
        [DataMember]
        public bool GenerateMockDataForPreview { get; set; }

        [DataMember]
        public bool IsBasedOnRxDistributionMode { get; set; }
        
        [DataMember]
        public bool HighContrast { get; set; }
        
        [DataMember]
        public bool DisplayPatientBirthdate { get; set; }

        [DataMember]
        public CompliancePackDateFormat DateFormat { get; set; }
        
        [DataMember]
        public bool PrintEndDate { get; set; }

        [DataMember]
        public bool PrintCompliancePackNumber { get; set; }

        [DataMember]
        public EnumMiddleSecondNameFormat PatientMiddleSecondNameFormat { get; set; }

        [DataMember] 
        public bool DisplayRxNumberingColumn { get; set; }

        [DataMember] 
        public bool AlternateRowBackground { get; set; }

        #endregion

        /// <summary>
        /// Copies the pack-specific values onto dataContract, which must not be null, since the
        /// first assignment would throw NullReferenceException. Of the inherited fields it writes
        /// only FullPatient, IsManualPrinting and Patient. Id, UniqueId, TemplateType,
        /// PrescriptionServices, NumberOfCopies and the others are left alone, so a full copy also
        /// needs PrintingParamDataContract.Clone(PrintingParamDataContract), as the parameterless
        /// Clone does. A property added to this class stays out of every clone until a line is
        /// added here.
        /// </summary>
        public void Clone(PrintCompliancePackParamDataContract dataContract)
        {
            dataContract.PrintingPreferenceUniqueId = PrintingPreferenceUniqueId;
            dataContract.PrintingPreferenceName = PrintingPreferenceName;
            dataContract.DaysCount = DaysCount;
            dataContract.DocumentType = DocumentType;
            dataContract.StartDate = StartDate;
            dataContract.DisplayDate = DisplayDate;
            dataContract.IncludePrn = IncludePrn;
            dataContract.RxSorting = RxSorting;
            dataContract.RxLineSize = RxLineSize;
            dataContract.DisplayDin = DisplayDin;
            dataContract.DisplayRxNumber = DisplayRxNumber;
            dataContract.DisplayGenericName = DisplayGenericName;
            dataContract.DisplayProductPicture = DisplayProductPicture;
            dataContract.DisplayRemainingQty = DisplayRemainingQty;
            dataContract.DisplayQtyIssued = DisplayQtyIssued;
            dataContract.DisplayRxNumbering = DisplayRxNumbering;
            dataContract.DisplayPrescriber = DisplayPrescriber;
            dataContract.ScheduleInstruction = ScheduleInstruction;
            dataContract.DisplaySig = DisplaySig;
            dataContract.DisplayMedicationAppearance = DisplayMedicationAppearance;
            dataContract.DisplayIndication = DisplayIndication;
            dataContract.CellFormat = CellFormat;
            dataContract.DisplayMedicationList = DisplayMedicationList;
            dataContract.DisplayGroupInfo = DisplayGroupInfo;
            dataContract.DisplayDomedicBarcode = DisplayDomedicBarcode;
            dataContract.Drawing = Drawing;
            dataContract.AdministrationType = AdministrationType;
            dataContract.ValidatePaperType = ValidatePaperType;
            // A reference copy: both objects point at the same PatientDataContract. The Patient
            // line below goes through ToDataContractBase instead.
            dataContract.FullPatient = FullPatient;
            dataContract.FullPrescriptionServices = FullPrescriptionServices;
            dataContract.Format = Format;
            dataContract.CellsDispositionType = CellsDispositionType;
            dataContract.JonesStartingPoint = JonesStartingPoint;
            dataContract.IncludeDeferredRx = IncludeDeferredRx;
            dataContract.PrintPreparationSheet = PrintPreparationSheet;
            dataContract.PrintFollowUpSheet = PrintFollowUpSheet;
            dataContract.GenerateMockDataForPreview = GenerateMockDataForPreview;
            dataContract.IsBasedOnRxDistributionMode = IsBasedOnRxDistributionMode;
            dataContract.HighContrast = HighContrast;
            dataContract.DisplayPatientBirthdate = DisplayPatientBirthdate;
            dataContract.DateFormat = DateFormat;
            dataContract.PrintEndDate = PrintEndDate;
            dataContract.PrintCompliancePackNumber = PrintCompliancePackNumber;
            dataContract.IsManualPrinting = IsManualPrinting;
            // The null-conditional keeps a null Patient null instead of throwing; otherwise the
            // target gets whatever ToDataContractBase returns.
            dataContract.Patient = Patient?.ToDataContractBase();
            dataContract.PatientMiddleSecondNameFormat = PatientMiddleSecondNameFormat;
            dataContract.DisplayRxNumberingColumn = DisplayRxNumberingColumn;
            dataContract.AlternateRowBackground = AlternateRowBackground;
        }

        /// <summary>
        /// Returns object to satisfy ICloneable, so callers cast the result back. The base pass
        /// fills Id, UniqueId, TemplateType, the service lists, the image, copy and merge settings
        /// and ManagedIssues. The second call then binds to the overload above, because result's
        /// static type is this class, and it fills the pack fields.
        /// </summary>
        public override object Clone()
        {
            var result = new PrintCompliancePackParamDataContract();
            base.Clone(result);
            Clone(result);
            return result;
        }
    }
}
