using System;
using System.Globalization;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Resources;

namespace Infrastructure.Common.Helpers
{
    /// <summary>
    /// Builds localized display text for patient group data. Omitting the culture uses the
    /// resource's current UI culture.
    /// </summary>
    public class PatientGroupHelper
    {
        /// <summary>
        /// Formats the group name and number.
        /// </summary>
        /// <param name="groupName">Name.</param>
        /// <param name="groupNumber">Number.</param>
        /// <returns>A user-friendly string containing both number and name (ex. 123 - BLA).</returns>
        public static string GroupNameAndNumberFormatted(string groupName, string groupNumber)
        {
            return string.Format("{0} - {1}", groupNumber, groupName);
        }

        /// <summary>
        /// Formats the group number.
        /// </summary>
        /// <param name="groupNumber">Number.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>A user-friendly string corresponding to the number (ex. Number: BLA).</returns>
        public static string GroupNumberFormatted(string groupNumber, CultureInfo cultureInfo = null)
        {
            // With an explicit culture the resource is looked up by key name, so the key must
            // match the Global property name.
            return string.Format("{0}: {1}", cultureInfo == null ? Global.PatientGroupNumber : Global.ResourceManager.GetString("PatientGroupNumber", cultureInfo), groupNumber);
        }

        /// <summary>
        /// Formats the file number.
        /// </summary>
        /// <param name="fileNumber">The file number.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>A user-friendly string corresponding to the number.</returns>
        public static string FileNumberFormatted(string fileNumber, CultureInfo cultureInfo = null)
        {
            return string.Format("{0}: {1}", cultureInfo == null ? Global.PatientGroupFileNumber : Global.ResourceManager.GetString("PatientGroupFileNumber", cultureInfo), fileNumber);
        }

        /// <summary>
        /// Formats the location of the patient.
        /// </summary>
        /// <param name="wing">Name.</param>
        /// <param name="floor">Floor.</param>
        /// <param name="room">Room.</param>
        /// <param name="bed">Bed.</param>
        /// <param name="table">Table.</param>
        /// <param name="separator">Separator.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <param name="withEmptyValues">if set to <c>true</c> with empty values.</param>
        /// <returns>A user-friendly string containing the location (ex. Wing A / Floor 2 / Room 3 / Bed 4 / Table 5).</returns>
        public static string PatientLocationFormatted(string wing, string floor, string room, string bed, string table, string separator = " / ", CultureInfo cultureInfo = null, bool withEmptyValues = false)
        {
            string formatLocation = string.Empty;
            if (!string.IsNullOrEmpty(wing) || withEmptyValues)
            {
                formatLocation += string.Format("{0} {1}", cultureInfo == null ? Global.PatientGroupWing : Global.ResourceManager.GetString("PatientGroupWing", cultureInfo), !string.IsNullOrEmpty(wing) ? wing : "-");
            }

            if (!string.IsNullOrEmpty(floor) || withEmptyValues)
            {
                // No separator goes before the first segment that is present, so skipped leading
                // parts leave no dangling separator.
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0} {1}", cultureInfo == null ? Global.PatientGroupFloor : Global.ResourceManager.GetString("PatientGroupFloor", cultureInfo), !string.IsNullOrEmpty(floor) ? floor : "-");
            }

