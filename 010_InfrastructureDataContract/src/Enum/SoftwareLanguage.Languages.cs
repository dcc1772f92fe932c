/*
 * Languages stored as a short, each carrying a Description code and an EnumLanguage equivalent,
 * with display text from an enum resource.
 */
using Infrastructure.DataContract.Attributes;
using System.ComponentModel;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SoftwareLanguage))]
    public enum SoftwareLanguage : short
    {
        /// <summary>
        /// None has an empty description code and carries the English equivalent.
        /// </summary>
        [Description("")]
        [EnumLanguageEquivalent(EnumLanguage.English)]
        None = 0,

        [Description("En")]
        [EnumLanguageEquivalent(EnumLanguage.English)]
        English = 1,

        [Description("Fr")]
        [EnumLanguageEquivalent(EnumLanguage.French)]
        French = 2,
    }
}
