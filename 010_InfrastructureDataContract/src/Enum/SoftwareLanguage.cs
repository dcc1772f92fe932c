/*
 * Maps each SoftwareLanguage value to an EnumLanguage through an attribute on the enum member. The
 * extension reads that attribute by reflection on every call.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Linq;
using System.Reflection;

namespace Infrastructure.DataContract.Enum
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class EnumLanguageEquivalentAttribute : Attribute
    {
        public EnumLanguage EnumLanguage { get; private set; }

        public EnumLanguageEquivalentAttribute(EnumLanguage enumLanguage)
        {
            EnumLanguage = enumLanguage;
        }
    }

    public static class SoftwareLanguageExtension
    {
        public static EnumLanguage ConvertToEnumLanguage(this SoftwareLanguage softwareLanguage)
        {
            // An undefined numeric value has no matching member name, so First throws; a member
            // without exactly one attribute makes Single throw.
            return ((EnumLanguageEquivalentAttribute)softwareLanguage
                .GetType()
                .GetMember(softwareLanguage.ToString())
                .First()
                .GetCustomAttributes(typeof(EnumLanguageEquivalentAttribute), false)
                .Single())
                .EnumLanguage;
        }
    }
}
