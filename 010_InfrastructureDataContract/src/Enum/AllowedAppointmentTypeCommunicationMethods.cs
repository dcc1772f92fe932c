/*
 * Stores, for each appointment type, a bit mask of authorized communication methods, and answers
 * questions about that mask. The mask has one Authorize flag per method: in person, phone and
 * virtual visit. HasAppointmentCommunicationMethodsFlag checks a single method.
 * GetAppointmentCommunicationMethods intersects the mask with a list of available methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Both values are plain ints. They need a cast to the enum types before the extensions below
    /// can use them.
    /// </summary>
    public class AllowedAppointmentTypeCommunicationMethods
    {
        public int AppointmentType { get; set; }

        public int AllowedAppointmentCommunicationMethods { get; set; }
    }

    public static class AllowedAppointmentCommunicationMethodsExtensions
    {
        /// <summary>
        /// A None mask returns false before the switch is reached, so an unknown method with a None
        /// mask gives false rather than throwing. With any other mask, a method outside the three
        /// handled cases throws NotImplementedException.
        /// </summary>
        public static bool HasAppointmentCommunicationMethodsFlag(this AllowedAppointmentCommunicationMethods allowedAppointmentCommunicationMethods, AppointmentCommunicationMethod appointmentCommunicationMethod)
        {
            if (allowedAppointmentCommunicationMethods == AllowedAppointmentCommunicationMethods.None)
                return false;

            switch (appointmentCommunicationMethod)
            {
                case AppointmentCommunicationMethod.InPerson:
                    // HasFlag is true when every bit of the Authorize flag is set in the mask. For
                    // example, AuthorizeInPerson | AuthorizePhone gives true for InPerson and
                    // Phone and false for VirtualVisit.
                    return allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeInPerson);
                case AppointmentCommunicationMethod.Phone:
                    return allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizePhone);
                case AppointmentCommunicationMethod.VirtualVisit:
                    return allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeVirtualVisit);
                default:
                    throw new NotImplementedException("HasAppointmentCommunicationMethodsFlag");
            }
        }

        /// <summary>
        /// The result is built in the fixed order InPerson, Phone, VirtualVisit, whatever the order
        /// of the available list, and each method appears at most once. The available list is only
        /// read after its flag matches. For example, a mask of InPerson | VirtualVisit with
        /// available [VirtualVisit, Phone] gives [VirtualVisit].
        /// </summary>
        public static List<AppointmentCommunicationMethod> GetAppointmentCommunicationMethods(this AllowedAppointmentCommunicationMethods allowedAppointmentCommunicationMethods, List<AppointmentCommunicationMethod> availableAppointmentCommunicationMethods)
        {
            var authorizedAppointmentCommunicationMethods = new List<AppointmentCommunicationMethod>();

            if (allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeInPerson) && availableAppointmentCommunicationMethods.Contains(AppointmentCommunicationMethod.InPerson))
                authorizedAppointmentCommunicationMethods.Add(AppointmentCommunicationMethod.InPerson);

            if (allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizePhone) && availableAppointmentCommunicationMethods.Contains(AppointmentCommunicationMethod.Phone))
                authorizedAppointmentCommunicationMethods.Add(AppointmentCommunicationMethod.Phone);

            if (allowedAppointmentCommunicationMethods.HasFlag(AllowedAppointmentCommunicationMethods.AuthorizeVirtualVisit) && availableAppointmentCommunicationMethods.Contains(AppointmentCommunicationMethod.VirtualVisit))
                authorizedAppointmentCommunicationMethods.Add(AppointmentCommunicationMethod.VirtualVisit);

            return authorizedAppointmentCommunicationMethods;
        }
    }
}
