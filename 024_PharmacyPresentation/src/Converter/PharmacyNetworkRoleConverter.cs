/*
 * Turns a PharmacyNetworkRole into display text from Resources.Global for one-way WPF bindings.
 * Convert unboxes the value and defers to the static GetLocalizeText, which other code can also
 * call directly.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.Converter
{
    public class PharmacyNetworkRoleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing a null value throws NullReferenceException, and the parameter and culture
            // arguments are ignored.
            return GetLocalizeText((PharmacyNetworkRole) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the forward direction exists, so a two-way binding that writes back through
            // this converter gets NotSupportedException.
            throw new NotSupportedException();
        }

        public static String GetLocalizeText(PharmacyNetworkRole role)
        {
            switch (role)
            {
                case PharmacyNetworkRole.Doctor:
                    return Resources.Global.PharmacyNetworkRoleDoctor;
                case PharmacyNetworkRole.Pharmacist:
                    return Resources.Global.PharmacyNetworkRolePharmacist;
                case PharmacyNetworkRole.PharmacyTechnician:
                    return Resources.Global.PharmacyNetworkRolePharmacyTechnician;
                case PharmacyNetworkRole.StaffOffice:
                    return Resources.Global.PharmacyNetworkRoleStaffOffice;
                case PharmacyNetworkRole.StudentLevel1:
                    return Resources.Global.PharmacyNetworkRoleStudentLevel1;
                case PharmacyNetworkRole.StudentLevel2:
                    return Resources.Global.PharmacyNetworkRoleStudentLevel2;
            }
            // A role with no case above gets null, not an empty string or an exception.
            return null;
        }
    }
}
