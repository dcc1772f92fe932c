/*
 * Extends the appointment summary with the patient's id, names and phone number and the user's
 * full name, plus read-only display strings built on each read from the phone number, start date
 * and appointment type. None of the computed strings has DataMember, so each is formed on
 * whichever side reads it, using that side's time zone and culture.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class PatientAppointmentSummaryDataContract : AppointmentSummaryDataContract
    {
        [DataMember]
        public Guid? PatientUniqueId { get; set; }
        
        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientPhoneNumber { get; set; }

        [DataMember]
        public string ApplicationUserFullName { get; set; }

        public string PatientFormattedPhoneNumber
        {
            get
            {
                return PhoneNumberFormatter.GetFormattedPhoneNumber(PatientPhoneNumber, true);
            }
        }

        public string AppointmentStartDateString
        {
            get
            {
                // ToLocalTime treats a Utc or Unspecified StartDate as UTC and converts it to the
                // machine's time zone, while a Local value is returned unchanged;
                // CultureInfo.CurrentCulture then sets the format, so the text changes with the
                // thread culture.
                return StartDate.ToLocalTime().GetLocalizedDateTime(CultureInfo.CurrentCulture);
            }
        }
        
        public string AppointmentTimeString
        {
            get
            {
                return StartDate.ToLocalTime().GetLocalizedTime(CultureInfo.CurrentCulture);
            }
        }

        public string AppointmentTypeString
        {
            get
            {
                // Null when no AppointmentType is set.
                return AppointmentType?.Name.Current;
            }
        }

        /// <summary>
        /// Hides the base Clone instead of overriding it: a call through an
        /// AppointmentSummaryDataContract or ICloneable reference runs the base method and returns
        /// a plain summary without the patient fields set below. CopyFrom fills the inherited
        /// members first.
        /// </summary>
        public new object Clone()
        {
            var result = new PatientAppointmentSummaryDataContract();
            result.CopyFrom(this);

            // PatientUniqueId and PatientPhoneNumber are copied here along with the names.
            result.PatientUniqueId = PatientUniqueId;
            result.PatientPhoneNumber = PatientPhoneNumber;
            result.PatientFirstName = PatientFirstName;
            result.PatientLastName = PatientLastName;
            result.ApplicationUserFullName = ApplicationUserFullName;

            return result;
        }
    }
}
