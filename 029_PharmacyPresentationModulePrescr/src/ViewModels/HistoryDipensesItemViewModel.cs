/*
 * Presents one prescription history record for display. It builds an author line from several
 * optional fields and parses the stored compact timestamp strings into nullable dates.
 */
using Pharmacy.DataContract.DIS;
using System;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class HistoryDipensesItemViewModel
    {
        private readonly DisMedicationPrescriptionHistDataContract _medicationPrescriptionHist;

        public HistoryDipensesItemViewModel(DisMedicationPrescriptionHistDataContract medicationPrescriptionHist)
        {
            _medicationPrescriptionHist = medicationPrescriptionHist;
        }

        public string AuthorAssignedPerson
        {
            get
            {
                string licenceId = _medicationPrescriptionHist.LicenceId;
                // The localized professional type text is preferred over the raw code.
                string professionalCode = _medicationPrescriptionHist.AuthorProfessionalTypeText != null ? _medicationPrescriptionHist.AuthorProfessionalTypeText.Current : _medicationPrescriptionHist.AuthorProfessionalType;

                string authorAssignedPerson = _medicationPrescriptionHist.AuthorAssignedPerson ?? _medicationPrescriptionHist.AuthorAssignedApplication;

                // The person name falls back to the application name, and null or empty parts are
                // dropped before joining. For example, name A, an empty licence and type B give
                // "A, B".
                return String.Join(", ", new[] { authorAssignedPerson, licenceId, professionalCode }.Where(s => !string.IsNullOrEmpty(s)));
            }
        }

        public string Code { get { return _medicationPrescriptionHist.Code; } }

        public string Description { get { return _medicationPrescriptionHist.Description.Current; } }

        public DateTime? HistoryDate
        {
            get
            {
                DateTime historyDate;

                // AuthorTime must match yyyyMMddHHmmss exactly, fourteen digits; null or any other
                // shape gives null instead of throwing.
                if (DateTime.TryParseExact(_medicationPrescriptionHist.AuthorTime, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out historyDate))
                    return historyDate;
                return null;
            }
        }

        public DateTime? EffectiveDate
        {
            get
            {
                DateTime effectiveTime;

                // EffectiveTime holds only a date in eight-digit yyyyMMdd form; anything else
                // gives null.
                if (DateTime.TryParseExact(_medicationPrescriptionHist.EffectiveTime, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out effectiveTime))
                    return effectiveTime;
                return null;
            }
        }
    }
}
