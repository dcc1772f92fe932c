/*
 * Extends the printable prescription service with a settable signature string, tagged for the
 * theoretical MAR report, and a PrintingMarChartPageLayout value. The constructor forwards every
 * argument unchanged to the base. Clone rebuilds an instance from the base's stored values and
 * then copies both added properties.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;
using System.Globalization;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableSignaturePrescriptionServiceDataContract : PrintablePrescriptionServiceDataContract, System.ICloneable
    {
        #region Constructors

        /// <summary>
        /// Adds no logic of its own; Signature and SignatureType stay at their defaults until a
        /// caller sets them.
        /// </summary>
        public PrintableSignaturePrescriptionServiceDataContract(
            PrescriptionServiceDataContract prescriptionServiceDataContract,
            HoaCalendarDefinitionDataContract hoaCalendarDefinition,
            bool displayDINOnPatientLabelParam,
            GroupDataContract group,
            CultureInfo cultureInfo,
            System.TimeZoneInfo timeZone,
            bool patientHasInsurance,
            bool isHourOfAdministration,
            IEnumerable<System.TimeSpan> exactTimeSpans,
            bool isPreparation
        )
            : base(prescriptionServiceDataContract, hoaCalendarDefinition, displayDINOnPatientLabelParam,
                group, cultureInfo, timeZone, patientHasInsurance, isHourOfAdministration, exactTimeSpans, isPreparation)
        {
        }

        #endregion Constructors

        #region Public properties

        [PrintingMetaData(PrintingMetaDataItem.TheoreticalMarReport_OServiceSignature)]
        public string Signature { get; set; }
        public Enum.PrintingMarChartPageLayout SignatureType { get; set; }
        #endregion Public properties

		#region Overriden

		/// <summary>
		/// The prescription service is cloned through its own Clone when present and passed as null
		/// otherwise. isPreparation is passed as true only when the current
		/// PrintableHoaCalendarDataContract is a
		/// PrintableHourOfAdministrationPreparationCalendarDataContract. Signature and
		/// SignatureType are then copied by the object initializer, and without that the clone
		/// would lose both values.
		/// </summary>
		public override object Clone()
        {
            var clone = new PrintableSignaturePrescriptionServiceDataContract(
                PrescriptionServiceDataContract != null ? (PrescriptionServiceDataContract)PrescriptionServiceDataContract.Clone() : null,
                _hoaCalendarDefinition,
                _displayDINOnPatientLabelParam,
                _group, CultureInfo, TimeZone, PatientHasInsurance, IsHourOfAdministration, ExactTimeSpans,
                PrintableHoaCalendarDataContract is PrintableHourOfAdministrationPreparationCalendarDataContract)
            {Signature = Signature, SignatureType = SignatureType};

            return clone;
        }

        #endregion Overriden
    }
}
