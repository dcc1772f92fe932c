/*
 * Wraps one appointment, plus a separately chosen appointment type, and exposes its details as
 * localized strings for printing an agenda entry. Each property is tagged with the
 * PrintingMetaData item it feeds. The culture and time zone handed to the base class drive date,
 * time and text localization, and the inherited Visible, Collapsed and Hidden values serve the
 * visibility properties. Nothing is computed up front: every getter reads the stored appointment
 * on demand. A null appointment is tolerated. The plain-text getters then return null, the type
 * and vaccination ones return an empty string, and the appointment-based visibility ones return a
 * collapsed or hidden value.
 */
using System;
using System.Globalization;
using System.Linq;

using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableAgendaEntryDataContract : PrintableDataContract
    {
        /// <summary>
        /// Supplied by the caller rather than derived from the appointment. Within this class only
        /// AgendaIsFirstAppointmentOfDayVisibility reads it.
        /// </summary>
        public bool IsFirstAppointmentOfDay { get; }

        private AppointmentDataContract Appointment { get; }

        /// <summary>
        /// Kept apart from Appointment.AppointmentType. AgendaAppointmentType uses this value, not
        /// the appointment's own type, to decide whether the vaccination layout of the type name
        /// applies.
        /// </summary>
        private AppointmentTypeDataContract SelectedAppointmentType { get; }

        public override SubstitutionObjectType Type
        {
            get
            {
                return SubstitutionObjectType.Agenda;
            }
        }

        /// <summary>
        /// No argument is checked for null here. The getters check for a missing appointment
        /// themselves.
        /// </summary>
        public PrintableAgendaEntryDataContract(
            AppointmentDataContract appointment,
            AppointmentTypeDataContract selectedAppointmentType,
            bool isFirstAppointmentOfDay,
            CultureInfo cultureInfo,
            TimeZoneInfo timeZone)
            : base(cultureInfo, timeZone)
        {
            IsFirstAppointmentOfDay = isFirstAppointmentOfDay;
            Appointment = appointment;
            SelectedAppointmentType = selectedAppointmentType;
        }

        /// <summary>
        /// Compares calendar dates only, ignoring time of day. It uses the stored start date as is,
        /// without the time-zone conversion that AgendaHour applies. Returns false when there is no
        /// appointment.
        /// </summary>
        public bool IsSameDate(DateTime date)
        {
            if (Appointment == null)
            {
                return false;
            }

            return Appointment.StartDate.Date == date.Date;
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaSubject)]
        public string AgendaSubject
        {
            get
            {
                return Appointment?.Subject;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaSubjectVisibility)]
        public string AgendaSubjectVisibility
        {
            get
            {
                // Whitespace-only subjects count as empty, so the subject block is collapsed for
                // them as well as for null.
                return String.IsNullOrWhiteSpace(AgendaSubject) == false ? Visible : Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaBody)]
        public string AgendaBody
        {
            get
            {
                return Appointment?.Body;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaBodyVisibility)]
        public string AgendaBodyVisibility
        {
            get
            {
                return String.IsNullOrWhiteSpace(AgendaBody) == false ? Visible : Collapsed;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaHour)]
        public string AgendaHour
        {
            get
            {
                // Timed appointments fill the AgendaRangeHour template, with the start as the
                // first argument and the end as the second. Full-day appointments show only the
                // AgendaFullDay text, and their times are not printed.
                if (Appointment == null)
                {
                    return null;
                }

                // The start and end are converted to the time zone passed to the constructor.
                return Appointment.IsFullDay == false ?
                    string.Format(
                    GetLocalizedValue("AgendaRangeHour"),
                    Appointment.StartDate.GetLocalizedTime(CultureInfo, TimeZoneInfo),
                    Appointment.EndDate.GetLocalizedTime(CultureInfo, TimeZoneInfo)) :
                    GetLocalizedValue("AgendaFullDay");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaStatus)]
        public string AgendaStatus
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                return EnumHelper.GetLocalizedText(Appointment.Status, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaPatient)]
        public string AgendaPatient
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                // Either name part may be null. With no patient at all, the result is a single
                // space rather than null.
                return Appointment.Patient?.FirstName + " " + Appointment.Patient?.LastName;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaPatientPhone)]
        public string AgendaPatientPhone
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                // A contact number on the appointment itself takes priority and is returned as
                // entered, without formatting. Only when it is blank is the patient's default
                // number used, and that number goes through the formatter.
                if (string.IsNullOrWhiteSpace(Appointment.ContactPhoneNumber) == false)
                {
                    return Appointment.ContactPhoneNumber;
                }


                if (Appointment?.Patient == null)
                {
                    return null;
                }

                return PhoneNumberFormatter.GetFormattedPhoneNumber(Appointment.Patient.DefaultPhoneNumber(), true);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaHealthProfessional)]
        public string AgendaHealthProfessional
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                // Follows the same concatenation rule as the patient name: missing names still
                // leave the separating space.
                return Appointment.HealthProfessionalFirstName + " " + Appointment.HealthProfessionalLastName;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaHealthProfessionalPhone)]
        public string AgendaHealthProfessionalPhone
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                return PhoneNumberFormatter.GetFormattedPhoneNumber(Appointment.HealthProfessionalPhoneNumber, true);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaAssigned)]
        public string AgendaAssigned
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                return Appointment.ApplicationUserFullName;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaDate)]
        public string AgendaDate
        {
            get
            {
                if (Appointment == null)
                {
                    return null;
                }

                // Uses the short date pattern of the document's culture, applied to the stored
                // start date with no time-zone conversion.
                return Appointment.StartDate.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaIsFirstAppointmentOfDayVisibility)]
        public string AgendaIsFirstAppointmentOfDayVisibility
        {
            get
            {
                return IsFirstAppointmentOfDay == false ? Collapsed : Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaRxNumber)]
        public string AgendaRxNumber
        {
            get
            {
                if (Appointment == null || !Appointment.PrescriptionRxNumber.HasValue)
                {
                    return null;
                }

                // Prefixes the number with a hash, so an Rx number of 1234 prints as "#1234".
                return $"#{Appointment.PrescriptionRxNumber}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaRxDescription)]
        public string AgendaRxDescription
        {
            get
            {
                // Product details are shown only when an Rx number exists. Name, strength and form
                // are joined by single spaces, so each null part leaves an empty slot between the
                // spaces.
                if (Appointment == null || !Appointment.PrescriptionRxNumber.HasValue)
                {
                    return null;
                }

                return $"{Appointment.PrescriptionProductName} {Appointment.PrescriptionProductStrength} {Appointment.PrescriptionProductForm}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaClinicalServiceNumber)]
        public string AgendaClinicalServiceNumber
        {
            get
            {
                // Both the number and the title must be present, so a number without a title
                // prints nothing. This check matches AgendaClinicalServiceDescription, so the two
                // are shown or omitted together.
                if (Appointment == null || !Appointment.ClinicalServiceNumber.HasValue || Appointment.ClinicalServiceTitle == null)
                {
                    return null;
                }

                return $"#{Appointment.ClinicalServiceNumber}";
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaClinicalServiceDescription)]
        public string AgendaClinicalServiceDescription
        {
            get
            {
                if (Appointment == null || !Appointment.ClinicalServiceNumber.HasValue || Appointment.ClinicalServiceTitle == null)
                {
                    return null;
                }

                return Appointment.ClinicalServiceTitle.GetCurrentString(CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaAppointmentType)]
        public string AgendaAppointmentType
        {
            get
            {
                // Cancelled appointments, and appointments with no type name, print an empty
                // string rather than null.
                if (Appointment?.AppointmentType?.Name != null && Appointment.Status != AppointmentStatus.Cancel)
                {
                    // In the vaccination branch, the leading label up to the first " - " is
                    // dropped. For a parent name "Vaccines - Influenza" and a name "Dose 2",
                    // typeName becomes "Influenza" and the result is "Influenza - Dose 2". With no
                    // parent, a name "Vaccines - Influenza" prints as "Influenza".
                    if (SelectedAppointmentType != null && SelectedAppointmentType.IsVaccination())
                    {
                        string typeName;
                        if (Appointment.AppointmentType.ParentName?.Current != null && !string.IsNullOrEmpty(Appointment.AppointmentType.ParentName.Current))
                        {
                            typeName = Appointment.AppointmentType.ParentName.Current;
                        }
                        else
                        {
                            typeName = Appointment.AppointmentType.Name.Current;
                        }

                        int separatorIndex = typeName.IndexOf(" - ");
                        if (separatorIndex != -1)
                        {
                            // Adding 3 skips the separator's own length, so only the text after it
                            // is kept.
                            typeName = typeName.Substring(separatorIndex + 3).Trim();
                        }

                        if (Appointment.AppointmentType.ParentName?.Current != null && !string.IsNullOrEmpty(Appointment.AppointmentType.ParentName.Current))
                        {
                            return $"{typeName} - {Appointment.AppointmentType.Name.Current}";
                        }
                        return typeName;
                    }
                    // For other types, the parent name's slashes and " - " separators become the
                    // literal $LineBreak$ token. The child name is then appended after a " - "
                    // that is left untouched. For example, parent "A/B - C" and name "D" give
                    // "A$LineBreak$B$LineBreak$C - D".
                    if (Appointment.AppointmentType.ParentName?.Current != null && !string.IsNullOrEmpty(Appointment.AppointmentType.ParentName.Current))
                    {
                        return Appointment.AppointmentType.ParentName.Current.Replace("/", "$LineBreak$").Replace(" - ", "$LineBreak$") + " - " + Appointment.AppointmentType.Name.Current;
                    }
                    // Without a parent, the type name itself gets the same token substitution.
                    return Appointment.AppointmentType.Name.Current.Replace("/", "$LineBreak$").Replace(" - ", "$LineBreak$");
                }
                return string.Empty;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaIsVaccinationVisibility)]
        public string AgendaIsVaccinationVisibility
        {
            get
            {
                // Unlike AgendaAppointmentType, this checks the appointment's own type rather than
                // the selected one, and it answers Hidden rather than Collapsed.
                if (Appointment == null || !Appointment.AppointmentType.IsVaccination())
                {
                    return Hidden;
                }

                return Visible;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationAdministeredProduct)]
        public string AgendaVaccinationAdministeredProduct
        {
            get
            {
                // The vaccination getters share this pattern. They return an empty string when
                // there is no vaccination record; otherwise they return the record's value, which
                // may itself be null.
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                return Appointment.Vaccination.ProductDescription;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationDose)]
        public string AgendaVaccinationDose
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null || !Appointment.Vaccination.AdministeredQty.HasValue)
                {
                    return string.Empty;
                }

                // Prints up to two decimals with no trailing zeros, so 2 prints "2" and 0.5 prints
                // "0.5". No culture is passed, so the decimal separator comes from the current
                // thread culture.
                return Appointment.Vaccination.AdministeredQty.Value.ToString("0.##");
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationLotNo)]
        public string AgendaVaccinationLotNo
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                return Appointment.Vaccination.LotNumber;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationExpDate)]
        public string AgendaVaccinationExpDate
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null || Appointment.Vaccination.ProductExpirationDate.HasValue == false)
                {
                    return string.Empty;
                }

                return Appointment.Vaccination.ProductExpirationDate.Value.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationAdminSite)]
        public string AgendaVaccinationAdminSite
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                return Appointment.Vaccination.AdministrationSiteText();
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationAdminRoute)]
        public string AgendaVaccinationAdminRoute
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                // Null when the route or its text is missing.
                return Appointment.Vaccination.AdministrationRoute?.Text?.GetCurrentString(CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationBoosterDate)]
        public string AgendaVaccinationBoosterDate
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                // Only the first booster date is printed. A missing date gives an empty string.
                var date = Appointment.Vaccination.GetBoosterDate(OrdinalBooster.First);
                if (date.HasValue == false)
                {
                    return string.Empty;
                }

                return date.Value.ToString(CultureInfo.DateTimeFormat.ShortDatePattern, CultureInfo);
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationReaction)]
        public string AgendaVaccinationReaction
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null)
                {
                    return string.Empty;
                }

                return Appointment.Vaccination.PatientReaction;
            }
        }

        [PrintingMetaData(PrintingMetaDataItem.AgendaVaccinationAdministeredBy)]
        public string AgendaVaccinationAdministeredBy
        {
            get
            {
                if (Appointment == null || Appointment.Vaccination == null || Appointment.Vaccination.Vaccinator == null)
                {
                    return string.Empty;
                }

                // Prints the vaccinator's name family-name first, with the middle initial.
                return Appointment.Vaccination.Vaccinator.FullName(FullNameFormat.FamilyNameFirstNameMiddleInitial);
            }
        }
    }
}
