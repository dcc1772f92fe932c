/*
 * Adds a free-text body and an assigned MAR chart page layout to a printable prescription service.
 * Both values are set after construction and carried over by Clone. Note that the constructor
 * takes the prescription as its fourth argument, while
 * PrintableEmptyPrescriptionServiceDataContract takes it first, even though both pass it to the
 * base in the same position.
 */
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Group;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableFreeTextPrescriptionServiceDataContract : PrintablePrescriptionServiceDataContract, ICloneable
    {
        public PrintableFreeTextPrescriptionServiceDataContract(HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam, GroupDataContract group, PrescriptionServiceDataContract prescriptionServiceDataContract,
            CultureInfo cultureInfo, TimeZoneInfo timeZone, bool patientHasInsurance, bool isHourOfAdministration,
            IEnumerable<TimeSpan> exactTimeSpans, bool isPreparation)
            : base(prescriptionServiceDataContract, hoaCalendarDefinition, displayDINOnPatientLabelParam, group, cultureInfo, timeZone, patientHasInsurance, isHourOfAdministration, exactTimeSpans, isPreparation)
        {
        }
        /// <summary>
        /// Exposed to templates under PrintingMetaDataItem.Text and null unless set. Nothing in
        /// this class fills it.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.Text)]
        public string Text { get; set; }

        /// <summary>
        /// Not tagged with PrintingMetaData, so templates do not read it through this class; it is
        /// only carried along and copied by Clone.
        /// </summary>
        public PrintingMarChartPageLayout AssignedPageLayout { get; set; }

        public override object Clone()
        {
            // Rebuilds the object with a cloned prescription and a preparation flag taken from the
            // runtime type of the calendar. The initializer then copies Text and
            // AssignedPageLayout, which the constructor does not set.
            return new PrintableFreeTextPrescriptionServiceDataContract(this._hoaCalendarDefinition, this._displayDINOnPatientLabelParam,
                this._group, (PrescriptionServiceDataContract)this.PrescriptionServiceDataContract?.Clone(),
                this.CultureInfo, this.TimeZone, this.PatientHasInsurance, this.IsHourOfAdministration,
                this.ExactTimeSpans, this.PrintableHoaCalendarDataContract is PrintableHourOfAdministrationPreparationCalendarDataContract)
            {
                Text = this.Text,
                AssignedPageLayout = this.AssignedPageLayout
            };
        }
    }
}
