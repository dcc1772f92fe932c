/*
 * Limits pharmacy link support to the Patient and Animal person types; every other type gives
 * false. The method has no this parameter, so it is called as a plain static method.
 */
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class PersonTypeExtensions
    {

        private static readonly PersonType[] PharmacyLinkSupportedPersonTypes = [
            PersonType.Patient,
            PersonType.Animal
            ];

        public static bool IsPharmacyLinkSupported(PersonType personType)
        {
            return PharmacyLinkSupportedPersonTypes.Contains(personType);

        }

    }
}
