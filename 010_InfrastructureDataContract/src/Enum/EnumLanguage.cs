/*
 * Languages stored as short, implicitly 0 for English through 8 for Arabic; only Chinese carries
 * the NonLatinLanguage attribute.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumLanguage))]
    public enum EnumLanguage : short
    {
        English,
        French,
        Spanish,
        Italian,
        Vietnamese,

        [NonLatinLanguage]
        Chinese,
        Portuguese,
        German,
        Arabic
    }
}
