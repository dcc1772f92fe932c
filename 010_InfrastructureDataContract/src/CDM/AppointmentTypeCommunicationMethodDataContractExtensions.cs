/*
 * Builds display text and checks for a pairing of an appointment type, an optional type group and
 * a communication method, and converts that pairing back to the stored id-plus-method form. A
 * group other than None makes the text builders return the localized group name at once. Otherwise
 * the text is assembled from the type's parent name, its own name and the localized method, and
 * which parts appear depends on the type's category and the addGroupableName flag. The list form
 * of ToDisplayText joins one formatted line per entry with the platform newline.
 */
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.CDM
{
    public static class AppointmentTypeCommunicationMethodDataContractExtensions
    {
        public static AllowedAppointmentTypeDataContract ToAllowedAppointmentType(this AppointmentTypeCommunicationMethodDataContract appointmentTypeCommunicationMethod)
        {
            // A pairing without an appointment type has no id to store, so it maps to null rather
            // than to an entry with an empty Guid.
            if (appointmentTypeCommunicationMethod == null ||
                appointmentTypeCommunicationMethod.AppointmentType == null)
            {
                return null;
            }

            return new AllowedAppointmentTypeDataContract()
            {
                AppointmentTypeUniqueId = appointmentTypeCommunicationMethod.AppointmentType.UniqueId,
                AppointmentCommunicationMethod = appointmentTypeCommunicationMethod.AppointmentCommunicationMethod,
            };
        }

        public static List<AllowedAppointmentTypeDataContract> ToAllowedAppointmentType(this List<AppointmentTypeCommunicationMethodDataContract> appointmentTypeCommunicationMethods)
        {
            if (appointmentTypeCommunicationMethods == null ||
                appointmentTypeCommunicationMethods.Count == 0)
            {
                return null;
            }

            // Null elements and elements without a type come through as null items, so the output
            // list always has the same length as the input.
            return appointmentTypeCommunicationMethods.Select(i => i.ToAllowedAppointmentType()).ToList();
        }

        public static string ToDisplayAppointmentTypeText(this AppointmentTypeCommunicationMethodDataContract appointmentTypeCommunicationMethod)
        {
            if (appointmentTypeCommunicationMethod == null)
            {
                return null;
            }

            // A group selection stands for many types, so its localized group name replaces any
            // text built from a single type.
            if (appointmentTypeCommunicationMethod.AppointmentTypeGroup != DataContract.Enum.AppointmentTypeGroup.None)
            {
                return Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentTypeGroup);
            }

            string appointmentTypeParent = null;
            // Pairings that are not groups are expected to carry an AppointmentType, which is read
            // here without a null check.
            if (appointmentTypeCommunicationMethod.AppointmentType.ParentName != null)
            {
                appointmentTypeParent = appointmentTypeCommunicationMethod.AppointmentType.ParentName.Current + " - ";
            }
            var appointmentTypeName = appointmentTypeCommunicationMethod.AppointmentType.Name.Current;

            // Example: parent "Consultation" and name "Follow-up" give "Consultation - Follow-up".
            // Without a parent only the name remains, because a null prefix concatenates as empty.
            return appointmentTypeParent + appointmentTypeName;
        }

        public static string ToDisplayText(this AppointmentTypeCommunicationMethodDataContract appointmentTypeCommunicationMethod, bool addGroupableName)
        {
            if (appointmentTypeCommunicationMethod == null)
            {
                return null;
            }

            if (appointmentTypeCommunicationMethod.AppointmentTypeGroup != DataContract.Enum.AppointmentTypeGroup.None)
            {
                return Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentTypeGroup);
            }

            string appointmentTypeParent = null;
            // The parent prefix is built only when addGroupableName is true, so with false every
            // branch below leaves it out.
            if (appointmentTypeCommunicationMethod.AppointmentType.ParentName != null && addGroupableName)
            {
                appointmentTypeParent = appointmentTypeCommunicationMethod.AppointmentType.ParentName.Current + " - ";
            }
            // Vaccination and Other types show the prefix and the name but never the method, for
            // example "Parent - Name".
            if (appointmentTypeCommunicationMethod.AppointmentType.IsVaccination() ||
                appointmentTypeCommunicationMethod.AppointmentType.IsOther())
            {
                return appointmentTypeParent + appointmentTypeCommunicationMethod.AppointmentType.Name.Current;
            }
            else if (!appointmentTypeCommunicationMethod.AppointmentType.IsGroupable())
            {
                // Types that are neither vaccination nor general consultation show their name and
                // method and never the parent, even when addGroupableName is true.
                return appointmentTypeCommunicationMethod.AppointmentType.Name.Current + " - "
                    + Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentCommunicationMethod);
            }
            else if (!addGroupableName &&
                appointmentTypeCommunicationMethod.AppointmentType.IsSubType &&
                appointmentTypeCommunicationMethod.AppointmentType.IsGeneralConsultation())
            {
                // A general-consultation subtype shown without the groupable name is reduced to
                // the localized method text alone.
                return Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentCommunicationMethod);
            }
            else if (addGroupableName)
            {
                // Vaccinations have already returned, so a groupable type here is a general
                // consultation, shown as prefix, name and method.
                return appointmentTypeParent + appointmentTypeCommunicationMethod.AppointmentType.Name.Current + " - "
                    + Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentCommunicationMethod);
            }

            // Reached only when addGroupableName is false and the type is a general consultation
            // that is not a subtype. The prefix is then null, so only the method text remains.
            return appointmentTypeParent + Helper.EnumHelper.GetLocalizedText(appointmentTypeCommunicationMethod.AppointmentCommunicationMethod);
        }

        public static string ToDisplayText(this List<AppointmentTypeCommunicationMethodDataContract> appointmentTypeCommunicationMethods)
        {
            if (appointmentTypeCommunicationMethods == null ||
                appointmentTypeCommunicationMethods.Count == 0)
            {
                return null;
            }

            List<string> displayTexts = new List<string>();
            foreach (var appointmentTypeCommunicationMethod in appointmentTypeCommunicationMethods)
            {
                // Every entry is formatted with the groupable name, so each line carries its
                // parent prefix where one exists.
                displayTexts.Add(appointmentTypeCommunicationMethod.ToDisplayText(true));
            }
            // A null entry formats to null, which string.Join writes as an empty line between its
            // neighbours.
            return string.Join(System.Environment.NewLine, displayTexts);
        }

        public static bool IsVaccinationOrVaccinationGroup(this AppointmentTypeCommunicationMethodDataContract appointmentTypeCommunicationMethod)
        {
            if (appointmentTypeCommunicationMethod == null)
            {
                return false;
            }

            // True for the AllVaccination group or when the pairing's own type is one of the three
            // vaccination types. A null AppointmentType gives false on the second test.
            return appointmentTypeCommunicationMethod.AppointmentTypeGroup == DataContract.Enum.AppointmentTypeGroup.AllVaccination ||
                appointmentTypeCommunicationMethod.AppointmentType.IsVaccination();
        }

        public static AppointmentTypeCommunicationMethodDataContract CreateAppointmentTypeCommunicationMethod(this AppointmentTypeDataContract appointmentType, DataContract.Enum.AppointmentCommunicationMethod communicationMethod)
        {
            if (appointmentType == null)
            {
                return null;
            }

            var appointmentTypeCommunicationMethod = new AppointmentTypeCommunicationMethodDataContract();
            appointmentTypeCommunicationMethod.AppointmentType = appointmentType;
            appointmentTypeCommunicationMethod.AppointmentCommunicationMethod = communicationMethod;

            if (appointmentType.IsSubType && appointmentType.ParentName != null)
            {
                var parentAppointmentType = (AppointmentTypeDataContract)appointmentType.Clone();
                parentAppointmentType.IsSubType = false;
                parentAppointmentType.Name = (Common.StringDataContract)appointmentType.ParentName.Clone();
                parentAppointmentType.ParentName = null;
            }

            return appointmentTypeCommunicationMethod;
        }
    }
}
