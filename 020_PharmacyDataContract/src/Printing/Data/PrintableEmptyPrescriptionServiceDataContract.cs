/*
 * Gives a printable prescription service with the same constructor and base behaviour as
 * PrintablePrescriptionServiceDataContract. It overrides only Clone, so that a copy keeps this
 * concrete type instead of becoming the base type. Clone deep-copies only the underlying
 * prescription through its own Clone. It passes the calendar definition, group, culture, time zone
 * and exact time spans across as the same references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Communication;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;
using Infrastructure.Common.Extension;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableEmptyPrescriptionServiceDataContract : PrintablePrescriptionServiceDataContract, ICloneable
    {
        public PrintableEmptyPrescriptionServiceDataContract(PrescriptionServiceDataContract prescriptionServiceDataContract, HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam, GroupDataContract @group, CultureInfo cultureInfo, TimeZoneInfo timeZone,
            bool patientHasInsurance, bool isHourOfAdministration,
            IEnumerable<TimeSpan> exactTimeSpans, bool isPreparation)
            : base(prescriptionServiceDataContract, hoaCalendarDefinition, displayDINOnPatientLabelParam, group, cultureInfo, timeZone, patientHasInsurance, isHourOfAdministration, exactTimeSpans, isPreparation)
        {
        }

        public override object Clone()
        {
            // A null PrescriptionServiceDataContract stays null through the null-conditional
            // Clone. The isPreparation argument is not stored; it is rebuilt from whether
            // PrintableHoaCalendarDataContract is a
            // PrintableHourOfAdministrationPreparationCalendarDataContract.
            return new PrintableEmptyPrescriptionServiceDataContract((PrescriptionServiceDataContract)this.PrescriptionServiceDataContract?.Clone(),
                this._hoaCalendarDefinition, this._displayDINOnPatientLabelParam, this._group, this.CultureInfo, this.TimeZone, this.PatientHasInsurance,
                this.IsHourOfAdministration, this.ExactTimeSpans, this.PrintableHoaCalendarDataContract is PrintableHourOfAdministrationPreparationCalendarDataContract);
        }
    }
}
