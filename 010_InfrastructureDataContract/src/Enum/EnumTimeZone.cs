/*
 * Time zones numbered implicitly 0 to 7, from GmtStandardTime to NewfoundlandStandardTime, each
 * with a Description that gives a time zone name.
 */
using System.ComponentModel;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumTimeZone))]
    public enum EnumTimeZone
    {
        /// <summary>
        /// The zero default, labelled "UTC" rather than with its own name.
        /// </summary>
        [Description("UTC")]
        GmtStandardTime,

        [Description("Pacific Standard Time")]
        PacificStandardTime,

        [Description("Mountain Standard Time")]
        MountainStandardTime,

        [Description("Canada Central Standard Time")]
        CanadaCentralStandardTime,

        [Description("Central Standard Time")]
        CentralStandardTime,

        [Description("Eastern Standard Time")]
        EasternStandardTime,

        [Description("Atlantic Standard Time")]
        AtlanticStandardTime,

        [Description("Newfoundland Standard Time")]
        NewfoundlandStandardTime,
    }
}