            if (!string.IsNullOrEmpty(room) || withEmptyValues)
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0} {1}", cultureInfo == null ? Global.PatientGroupRoom : Global.ResourceManager.GetString("PatientGroupRoom", cultureInfo), !string.IsNullOrEmpty(room) ? room : "-");
            }

            if (!string.IsNullOrEmpty(bed) || withEmptyValues)
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0} {1}", cultureInfo == null ? Global.PatientGroupBed : Global.ResourceManager.GetString("PatientGroupBed", cultureInfo), !string.IsNullOrEmpty(bed) ? bed : "-");
            }

            if (!string.IsNullOrEmpty(table) || withEmptyValues)
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0} {1}", cultureInfo == null ? Global.PatientGroupTable : Global.ResourceManager.GetString("PatientGroupTable", cultureInfo), !string.IsNullOrEmpty(table) ? table : "-");
            }
            return formatLocation;
        }

        /// <summary>
        /// Formats the location of the patient in abbreviation.
        /// </summary>
        /// <param name="wing">Name.</param>
        /// <param name="floor">Floor.</param>
        /// <param name="room">Room.</param>
        /// <param name="bed">Bed.</param>
        /// <param name="table">Table.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <param name="separator">Separator.</param>
        /// <returns>A user-friendly string containing the location (ex. W:A / F:2 / R:3 / B:4 / T:5).</returns>
        public static string PatientLocationAbbreviationFormatted(string wing, string floor, string room, string bed, string table, CultureInfo cultureInfo = null, string separator = " ")
        {
            string formatLocation = string.Empty;
            if (!string.IsNullOrEmpty(wing))
            {
                formatLocation += string.Format("{0}:{1}", cultureInfo == null ? Global.PatientGroupWingAbbreviation : Global.ResourceManager.GetString("PatientGroupWingAbbreviation", cultureInfo), wing);
            }

            if (!string.IsNullOrEmpty(floor))
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0}:{1}", cultureInfo == null ? Global.PatientGroupFloorAbbreviation : Global.ResourceManager.GetString("PatientGroupFloorAbbreviation", cultureInfo), floor);
            }

            if (!string.IsNullOrEmpty(room))
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0}:{1}", cultureInfo == null ? Global.PatientGroupRoomAbbreviation : Global.ResourceManager.GetString("PatientGroupRoomAbbreviation", cultureInfo), room);
            }

            if (!string.IsNullOrEmpty(bed))
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0}:{1}", cultureInfo == null ? Global.PatientGroupBedAbbreviation : Global.ResourceManager.GetString("PatientGroupBedAbbreviation", cultureInfo), bed);
            }

            if (!string.IsNullOrEmpty(table))
            {
                if (!string.IsNullOrEmpty(formatLocation))
                {
                    formatLocation += separator;
                }
                formatLocation += string.Format("{0}:{1}", cultureInfo == null ? Global.PatientGroupTableAbbreviation : Global.ResourceManager.GetString("PatientGroupTableAbbreviation", cultureInfo), table);
            }
            return formatLocation;
        }

        /// <summary>
        /// Formats the admission date.
        /// </summary>
        /// <param name="admissionDate">Date of admission.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>A user-friendly string corresponding to date of admission (ex. Admission date : 01-01-1900).</returns>
        public static string AdmissionDateFormatted(DateTime? admissionDate, CultureInfo cultureInfo = null)
        {
            // A missing date yields the label followed by an empty value. The date uses the
            // current thread culture, not cultureInfo.
            return string.Format("{0}: {1}", cultureInfo == null ? Global.PatientGroupAdmissionDate : Global.ResourceManager.GetString("PatientGroupAdmissionDate", cultureInfo), admissionDate.HasValue ? admissionDate.Value.ToShortDateString() : string.Empty);
        }

        /// <summary>
        /// Determines whether a patient is temporarily absent.
        /// </summary>
        /// <param name="departureDate">The date on which the patient left.</param>
        /// <param name="returnDate">The date on which the patient returned.</param>
        /// <param name="currentDate">The current date.</param>
        /// <param name="includeFutureDeparture">Indicates if a future departure date corresponds to a temporary absence.</param>
        /// <returns>
        ///   <c>true</c> if the patient is temporarily absent; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTemporarilyDeactivated(DateTime? departureDate, DateTime? returnDate, DateTime currentDate, bool includeFutureDeparture = false)
        {
            // Only the date part of departure and return is compared. Without
            // includeFutureDeparture, a departure later than currentDate means not absent.
            if (!departureDate.HasValue || (departureDate.Value.Date > currentDate && !includeFutureDeparture))
            {
                return false;
            }

            // With no return date the absence is open-ended. A return on currentDate itself counts
            // as already back.
            if (!returnDate.HasValue || returnDate.Value.Date > currentDate)
            {
                return true;
            }

            return false;
        }
    }
}
