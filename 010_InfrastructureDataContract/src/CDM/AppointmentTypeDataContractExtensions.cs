/*
 * Classifies appointment types by their enum value and derives, for each type, its communication
 * methods, default method, default reminder, filter matches and notification message kind. Most
 * methods treat a null type as a negative answer and return false, InPerson, None or Unknown.
 * GetAppointmentCommunicationMethods is the shared path: it turns the type's allowed-method flags
 * into an ordered list and passes that list to the global allowed-method settings. That result
 * drives both IsAppointmentCommunicationMethodVisible and
 * GetDefaultAppointmentCommunicationMethod. GetCommunicationNotificationMessageType picks a
 * message kind from the type, the method and the action through nested switches.
 */
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    public static class AppointmentTypeDataContractExtensions
    {
        public static bool IsGroupable(this AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            // Groupable means one of the three vaccination types or general consultation, so Other
            // and IdentityVerification types are never grouped.
            return appointmentType.IsVaccination() || appointmentType.IsGeneralConsultation();
        }

        public static bool IsVaccination(this AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            // Only these three values count as vaccination. IsGroupable, the AllVaccination
            // filter, IsVaccinationOrVaccinationGroup and the display text builders all rely on
            // this test.
            return appointmentType.AppointmentType == DataContract.Enum.AppointmentType.InfluenzaVaccination ||
                appointmentType.AppointmentType == DataContract.Enum.AppointmentType.Covid19Vaccination ||
                appointmentType.AppointmentType == DataContract.Enum.AppointmentType.OtherVaccination;
        }

        public static bool IsGeneralConsultation(this AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            return appointmentType.AppointmentType == DataContract.Enum.AppointmentType.GeneralConsultation;
        }

        public static bool IsOther(this AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            return appointmentType.AppointmentType == DataContract.Enum.AppointmentType.Other;
        }

        public static bool IsIdentityVerification(this AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            return appointmentType.AppointmentType == DataContract.Enum.AppointmentType.IdentityVerification;
        }

        /// <summary>
        /// General form of the single-value tests above. A null type returns false whatever value
        /// is asked for.
        /// </summary>
        public static bool IsSpecificAppointmentType(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AppointmentType specificAppointmentType)
        {
            if (appointmentType == null)
            {
                return false;
            }

            return appointmentType.AppointmentType == specificAppointmentType;
        }

        public static bool IsAppointmentCommunicationMethodVisible(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AllowedAppointmentCommunicationMethods globalAllowedAppointmentCommunicationMethods)
        {
            if (appointmentType == null)
            {
                return false;
            }

            // Visibility depends only on how many methods the combined list holds, not on which
            // methods they are.
            List<AppointmentCommunicationMethod> appointmentCommunicationMethods = appointmentType.GetAppointmentCommunicationMethods(globalAllowedAppointmentCommunicationMethods);

            // Example: a combined list holding InPerson and Phone has a count of 2 and gives true.
            // A list of one method, an empty list or null gives false.
            return appointmentCommunicationMethods != null && appointmentCommunicationMethods.Count > 1;
        }

        public static DataContract.Enum.AppointmentCommunicationMethod GetDefaultAppointmentCommunicationMethod(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AllowedAppointmentCommunicationMethods globalAllowedAppointmentCommunicationMethods)
        {
            if (appointmentType == null)
            {
                // A null type falls back to InPerson, the same default used when the combined list
                // holds no method.
                return DataContract.Enum.AppointmentCommunicationMethod.InPerson;
            }

            List<AppointmentCommunicationMethod> appointmentCommunicationMethods = appointmentType.GetAppointmentCommunicationMethods(globalAllowedAppointmentCommunicationMethods);
            if (appointmentCommunicationMethods != null && appointmentCommunicationMethods.Count > 0)
            {
                // The first entry of the returned list becomes the default. The local list is
                // built in the order InPerson, Phone, VirtualVisit before the global step is
                // applied.
                return appointmentCommunicationMethods[0];
            }

            return DataContract.Enum.AppointmentCommunicationMethod.InPerson;
        }

        public static List<AppointmentCommunicationMethod> GetAppointmentCommunicationMethods(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AllowedAppointmentCommunicationMethods globalAllowedAppointmentCommunicationMethods)
        {
            // This method has no null check, so a null appointmentType throws when its flags are
            // read. Both callers above test for null before calling it.
            var localAllowedAppointmentCommunicationMethods = new List<DataContract.Enum.AppointmentCommunicationMethod>();
            // Each flag is tested on its own with HasFlag, so a type with several flags set lists
            // several methods, and a type with none gives an empty local list.
            if (appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(DataContract.Enum.AllowedAppointmentCommunicationMethods.AuthorizeInPerson))
            {
                localAllowedAppointmentCommunicationMethods.Add(DataContract.Enum.AppointmentCommunicationMethod.InPerson);
            }
            if (appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(DataContract.Enum.AllowedAppointmentCommunicationMethods.AuthorizePhone))
            {
                localAllowedAppointmentCommunicationMethods.Add(DataContract.Enum.AppointmentCommunicationMethod.Phone);
            }
            if (appointmentType.AllowedAppointmentCommunicationMethods.HasFlag(DataContract.Enum.AllowedAppointmentCommunicationMethods.AuthorizeVirtualVisit))
            {
                localAllowedAppointmentCommunicationMethods.Add(DataContract.Enum.AppointmentCommunicationMethod.VirtualVisit);
            }

            // The final list comes from the global settings' own
            // GetAppointmentCommunicationMethods, which is given the type's local list.
            return globalAllowedAppointmentCommunicationMethods.GetAppointmentCommunicationMethods(localAllowedAppointmentCommunicationMethods);
        }

        public static DataContract.Enum.AppointmentReminders GetDefaultReminder(this AppointmentTypeDataContract appointmentType)
        {
            // A missing type or a type with no DefaultReminder value yields None. Otherwise the
            // stored value is converted by GetReminderEnum.
            if (appointmentType == null || !appointmentType.DefaultReminder.HasValue)
            {
                return DataContract.Enum.AppointmentReminders.None;
            }

            return appointmentType.DefaultReminder.Value.GetReminderEnum();
        }

        public static bool IsAppointmentTypeCommunicationMethodFiltered(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AppointmentCommunicationMethod? appointmentCommunicationMethod, AppointmentTypeCommunicationMethodDataContract selectedAppointmentTypeCommunicationMethod)
        {
            // With no type or no selection the result is false, so nothing matches rather than
            // everything.
            if (appointmentType == null || selectedAppointmentTypeCommunicationMethod == null)
            {
                return false;
            }

            // Group selections are checked first and ignore both the method argument and the
            // selection's own type. All matches every type, AllGeneralConsultation matches only
            // general consultations, and AllVaccination matches only the three vaccination types.
            if (selectedAppointmentTypeCommunicationMethod.AppointmentTypeGroup == DataContract.Enum.AppointmentTypeGroup.All)
            {
                return true;
            }
            if (selectedAppointmentTypeCommunicationMethod.AppointmentTypeGroup == DataContract.Enum.AppointmentTypeGroup.AllGeneralConsultation)
            {
                return appointmentType.IsGeneralConsultation();
            }
            if (selectedAppointmentTypeCommunicationMethod.AppointmentTypeGroup == DataContract.Enum.AppointmentTypeGroup.AllVaccination)
            {
                return appointmentType.IsVaccination();
            }

            // For a single-type selection, a given method must also equal the selection's method.
            // Example: a selection of type X with Phone matches X with Phone but not X with
            // InPerson.
            if (appointmentCommunicationMethod != null)
            {
                return appointmentType.UniqueId == selectedAppointmentTypeCommunicationMethod.AppointmentType.UniqueId &&
                appointmentCommunicationMethod == selectedAppointmentTypeCommunicationMethod.AppointmentCommunicationMethod;
            }

            // A null method stands for any method, so only the type ids are compared. The
            // selection's AppointmentType is read without a null check.
            return appointmentType.UniqueId == selectedAppointmentTypeCommunicationMethod.AppointmentType.UniqueId;
        }

        public static DataContract.Enum.CommunicationNotificationMessageType GetCommunicationNotificationMessageType(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AppointmentCommunicationMethod appointmentCommunicationMethod, DataContract.Enum.CommunicationNotificationMessageAction communicationNotificationMessageAction)
        {
            // A null type or the None action yields Unknown before any switch runs.
            if (appointmentType == null || communicationNotificationMessageAction == DataContract.Enum.CommunicationNotificationMessageAction.None)
            {
                return DataContract.Enum.CommunicationNotificationMessageType.Unknown;
            }

            switch (appointmentType.AppointmentType)
            {
                // Other shares the general-consultation messages, which differ by communication
                // method. Every type handled further down ignores the method.
                case AppointmentType.Other:
                case AppointmentType.GeneralConsultation:
                    // Example: GeneralConsultation with Phone and AppointmentUpdate gives
                    // ReschedulePhoneAppointment.
                    switch (appointmentCommunicationMethod)
                    {
                        case DataContract.Enum.AppointmentCommunicationMethod.InPerson:
                            switch (communicationNotificationMessageAction)
                            {
                                case CommunicationNotificationMessageAction.AppointmentAdd:
                                    return CommunicationNotificationMessageType.InPersonAppointment;
                                case CommunicationNotificationMessageAction.AppointmentUpdate:
                                    return CommunicationNotificationMessageType.RescheduleInPersonAppointment;
                                case CommunicationNotificationMessageAction.AppointmentDelete:
                                    return CommunicationNotificationMessageType.CancelInPersonAppointment;
                                case CommunicationNotificationMessageAction.AppointmentReminder:
                                    return CommunicationNotificationMessageType.ReminderInPersonAppointment;
                            }
                            // These breaks leave the inner switches and the type switch and end at
                            // the final Unknown, so an action without a case here yields Unknown.
                            break;
                        case DataContract.Enum.AppointmentCommunicationMethod.Phone:
                            switch (communicationNotificationMessageAction)
                            {
                                case CommunicationNotificationMessageAction.AppointmentAdd:
                                    return CommunicationNotificationMessageType.PhoneAppointment;
                                case CommunicationNotificationMessageAction.AppointmentUpdate:
                                    return CommunicationNotificationMessageType.ReschedulePhoneAppointment;
                                case CommunicationNotificationMessageAction.AppointmentDelete:
                                    return CommunicationNotificationMessageType.CancelPhoneAppointment;
                                case CommunicationNotificationMessageAction.AppointmentReminder:
                                    return CommunicationNotificationMessageType.ReminderPhoneAppointment;
                            }
                            break;
                        case DataContract.Enum.AppointmentCommunicationMethod.VirtualVisit:
                            switch (communicationNotificationMessageAction)
                            {
                                case CommunicationNotificationMessageAction.AppointmentAdd:
                                    return CommunicationNotificationMessageType.VirtualVisitAppointment;
                                case CommunicationNotificationMessageAction.AppointmentUpdate:
                                    return CommunicationNotificationMessageType.RescheduleVirtualVisitAppointment;
                                case CommunicationNotificationMessageAction.AppointmentDelete:
                                    return CommunicationNotificationMessageType.CancelVirtualVisitAppointment;
                                case CommunicationNotificationMessageAction.AppointmentReminder:
                                    return CommunicationNotificationMessageType.ReminderVirtualVisitAppointment;
                            }
                            break;
                    }
                    break;
                // Vaccination and identity-verification types map each of the four actions to one
                // message kind, whatever the communication method.
                case AppointmentType.OtherVaccination:
                    switch (communicationNotificationMessageAction)
                    {
                        case CommunicationNotificationMessageAction.AppointmentAdd:
                            return CommunicationNotificationMessageType.VaccinationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentUpdate:
                            return CommunicationNotificationMessageType.RescheduleVaccinationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentDelete:
                            return CommunicationNotificationMessageType.CancelVaccinationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentReminder:
                            return CommunicationNotificationMessageType.ReminderVaccinationAppointment;
                    }
                    break;
                case AppointmentType.InfluenzaVaccination:
                    switch (communicationNotificationMessageAction)
                    {
                        case CommunicationNotificationMessageAction.AppointmentAdd:
                            return CommunicationNotificationMessageType.InfluenzaAppointment;
                        case CommunicationNotificationMessageAction.AppointmentUpdate:
                            return CommunicationNotificationMessageType.RescheduleInfluenzaAppointment;
                        case CommunicationNotificationMessageAction.AppointmentDelete:
                            return CommunicationNotificationMessageType.CancelInfluenzaAppointment;
                        case CommunicationNotificationMessageAction.AppointmentReminder:
                            return CommunicationNotificationMessageType.ReminderInfluenzaAppointment;
                    }
                    break;
                case AppointmentType.Covid19Vaccination:
                    switch (communicationNotificationMessageAction)
                    {
                        case CommunicationNotificationMessageAction.AppointmentAdd:
                            return CommunicationNotificationMessageType.Covid19Appointment;
                        case CommunicationNotificationMessageAction.AppointmentUpdate:
                            return CommunicationNotificationMessageType.RescheduleCovid19Appointment;
                        case CommunicationNotificationMessageAction.AppointmentDelete:
                            return CommunicationNotificationMessageType.CancelCovid19Appointment;
                        case CommunicationNotificationMessageAction.AppointmentReminder:
                            return CommunicationNotificationMessageType.ReminderCovid19Appointment;
                    }
                    break;
                case AppointmentType.IdentityVerification:
                    switch (communicationNotificationMessageAction)
                    {
                        case CommunicationNotificationMessageAction.AppointmentAdd:
                            return CommunicationNotificationMessageType.IdentityVerificationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentUpdate:
                            return CommunicationNotificationMessageType.RescheduleIdentityVerificationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentDelete:
                            return CommunicationNotificationMessageType.CancelIdentityVerificationAppointment;
                        case CommunicationNotificationMessageAction.AppointmentReminder:
                            return CommunicationNotificationMessageType.ReminderIdentityVerificationAppointment;
                    }
                    break;
            }

            // Reached for a type without a case, for a method without a case under Other or
            // GeneralConsultation, or for an action other than Add, Update, Delete or Reminder.
            return DataContract.Enum.CommunicationNotificationMessageType.Unknown;
        }
    }
}
