/*
 * Decides whether an appointment type belongs to a group. All accepts any non-null type, the two
 * category groups defer to AppointmentTypeDataContractExtensions, and None or any unlisted group
 * returns false.
 */
using Infrastructure.DataContract.CDM;
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class AppointmentTypeGroupExtensions
    {
        /// <summary>
        /// A null appointment type gives false even for All. Because the None check comes first,
        /// None never reaches the switch.
        /// </summary>
        public static bool IsAppointmentTypeIncludeInGroup(this AppointmentTypeGroup appointmentTypeGroup, AppointmentTypeDataContract appointmentType)
        {
            if (appointmentType == null || appointmentTypeGroup == AppointmentTypeGroup.None)
                return false;

            switch (appointmentTypeGroup)
            {
                case AppointmentTypeGroup.All:
                    return true;
                case AppointmentTypeGroup.AllGeneralConsultation:

                    return AppointmentTypeDataContractExtensions.IsGeneralConsultation(appointmentType);
                case AppointmentTypeGroup.AllVaccination:
                    return AppointmentTypeDataContractExtensions.IsVaccination(appointmentType);
                default:
                    return false;
            }
        }
    }

}
