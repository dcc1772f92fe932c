/*
 * Consent data with an XML body and a start and end date, plus an extension that turns it into a
 * warning text.
 */
using System;
using Syrafen.Shared.Common;

namespace Syrafen.Shared.DSQ.BusinessObjects
{
    public class DsqPatientConcentement
    {
        public string Xml { get; set; }
        public DateTime? DateDebut { get; set; }
        public DateTime? DateFin { get; set; }
    }

    public static class DsqPatientConcentementExtensions
    {
        /// <summary>
        /// Returns null when there is no consent or no start date. Otherwise it takes one second
        /// before the start, so a start of 10:00:00 is shown as 09:59:59. If that moment has
        /// passed, it returns the dated warning formatted with format_date_heure; otherwise it
        /// returns the undated warning.
        /// </summary>
        public static string ConsentText(this DsqPatientConcentement dsqPatientConcentement)
        {
            if (dsqPatientConcentement == null || !dsqPatientConcentement.DateDebut.HasValue)
                return null;

            var dateDebut = dsqPatientConcentement.DateDebut.Value.AddSeconds(-1);

            return dateDebut < DateTime.Now ?
                            string.Format(Messages.dsq_refus_date_passee_patient_avertissement, dateDebut.Format(Messages.format_date_heure)) :
                            Messages.dsq_refus_patient_avertissement;
        }
    }
}
