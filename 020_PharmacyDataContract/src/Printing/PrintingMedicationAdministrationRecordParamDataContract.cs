/*
 * Carries the settings for printing a medication administration record chart: language, period,
 * start date, layout, signatures and display flags, along with the patient and prescriptions to
 * print. Its Clone produces an independent copy. The inherited overload first copies the shared
 * printing fields, and each field declared here is then assigned by hand. FullPatient and
 * FullPrescriptionServices are cloned rather than shared, and PageLayout gets a new array. A
 * property added to this class must also be added to Clone, or copies silently lose it.
 */
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingMedicationAdministrationRecordParamDataContract : PrintingParamDataContract
    {
        #region Properties

        [DataMember]
        public SoftwareLanguage Language { get; set; }

        /// <summary>
        /// NumberOfDays, NumberOfWeeks and NumberOfDaysPerPage are nullable shorts, so null stays
        /// distinct from zero, and Clone copies null through unchanged.
        /// </summary>
        [DataMember]
        public short? NumberOfDays { get; set; }

        [DataMember]
        public short? NumberOfWeeks { get; set; }

        [DataMember]
        public string Note { get; set; }

        /// <summary>
        /// Nullable, unlike the compliance pack StartDate, so a missing date is null rather than
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public MarChartFormat Format { get; set; }

        [DataMember]
        public MarChartPeriod Period { get; set; }

        /// <summary>
        /// Clone gives the copy a new list of cloned services rather than this list.
        /// </summary>
        [DataMember]
        public List<PrescriptionServiceDataContract> FullPrescriptionServices { get; set; }

        [DataMember]
        public bool PrintEmptyMarChart { get; set; }

        [DataMember]
        public bool PrintInfoPatient { get; set; }

        [DataMember]
        public bool EnterDosesOfDailyCalendar { get; set; }
        
        [DataMember]
        public string Signature1 { get; set; }

        [DataMember]
        public string Signature2 { get; set; }

        [DataMember]
        public string Signature3 { get; set; }

        [DataMember]
        public string Signature4 { get; set; }

        /// <summary>
        /// An array; Clone replaces it with a new array of the same elements, so swapping an entry
        /// in one object leaves the other alone.
        /// </summary>
        [DataMember]
        public PrintingMarChartPageLayout[] PageLayout { get; set; }

        [DataMember]
        public AdministrationType? AdministrationType { get; set; }

        [DataMember]
        public Guid? PrintingPreferenceUniqueId { get; set; }

        [DataMember] 
        public string PrintingPreferenceName { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }

        [DataMember]
        public bool GenerateMockDataForPreview { get; set; }

        [DataMember]
        public short? NumberOfDaysPerPage { get; set; }

        [DataMember]
        public bool UseAllSpaceForCalendarBoxes { get; set; }

        [DataMember]
        public bool DisplayDosesInHourBox { get; set; }

        [DataMember]
        public RxSortingOrder RxSorting { get; set; }

        [DataMember]
        public bool ManageSheetHole { get; set; }

        [DataMember]
        public bool ExcludeDeactivatedRx { get; set; }

        [DataMember]
        public bool PrintEmptyBoxesBasedOnAvailableSpace { get; set; }

        [DataMember]
        public bool DisplayLastDispenseDate { get; set; }

        [DataMember]
        public bool DisplayPrescriber { get; set; }

        [DataMember]
        public bool DisplayColumnOfInitialsInCalendar { get; set; }

        [DataMember]
        public bool DisplayPatientAddress { get; set; }

        [DataMember]
        public bool DisplayIndicationAfterSIG { get; set; }

        [DataMember]
        public EnumMiddleSecondNameFormat PatientMiddleSecondNameFormat { get; set; }

        #endregion

        /// <summary>
        /// Overrides the base Clone, so a call through a PrintingParamDataContract or ICloneable
        /// reference also returns this class with all its fields.
        /// </summary>
        public override object Clone()
        {
            // Because result is typed as this class, and this class has no Clone(T) overload of
            // its own, the call binds to
            // PrintingParamDataContract.Clone(PrintingParamDataContract). That overload copies Id,
            // UniqueId, TemplateType, Patient, the services and the merge fields.
            var result = new PrintingMedicationAdministrationRecordParamDataContract();
            Clone(result);
            result.Language = Language;
            result.NumberOfDays = NumberOfDays;
            result.NumberOfWeeks = NumberOfWeeks;
            result.Note = Note;
            result.StartDate = StartDate;
            result.Format = Format;
            result.Period = Period;
            // Here the copy gets its own patient object from FullPatient.Clone(), while null stays
            // null.
            result.FullPatient = FullPatient != null ? (PatientDataContract)FullPatient.Clone() : null;
            // Each service is replaced by the result of its Clone(), cast back, in a new list. A
            // null list stays null, and a null element throws NullReferenceException.
            result.FullPrescriptionServices = FullPrescriptionServices != null ? FullPrescriptionServices.Select(i => (PrescriptionServiceDataContract)i.Clone()).ToList() : null;
            result.PrintEmptyMarChart = PrintEmptyMarChart;
            result.PrintInfoPatient = PrintInfoPatient;
            result.Signature1 = Signature1;
            result.Signature2 = Signature2;
            result.Signature3 = Signature3;
            result.Signature4 = Signature4;
            // ToArray allocates a new array, so resizing or reassigning entries in the copy does
            // not touch the source array.
            result.PageLayout = PageLayout != null ? PageLayout.ToArray() : null;
            result.AdministrationType = AdministrationType;
            result.PrintingPreferenceUniqueId = PrintingPreferenceUniqueId;
            result.PrintingPreferenceName = PrintingPreferenceName;
            result.PrintPreview = PrintPreview;
            result.GenerateMockDataForPreview = GenerateMockDataForPreview;
            result.EnterDosesOfDailyCalendar = EnterDosesOfDailyCalendar;
            result.RxSorting = RxSorting;
            result.NumberOfDaysPerPage = NumberOfDaysPerPage;
            result.UseAllSpaceForCalendarBoxes = UseAllSpaceForCalendarBoxes;
            result.ManageSheetHole = ManageSheetHole;
            result.DisplayDosesInHourBox = DisplayDosesInHourBox;
            result.ExcludeDeactivatedRx = ExcludeDeactivatedRx;
            result.PrintEmptyBoxesBasedOnAvailableSpace = PrintEmptyBoxesBasedOnAvailableSpace;
            result.DisplayLastDispenseDate = DisplayLastDispenseDate;
            result.DisplayPrescriber = DisplayPrescriber;
            result.DisplayColumnOfInitialsInCalendar = DisplayColumnOfInitialsInCalendar;
            result.DisplayPatientAddress = DisplayPatientAddress;
            result.DisplayIndicationAfterSIG = DisplayIndicationAfterSIG;
            result.PatientMiddleSecondNameFormat = PatientMiddleSecondNameFormat;
            return result;
        }
    }
}
