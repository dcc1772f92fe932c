/*
 * Builds the inputs for medication counselling leaflets and hands them to RxVigilanceURLHelper,
 * which returns the leaflet output. The three public leaflet methods share the same flow: they
 * return early when there is no prescription, then call GetLeafletParam to get the pharmacy
 * address, phone, schedule hours and decoded sig. The phone number is formatted before being
 * passed on. GetCurrentPatientVigilanceLanguage turns a patient's language into the two-letter
 * code used for the leaflet language.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Ixbenia.Data.Util;
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.Common.Helper
{
    public static class RxVigilanceEndpointHelper
    {
        /// <summary>
        /// Returns a pair of strings from the URL helper. Unlike the other leaflet methods, it
        /// passes the patient's full name and an auxiliary flag, and it takes both an interface
        /// language and a patient language.
        /// </summary>
        public static Tuple<string, string> GetPrintedLeaflet(string baseUrl, string token,PrescriptionServiceDataContract prescriptionService, PatientDataContract activePatient, string pharmacistSignature, string pharmacyName, EstablishmentDataContract activeEstablishment, CounsellingSheetPrintInfo printInfo, string language, 
            string patientLanguage, bool showSigDecoded ,bool includeAuxiliary, bool hideScheduledTimes)
        {
            // With no prescription, both strings of the pair are empty rather than the pair being
            // null.
            if (prescriptionService == null) return new Tuple<string, string>(string.Empty, string.Empty);

            string address1, address2, phone, sigDecoded, hourString;

            GetLeafletParam(prescriptionService, activeEstablishment, printInfo, showSigDecoded, out address1, out address2, out phone, out hourString, out sigDecoded,false, hideScheduledTimes);

            // The product identifier selects the leaflet content; the remaining arguments
            // personalise it.
            var output = RxVigilanceURLHelper.GetPrintedLeaflet(baseUrl, token,
                prescriptionService.Common.ProductIdentifier,
                activePatient.FullName(), pharmacistSignature, pharmacyName, language,
                patientLanguage, includeAuxiliary, address1, address2, PhoneNumberFormatter.GetFormattedPhoneNumber(phone, true), hourString, sigDecoded, false);


            return output;
        }

        /// <summary>
        /// Uses the action's enum name as the action text and passes first and last name
        /// separately, so a null patient gives null names instead of failing.
        /// </summary>
        public static string GetPatientLeaflet(string baseUrl, string token,CounsellingSheetAction action, PrescriptionServiceDataContract prescriptionService, PatientDataContract activePatient, string pharmacistSignature, string pharmacyName, EstablishmentDataContract activeEstablishment, CounsellingSheetPrintInfo printInfo, string patientLanguage, bool showSigDecoded, bool hideScheduledTimes)
        {
            // Returns null rather than an empty string when there is no prescription.
            if (prescriptionService == null) return null;

            string address1, address2, phone, sigDecoded, hourString;

            GetLeafletParam(prescriptionService, activeEstablishment, printInfo, showSigDecoded, out address1, out address2, out phone, out hourString, out sigDecoded, false, hideScheduledTimes);

            var output = RxVigilanceURLHelper.GetPatientLeaflet(baseUrl, token,
                action.ToString(),
                prescriptionService.Common.ProductIdentifier,
                activePatient?.FirstName, activePatient?.LastName, pharmacistSignature, pharmacyName, patientLanguage,
                 address1, address2, PhoneNumberFormatter.GetFormattedPhoneNumber(phone, true), hourString, sigDecoded, false, hideScheduledTimes);


            return output;
        }

        /// <summary>
        /// Same inputs as GetPatientLeaflet, but without a base URL or token.
        /// </summary>
        public static string GetPatientLeafletIntrant(CounsellingSheetAction action, PrescriptionServiceDataContract prescriptionService, PatientDataContract activePatient, string pharmacistSignature, string pharmacyName, EstablishmentDataContract activeEstablishment, CounsellingSheetPrintInfo printInfo, string patientLanguage, bool showSigDecoded, bool hideScheduledTimes)
        {
            if (prescriptionService == null) return null;

            string address1, address2, phone, sigDecoded, hourString;

            GetLeafletParam(prescriptionService, activeEstablishment, printInfo, showSigDecoded, out address1, out address2, out phone, out hourString, out sigDecoded, false, hideScheduledTimes);

            var output = RxVigilanceURLHelper.GetPatientLeafletIntrant(action.ToString(),
                prescriptionService.Common.ProductIdentifier,
                activePatient?.FirstName, activePatient?.LastName, pharmacistSignature, pharmacyName, patientLanguage,
                 address1, address2, PhoneNumberFormatter.GetFormattedPhoneNumber(phone, true), hourString, sigDecoded, false, hideScheduledTimes);


            return output;
        }


        /// <summary>
        /// Each public caller passes printMode false, so no trailing comma is added to the hour
        /// list in those calls.
        /// </summary>
        private static void GetLeafletParam(PrescriptionServiceDataContract prescriptionService, EstablishmentDataContract activeEstablishment, CounsellingSheetPrintInfo printInfo, bool showSigDecoded,
            out string address1, out string address2, out string phone, out string hourString, out string sigDecoded, bool printMode, bool hideScheduledTimes)
        {

            address1 = "";
            address2 = "";
            phone = "";
            if (activeEstablishment != null)
            {
                address1 = activeEstablishment.Address;
                // Gives "City, Province PostalCode" using the province's enum description. With no
                // province, the middle slot is empty and a double space appears, e.g. "Laval,  H7A
                // 1A1".
                address2 = string.Format("{0}, {1} {2}", activeEstablishment.City, activeEstablishment.Province.HasValue ? EnumHelper<EnumCanadaProvince>.GetEnumDescription(activeEstablishment.Province.Value) : null, activeEstablishment.PostalCode);
                phone = activeEstablishment.PhoneNumber;
            }
            hourString = "";
            // Hour text comes from one of three sources. With no print info, it comes from the
            // prescription's time-window calendar. With print info that shows the schedule, it
            // comes from the print schedule items. Otherwise it may be the marker "hidden" or stay
            // empty.
            if (printInfo == null)
            {
                // Only a TimeWindow calendar that has at least one value produces hours. With no
                // print info, hideScheduledTimes is not checked.
                if (prescriptionService.PrescriptionSpecific.HoaCalendar != null && prescriptionService.PrescriptionSpecific.HoaCalendar.Values != null && prescriptionService.PrescriptionSpecific.HoaCalendar.Type == HoaCalendarType.TimeWindow && prescriptionService.PrescriptionSpecific.HoaCalendar.Values.Any())
                {
                    // Joins hour values with commas using the invariant culture, e.g. values 8, 12
                    // and 20 give "8,12,20".
                    foreach (var value in prescriptionService.PrescriptionSpecific.HoaCalendar.Values.Select(i => i.Column.Hour.Hours))
                    {
                        if (!string.IsNullOrEmpty(hourString))
                        {
                            hourString += ",";
                        }
                        hourString += value.ToString(CultureInfo.InvariantCulture);
                    }

                    if (printMode && !string.IsNullOrWhiteSpace(hourString))
                    {
                        hourString += ",";
                    }

                }

            }
            else if (printInfo.ShowSchedule && !hideScheduledTimes)
            {
                // A null ScheduleItems list leaves the hour text empty.
                if (printInfo.ScheduleItems != null)
                {
                    foreach (var scheduleItem in printInfo.ScheduleItems)
                    {
                        if (!string.IsNullOrEmpty(hourString))
                        {
                            hourString += ",";
                        }
                        hourString += scheduleItem;
                    }
                }

                if (printMode && !string.IsNullOrWhiteSpace(hourString))
                {
                    hourString += ",";
                }
            }
            else if (!printInfo.ScheduleResultNotFound || hideScheduledTimes)
            {
                // Reached when the schedule is not shown and either a schedule result exists or
                // the caller asked to hide times. When no result was found and hiding was not
                // requested, the hour text stays empty.
                hourString = "hidden";
            }

            sigDecoded = prescriptionService.Common.SigDecoded;
            // The decoded sig is sent only when the caller asks for it. Otherwise it is an empty
            // string, not null.
            if (!showSigDecoded)
            {
                sigDecoded = string.Empty;
            }
        }
        /// <summary>
        /// Maps the patient's language to a code: French gives "Fr", English "En", Spanish "Es" and
        /// Italian "It".
        /// </summary>
        public static string GetCurrentPatientVigilanceLanguage(EnumLanguage personLanguage, SoftwareLanguage secondaryPersonLanguage)
        {
            switch (personLanguage)
            {
                case EnumLanguage.French:
                    return "Fr";
                case EnumLanguage.English:
                    return "En";
                case EnumLanguage.Spanish:
                    return "Es";
                case EnumLanguage.Italian:
                    return "It";
                // Any other language falls back to the secondary software language, which gives
                // "Fr" only for French and "En" in every other case.
                default:
                    return secondaryPersonLanguage == SoftwareLanguage.French ? "Fr" : "En";
            }
        }
    }
}
